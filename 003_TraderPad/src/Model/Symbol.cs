/*
 * Defines the Symbol entity of the JournalModel, with a required name, numeric fields for the
 * change unit, unit value and one-way lot fee, an integer TypeId, and links to one SymbolType and
 * many Transaction entities. Each scalar setter wraps the store in change notifications to the
 * tracker. The navigation members read and write through the entity's relationship manager, so the
 * SymbolType property and its SymbolTypeReference wrapper see the same relationship.
 */
namespace TraderPad.Model
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="Symbol")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Symbol : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Sets only the key and the non-nullable Name; everything else comes from the field
        /// initializers. CreateSymbol("ABC", 2) gives SymbolID 2, ChangeUnit 1, UnitValue 1,
        /// LotOneWayFee 0 and TypeId 1.
        /// </summary>
        public static Symbol CreateSymbol(global::System.String name, global::System.Int32 symbolID)
        {
            Symbol symbol = new Symbol();
            // A null name fails here, because the Name setter rejects null.
            symbol.Name = name;
            symbol.SymbolID = symbolID;
            return symbol;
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
                // The false argument makes SetValidValue throw a ConstraintException for null,
                // which enforces IsNullable=false in memory.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double ChangeUnit
        {
            get
            {
                return _ChangeUnit;
            }
            set
            {
                ReportPropertyChanging("ChangeUnit");
                _ChangeUnit = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ChangeUnit");
            }
        }
        /// <summary>
        /// A new symbol starts with 1 here rather than 0, as do UnitValue and TypeId below, while
        /// LotOneWayFee starts at 0.
        /// </summary>
        private global::System.Double _ChangeUnit = 1D;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double UnitValue
        {
            get
            {
                return _UnitValue;
            }
            set
            {
                ReportPropertyChanging("UnitValue");
                _UnitValue = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UnitValue");
            }
        }
        private global::System.Double _UnitValue = 1D;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Double LotOneWayFee
        {
            get
            {
                return _LotOneWayFee;
            }
            set
            {
                ReportPropertyChanging("LotOneWayFee");
                _LotOneWayFee = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LotOneWayFee");
            }
        }
        private global::System.Double _LotOneWayFee;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TypeId
        {
            get
            {
                return _TypeId;
            }
            set
            {
                ReportPropertyChanging("TypeId");
                _TypeId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TypeId");
            }
        }
        private global::System.Int32 _TypeId = 1;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SymbolID
        {
            get
            {
                return _SymbolID;
            }
            set
            {
                // As with the other key setters, only a real change is reported, and the tracker
                // rejects key edits on attached entities.
                if (_SymbolID != value)
                {
                    ReportPropertyChanging("SymbolID");
                    _SymbolID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SymbolID");
                }
            }
        }
        private global::System.Int32 _SymbolID;

        #endregion
        #region Navigation Properties
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "SymbolSymbolType", "SymbolType")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public SymbolType SymbolType
        {
            get
            {
                // Reads Value of the same EntityReference that SymbolTypeReference exposes; it is
                // null when no symbol type is related or none has been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SymbolType>("JournalModel.SymbolSymbolType", "SymbolType").Value;
            }
            // Assigning a type replaces the relationship and assigning null removes it; the
            // tracker records either change.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SymbolType>("JournalModel.SymbolSymbolType", "SymbolType").Value = value;
            }
        }
        /// <summary>
        /// Exposes the reference itself, so callers can Load it or read its EntityKey without the
        /// related entity. Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SymbolType> SymbolTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SymbolType>("JournalModel.SymbolSymbolType", "SymbolType");
            }
            set
            {
                // Null is ignored; a non-null reference is installed as this association's
                // reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SymbolType>("JournalModel.SymbolSymbolType", "SymbolType", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "SymbolTransaction", "Transaction")]
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        public EntityCollection<Transaction> Transaction
        {
            get
            {
                // Collection for the SymbolTransaction association, supplied by the relationship
                // manager; its setter ignores null in the same way as SymbolTypeReference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Transaction>("JournalModel.SymbolTransaction", "Transaction");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Transaction>("JournalModel.SymbolTransaction", "Transaction", value);
                }
            }
        }

        #endregion
    }
}
