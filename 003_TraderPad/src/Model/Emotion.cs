/*
 * Emotion is an Entity Framework entity keyed by EmotionID, with an optional name, icon and
 * description. It is linked to orders and transactions through two separate associations,
 * JournalModel.EmotionOrder and JournalModel.EmotionTransaction. Scalar setters wrap each write in
 * change reports and validate nullability through StructuralObject.SetValidValue. Each navigation
 * collection is fetched from the RelationshipManager on every get rather than stored in a field,
 * so its role names must match the model.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable, DataContract(IsReference=true), EdmEntityType(NamespaceName="JournalModel", Name="Emotion")]
    public class Emotion : EntityObject
    {
        private string _Name;
        private byte[] _Icon;
        private string _Description;
        private int _EmotionID;

        /// <summary>
        /// Only the key is required, so Name, Icon and Description start null.
        /// </summary>
        public static Emotion CreateEmotion(int emotionID)
        {
            return new Emotion { EmotionID = emotionID };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The true flag accepts null for this and the other optional properties.
                this._Name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Name");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public byte[] Icon
        {
            get
            {
                return StructuralObject.GetValidValue(this._Icon);
            }
            set
            {
                this.ReportPropertyChanging("Icon");
                this._Icon = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Icon");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this.ReportPropertyChanging("Description");
                this._Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int EmotionID
        {
            get
            {
                return this._EmotionID;
            }
            set
            {
                // Reassigning the current key value skips change reporting, so only a different ID
                // is reported.
                if (this._EmotionID != value)
                {
                    this.ReportPropertyChanging("EmotionID");
                    this._EmotionID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("EmotionID");
                }
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this collection out of XML and SOAP serialization. It is
        /// still a DataMember, and the class's IsReference=true contract lets shared references
        /// round-trip.
        /// </summary>
        [XmlIgnore, DataMember, EdmRelationshipNavigationProperty("JournalModel", "EmotionOrder", "Order"), SoapIgnore]
        public EntityCollection<Order> Order
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Order>("JournalModel.EmotionOrder", "Order");
            }
            set
            {
                // Null assignments are ignored, so the setter can't clear the collection; a
                // non-null one is registered as this entity's Order end.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Order>("JournalModel.EmotionOrder", "Order", value);
                }
            }
        }
        
        /// <summary>
        /// Transactions link through their own association, independent of Order, so loading or
        /// changing one collection leaves the other as it is.
        /// </summary>
        [DataMember, SoapIgnore, XmlIgnore, EdmRelationshipNavigationProperty("JournalModel", "EmotionTransaction", "Transaction")]
        public EntityCollection<Transaction> Transaction
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Transaction>("JournalModel.EmotionTransaction", "Transaction");
            }
            set
            {
                // As with Order, null is ignored and a non-null collection is initialized as the
                // Transaction end.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Transaction>("JournalModel.EmotionTransaction", "Transaction", value);
                }
            }
        }
    }
}
