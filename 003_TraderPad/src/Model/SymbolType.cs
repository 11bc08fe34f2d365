/*
 * Defines the SymbolType entity, with a required name, an integer key, and the collection of
 * symbols on the SymbolType side of the SymbolSymbolType association, the same association that
 * Symbol.SymbolType reads from the other side.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="SymbolType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class SymbolType : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Both arguments are needed because Name rejects null; CreateSymbolType(null, 1) throws
        /// from the Name setter.
        /// </summary>
        public static SymbolType CreateSymbolType(global::System.String name, global::System.Int32 symbolTypeID)
        {
            SymbolType symbolType = new SymbolType();
            symbolType.Name = name;
            symbolType.SymbolTypeID = symbolTypeID;
            return symbolType;
        }

        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SymbolTypeID
        {
            get
            {
                return _SymbolTypeID;
            }
            set
            {
                // Reassigning the same key reports nothing; a differing value on a tracked entity
                // is refused by the change tracker.
                if (_SymbolTypeID != value)
                {
                    ReportPropertyChanging("SymbolTypeID");
                    _SymbolTypeID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SymbolTypeID");
                }
            }
        }
        private global::System.Int32 _SymbolTypeID;

        #endregion
        #region Navigation Properties
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "SymbolSymbolType", "Symbol")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<Symbol> Symbol
        {
            get
            {
                // Adding a symbol here sets that symbol's SymbolType, and setting
                // Symbol.SymbolType adds the symbol here, because both members use the same
                // association through the relationship manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Symbol>("JournalModel.SymbolSymbolType", "Symbol");
            }
            set
            {
                // Null is ignored, so the existing collection survives; a non-null one replaces
                // it, as supplied during serialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Symbol>("JournalModel.SymbolSymbolType", "Symbol", value);
                }
            }
        }

        #endregion
    }
}
