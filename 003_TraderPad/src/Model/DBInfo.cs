/*
 * DBInfo is an Entity Framework entity keyed by ID, holding an optional integer Version and an
 * optional Icon byte array. Setters wrap each write in change reports for the tracker, and the key
 * setter skips them when the value doesn't change.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    [Serializable, EdmEntityType(NamespaceName="JournalModel", Name="DBInfo"), DataContract(IsReference=true)]
    public class DBInfo : EntityObject
    {
        private int? _Version;
        private byte[] _Icon;
        private int _ID;

        /// <summary>
        /// Only ID is required, so Version and Icon stay null until set.
        /// </summary>
        public static DBInfo CreateDBInfo(int id)
        {
            return new DBInfo { ID = id };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this.ReportPropertyChanging("Version");
                // A nullable int passes through SetValidValue as is, so null is a valid value
                // here.
                this._Version = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Version");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public byte[] Icon
        {
            get
            {
                // The getter routes the stored array through StructuralObject.GetValidValue rather
                // than returning the field itself.
                return StructuralObject.GetValidValue(this._Icon);
            }
            set
            {
                this.ReportPropertyChanging("Icon");
                this._Icon = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Icon");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if (this._ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
    }
}
