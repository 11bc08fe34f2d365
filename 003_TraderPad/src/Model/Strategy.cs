/*
 * Defines the Strategy entity that an Entity Framework object context maps to the Strategy type of
 * the JournalModel model. Scalar setters report each change to the change tracker before and after
 * storing the value. The Order and ImageLink collections come from the entity's relationship
 * manager, so changes made through them are reflected at the other end of each association.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// IsReference=true makes the data contract serializer keep object identity, so cycles formed
    /// by navigation properties, such as an order pointing back to its strategy, serialize without
    /// endless recursion.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="Strategy")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Strategy : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Builds an unattached strategy with only its key set. CreateStrategy(4) yields StrategyID
        /// 4, with Name and Description left null, which the model allows.
        /// </summary>
        public static Strategy CreateStrategy(global::System.Int32 strategyID)
        {
            Strategy strategy = new Strategy();
            strategy.StrategyID = strategyID;
            return strategy;
        }

        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 StrategyID
        {
            get
            {
                return _StrategyID;
            }
            set
            {
                // Only a differing value is reported, so assigning the current key again does
                // nothing; the change tracker refuses key changes on an entity it already tracks.
                if (_StrategyID != value)
                {
                    ReportPropertyChanging("StrategyID");
                    _StrategyID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("StrategyID");
                }
            }
        }
        private global::System.Int32 _StrategyID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The true argument allows null; this setter reports every assignment, even one
                // that repeats the current value.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        #endregion
        #region Navigation Properties
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "OrderStrategy", "Order")]
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        public EntityCollection<Order> Order
        {
            get
            {
                // The relationship manager supplies this collection, so adding an order here also
                // updates the Order end of the OrderStrategy association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Order>("JournalModel.OrderStrategy", "Order");
            }
            set
            {
                // A null assignment is ignored and the current collection stays; a non-null one is
                // installed as this association's collection, as happens when a serializer
                // rebuilds the entity.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Order>("JournalModel.OrderStrategy", "Order", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "ImageLinkStrategy", "ImageLink")]
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        public EntityCollection<ImageLink> ImageLink
        {
            get
            {
                // Same pattern as Order, over the ImageLinkStrategy association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ImageLink>("JournalModel.ImageLinkStrategy", "ImageLink");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ImageLink>("JournalModel.ImageLinkStrategy", "ImageLink", value);
                }
            }
        }

        #endregion
    }
}
