using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TraderPad.Model {
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="JournalModel", Name="TPLabel")]
    public class TPLabel : EntityObject {
        private string _Color;

        private string _Name;

        private int _LabelID;

        public static TPLabel CreateTPLabel(int labelID) {
            TPLabel e = new TPLabel();
            e.LabelID = labelID;
            return e;
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Color {
            get {
                return _Color;
            }
            set {
                this.ReportPropertyChanging("Color");
                _Color = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Color");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Name {
            get {
                return _Name;
            }
            set {
                this.ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Name");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int LabelID {
            get {
                return _LabelID;
            }
            set {
                if (_LabelID != value) {
                    this.ReportPropertyChanging("LabelID");
                    _LabelID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("LabelID");
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("JournalModel", "LabelPlan", "Plan")]
        public EntityCollection<Plan> Plan {
            get {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Plan>("JournalModel.LabelPlan", "Plan");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Plan>("JournalModel.LabelPlan", "Plan", value);
                }
            }
        }
    }
}
