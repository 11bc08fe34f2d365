/*
 * Defines the Entity Framework entity for one Transaction row of JournalModel, generated as part
 * of a partial class that other files can extend through its partial hooks. The static factory
 * builds a detached instance by routing its required values through the ordinary property setters.
 * Every scalar setter runs the same sequence: a partial Changing hook, a tracker notice,
 * validation and the write, a second notice, and a Changed hook. This sequence lets an
 * ObjectContext record original and current values. Related entities are held in no field; each
 * access looks them up from the RelationshipManager by association and role name.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TraderPad.Model
{
    [EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="Transaction")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Transaction : EntityObject
    {
        /// <summary>
        /// Fills in the non-nullable properties except Fee and Rank, which are not parameters and
        /// so stay at 0 until assigned. Each assignment goes through its setter, so any implemented
        /// hooks run here too. The new object is not attached to any context by this method.
        /// </summary>
        public static Transaction CreateTransaction(int accontId, int stateId, int typeId, global::System.DateTime openDate, decimal grossProfit, decimal netProfit, int transactionID)
        {
            Transaction transaction = new Transaction();
            transaction.AccontId = accontId;
            transaction.StateId = stateId;
            transaction.TypeId = typeId;
            transaction.OpenDate = openDate;
            transaction.GrossProfit = grossProfit;
            transaction.NetProfit = netProfit;
            // TransactionID goes last; passing 0 leaves the field at its default, so the guarded
            // key setter sees no change and raises no notices at all.
            transaction.TransactionID = transactionID;
            return transaction;
        }

        #region Primitive Properties
    
        /// <summary>
        /// Required scalar: the attribute's IsNullable=false matches the int type. Nothing in this
        /// file copies values between AccontId and the Account navigation property further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int AccontId
        {
            get
            {
                return _AccontId;
            }
            set
            {
                // The Changing hook runs before any notification, so an implementation in another
                // part of the class can throw to refuse the value before the tracker or listeners
                // see it. If no part implements it, the call is omitted, argument evaluation
                // included.
                OnAccontIdChanging(value);
                // This notice must come before the field write, because the change tracker reads
                // the current value at this point as the original. If the two lines were swapped,
                // the new value would be taken as the original and the change would be lost.
                ReportPropertyChanging("AccontId");
                // For a non-nullable int, SetValidValue returns the value unchanged; every scalar
                // setter here uses the same call.
                _AccontId = StructuralObject.SetValidValue(value);
                // Marks AccontId as modified for the tracker and raises PropertyChanged, so bound
                // views refresh only after the field already holds the new value.
                ReportPropertyChanged("AccontId");
                OnAccontIdChanged();
            }
        }
        /// <summary>
        /// Backing field; writing it directly skips both notices, so the tracker would not mark the
        /// property modified and a save would ignore the change.
        /// </summary>
        private int _AccontId;
        partial void OnAccontIdChanging(int value);
        partial void OnAccontIdChanged();
    
        /// <summary>
        /// Nullable scalar: null is a legal stored value, as IsNullable=true states. Like the other
        /// ids here, it is set independently of its matching navigation property in this file.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> PlanId
        {
            get
            {
                return _PlanId;
            }
            set
            {
                OnPlanIdChanging(value);
                ReportPropertyChanging("PlanId");
                // SetValidValue on a Nullable<int> passes both null and numbers through unchanged.
                _PlanId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PlanId");
                OnPlanIdChanged();
            }
        }
        private Nullable<int> _PlanId;
        partial void OnPlanIdChanging(Nullable<int> value);
        partial void OnPlanIdChanged();
    
        /// <summary>
        /// Required scalar with the same setter sequence as AccontId; the factory always supplies
        /// it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int StateId
        {
            get
            {
                return _StateId;
            }
            set
            {
                OnStateIdChanging(value);
                ReportPropertyChanging("StateId");
                _StateId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StateId");
                OnStateIdChanged();
            }
        }
        private int _StateId;
        partial void OnStateIdChanging(int value);
        partial void OnStateIdChanged();
    
        /// <summary>
        /// Required scalar the factory always supplies; it is kept apart from the TransactionType
        /// navigation property in this file.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int TypeId
        {
            get
            {
                return _TypeId;
            }
            set
            {
                OnTypeIdChanging(value);
                ReportPropertyChanging("TypeId");
                _TypeId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TypeId");
                OnTypeIdChanged();
            }
        }
        private int _TypeId;
        partial void OnTypeIdChanging(int value);
        partial void OnTypeIdChanged();
    
        /// <summary>
        /// Nullable scalar; null passes validation because the attribute marks the column nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> SymbolId
        {
            get
            {
                return _SymbolId;
            }
            set
            {
                OnSymbolIdChanging(value);
                ReportPropertyChanging("SymbolId");
                _SymbolId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SymbolId");
                OnSymbolIdChanged();
            }
        }
        private Nullable<int> _SymbolId;
        partial void OnSymbolIdChanging(Nullable<int> value);
        partial void OnSymbolIdChanged();
    
        /// <summary>
        /// Required DateTime; on an instance built without the factory, it holds DateTime.MinValue
        /// until assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime OpenDate
        {
            get
            {
                return _OpenDate;
            }
            set
            {
                OnOpenDateChanging(value);
                ReportPropertyChanging("OpenDate");
                // SetValidValue on a DateTime returns the value as given; no range or kind check
                // is made here.
                _OpenDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OpenDate");
                OnOpenDateChanged();
            }
        }
        private global::System.DateTime _OpenDate;
        partial void OnOpenDateChanging(global::System.DateTime value);
        partial void OnOpenDateChanged();
    
        /// <summary>
        /// Nullable DateTime, unlike OpenDate, so leaving it null passes validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CloseDate
        {
            get
            {
                return _CloseDate;
            }
            set
            {
                OnCloseDateChanging(value);
                ReportPropertyChanging("CloseDate");
                _CloseDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CloseDate");
                OnCloseDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _CloseDate;
        partial void OnCloseDateChanging(Nullable<global::System.DateTime> value);
        partial void OnCloseDateChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OpenDirection
        {
            get
            {
                return _OpenDirection;
            }
            set
            {
                OnOpenDirectionChanging(value);
                ReportPropertyChanging("OpenDirection");
                // The second argument, true, allows a null string, matching IsNullable=true on the
                // attribute. With false, assigning null would throw instead of storing it. No
                // length or content check is made here.
                _OpenDirection = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OpenDirection");
                OnOpenDirectionChanged();
            }
        }
        private string _OpenDirection;
        partial void OnOpenDirectionChanging(string value);
        partial void OnOpenDirectionChanged();
    
        /// <summary>
        /// Required decimal that the factory supplies. No code in this file computes it from
        /// NetProfit, Fee or the balances, or checks it against them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal GrossProfit
        {
            get
            {
                return _GrossProfit;
            }
            set
            {
                OnGrossProfitChanging(value);
                ReportPropertyChanging("GrossProfit");
                _GrossProfit = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GrossProfit");
                OnGrossProfitChanged();
            }
        }
        private decimal _GrossProfit;
        partial void OnGrossProfitChanging(decimal value);
        partial void OnGrossProfitChanged();
    
        /// <summary>
        /// Required decimal that the factory supplies; it is set independently of GrossProfit and
        /// Fee.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal NetProfit
        {
            get
            {
                return _NetProfit;
            }
            set
            {
                OnNetProfitChanging(value);
                ReportPropertyChanging("NetProfit");
                _NetProfit = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NetProfit");
                OnNetProfitChanged();
            }
        }
        private decimal _NetProfit;
        partial void OnNetProfitChanging(decimal value);
        partial void OnNetProfitChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> NoteId
        {
            get
            {
                return _NoteId;
            }
            set
            {
                OnNoteIdChanging(value);
                ReportPropertyChanging("NoteId");
                _NoteId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NoteId");
                OnNoteIdChanged();
            }
        }
        private Nullable<int> _NoteId;
        partial void OnNoteIdChanging(Nullable<int> value);
        partial void OnNoteIdChanged();
    
        /// <summary>
        /// Required decimal left out of the factory's parameters. A factory-built instance
        /// therefore carries 0 here until this setter is called.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal Fee
        {
            get
            {
                return _Fee;
            }
            set
            {
                OnFeeChanging(value);
                ReportPropertyChanging("Fee");
                _Fee = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Fee");
                OnFeeChanged();
            }
        }
        private decimal _Fee;
        partial void OnFeeChanging(decimal value);
        partial void OnFeeChanged();
    
        /// <summary>
        /// Nullable scalar, handled like the other optional ids.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> EmotionId
        {
            get
            {
                return _EmotionId;
            }
            set
            {
                OnEmotionIdChanging(value);
                ReportPropertyChanging("EmotionId");
                _EmotionId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EmotionId");
                OnEmotionIdChanged();
            }
        }
        private Nullable<int> _EmotionId;
        partial void OnEmotionIdChanging(Nullable<int> value);
        partial void OnEmotionIdChanged();
    
        /// <summary>
        /// The entity key (EntityKeyProperty=true). Identity in the context depends on this value,
        /// so it is the only setter here with an equality guard.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int TransactionID
        {
            get
            {
                return _TransactionID;
            }
            set
            {
                // Assigning the value already held, such as 5 when the field is 5, skips both
                // hooks and both notices. Only a real change reaches the tracker, which does not
                // accept key changes on an entity it is already tracking.
                if (_TransactionID != value)
                {
                    OnTransactionIDChanging(value);
                    ReportPropertyChanging("TransactionID");
                    _TransactionID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TransactionID");
                    OnTransactionIDChanged();
                }
            }
        }
        private int _TransactionID;
        partial void OnTransactionIDChanging(int value);
        partial void OnTransactionIDChanged();
    
        /// <summary>
        /// Optional decimal; null is kept as null rather than turned into 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> FormerBalance
        {
            get
            {
                return _FormerBalance;
            }
            set
            {
                OnFormerBalanceChanging(value);
                ReportPropertyChanging("FormerBalance");
                _FormerBalance = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FormerBalance");
                OnFormerBalanceChanged();
            }
        }
        private Nullable<decimal> _FormerBalance;
        partial void OnFormerBalanceChanging(Nullable<decimal> value);
        partial void OnFormerBalanceChanged();
    
        /// <summary>
        /// Optional decimal, set independently of FormerBalance. Nothing here checks that the two
        /// differ by the profit figures.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> AfterBalance
        {
            get
            {
                return _AfterBalance;
            }
            set
            {
                OnAfterBalanceChanging(value);
                ReportPropertyChanging("AfterBalance");
                _AfterBalance = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AfterBalance");
                OnAfterBalanceChanged();
            }
        }
        private Nullable<decimal> _AfterBalance;
        partial void OnAfterBalanceChanging(Nullable<decimal> value);
        partial void OnAfterBalanceChanged();
    
        /// <summary>
        /// Required short, ranging from -32768 to 32767. A caller converting an int must cast, and
        /// in an unchecked context (short)40000 wraps to -25536 before this setter ever sees it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public short Rank
        {
            get
            {
                return _Rank;
            }
            set
            {
                OnRankChanging(value);
                ReportPropertyChanging("Rank");
                _Rank = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Rank");
                OnRankChanged();
            }
        }
        private short _Rank;
        partial void OnRankChanging(short value);
        partial void OnRankChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Reference navigation to the related TransactionType. XmlIgnore and SoapIgnore keep the
        /// XML and SOAP serializers from following it. DataMember keeps it in data-contract
        /// serialization, where IsReference=true on the class preserves shared objects and cycles.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionTypeTran", "TransactionType")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public TransactionType TransactionType
        {
            get
            {
                // Each read asks the RelationshipManager for the EntityReference by association
                // and role name; no field caches it. The strings must match the model exactly, or
                // the lookup fails at run time. Value is null when the reference holds no entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TransactionType>("JournalModel.TransactionTypeTran", "TransactionType").Value;
            }
            // Assigning Value sets or replaces the related entity; assigning null removes the
            // relationship rather than leaving the old one in place.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TransactionType>("JournalModel.TransactionTypeTran", "TransactionType").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference object itself, not the entity. Browsable(false) hides it
        /// from designers and property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TransactionType> TransactionTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TransactionType>("JournalModel.TransactionTypeTran", "TransactionType");
            }
            set
            {
                // Null is ignored, so assigning null here leaves the current reference as it was.
                // A non-nullable reference object, such as one a data-contract serializer builds,
                // is attached through InitializeRelatedReference under the same association and
                // role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TransactionType>("JournalModel.TransactionTypeTran", "TransactionType", value);
                }
            }
        }
    
        /// <summary>
        /// Reference navigation to TransactionState, built like TransactionType with its own
        /// association name. The attributes keep it out of XML and SOAP output but in data-contract
        /// output.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionTransactionState", "TransactionState")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public TransactionState TransactionState
        {
            get
            {
                // Same lookup pattern; returns null when the reference currently holds no
                // TransactionState.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TransactionState>("JournalModel.TransactionTransactionState", "TransactionState").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TransactionState>("JournalModel.TransactionTransactionState", "TransactionState").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for TransactionState, hidden from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TransactionState> TransactionStateReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TransactionState>("JournalModel.TransactionTransactionState", "TransactionState");
            }
            set
            {
                // A null assignment is dropped; only a non-null reference is installed.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TransactionState>("JournalModel.TransactionTransactionState", "TransactionState", value);
                }
            }
        }
    
        /// <summary>
        /// Collection navigation: the getter returns the EntityCollection itself, so links are
        /// added and removed through that collection rather than by assigning a new one.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionTagLink", "TagLink")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public EntityCollection<TagLink> TagLink
        {
            get
            {
                // The manager hands back the collection for this association and role; callers
                // read it live, not as a copy held here.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TagLink>("JournalModel.TransactionTagLink", "TagLink");
            }
            set
            {
                // Null is ignored; a non-null collection, as produced during deserialization, is
                // attached through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TagLink>("JournalModel.TransactionTagLink", "TagLink", value);
                }
            }
        }
    
        /// <summary>
        /// Reference navigation to Symbol, held apart from the SymbolId scalar in this file. The
        /// serialization attributes match the other navigation properties.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "SymbolTransaction", "Symbol")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public Symbol Symbol
        {
            get
            {
                // Null when no Symbol is present in the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Symbol>("JournalModel.SymbolTransaction", "Symbol").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Symbol>("JournalModel.SymbolTransaction", "Symbol").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for Symbol, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Symbol> SymbolReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Symbol>("JournalModel.SymbolTransaction", "Symbol");
            }
            set
            {
                // A null assignment is skipped.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Symbol>("JournalModel.SymbolTransaction", "Symbol", value);
                }
            }
        }
    
        /// <summary>
        /// Reference navigation to Account; no code here syncs it with AccontId in either
        /// direction.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionAccount", "Account")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public Account Account
        {
            get
            {
                // Looked up through the TransactionAccount association on every read; null if the
                // reference is empty.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Account>("JournalModel.TransactionAccount", "Account").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Account>("JournalModel.TransactionAccount", "Account").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for Account, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Account> AccountReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Account>("JournalModel.TransactionAccount", "Account");
            }
            set
            {
                // A null assignment is skipped; non-null values are attached as the existing
                // reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Account>("JournalModel.TransactionAccount", "Account", value);
                }
            }
        }
    
        /// <summary>
        /// Collection navigation to the Order entities through the TransactionOrder association.
        /// Unlike the other two collections, its property name (Orders) differs from the role name
        /// (Order).
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionOrder", "Order")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public EntityCollection<Order> Orders
        {
            get
            {
                // The role string is "Order", not the property name; both strings must match the
                // model, or the lookup fails.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Order>("JournalModel.TransactionOrder", "Order");
            }
            set
            {
                // Null is ignored; only a non-null collection is installed.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Order>("JournalModel.TransactionOrder", "Order", value);
                }
            }
        }
    
        /// <summary>
        /// Reference navigation to Emotion, set apart from the EmotionId scalar in this file.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "EmotionTransaction", "Emotion")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public Emotion Emotion
        {
            get
            {
                // Null when no Emotion is held by the reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Emotion>("JournalModel.EmotionTransaction", "Emotion").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Emotion>("JournalModel.EmotionTransaction", "Emotion").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for Emotion, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Emotion> EmotionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Emotion>("JournalModel.EmotionTransaction", "Emotion");
            }
            set
            {
                // A null assignment is skipped.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Emotion>("JournalModel.EmotionTransaction", "Emotion", value);
                }
            }
        }
    
        /// <summary>
        /// Reference navigation to Plan; PlanId is a separate field that this file never updates
        /// from it.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "PlanTransaction", "Plan")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public Plan Plan
        {
            get
            {
                // Looked up through the PlanTransaction association on each read.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Plan>("JournalModel.PlanTransaction", "Plan").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Plan>("JournalModel.PlanTransaction", "Plan").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for Plan, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Plan> PlanReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Plan>("JournalModel.PlanTransaction", "Plan");
            }
            set
            {
                // A null assignment is skipped.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Plan>("JournalModel.PlanTransaction", "Plan", value);
                }
            }
        }
    
        /// <summary>
        /// Reference navigation to Note, kept apart from the NoteId scalar in this file.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionNote", "Note")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public Note Note
        {
            get
            {
                // Null when the reference holds no Note.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Note>("JournalModel.TransactionNote", "Note").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Note>("JournalModel.TransactionNote", "Note").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for Note, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Note> NoteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Note>("JournalModel.TransactionNote", "Note");
            }
            set
            {
                // A null assignment is skipped.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Note>("JournalModel.TransactionNote", "Note", value);
                }
            }
        }
    
        /// <summary>
        /// Collection navigation to ImageLink entities; add and remove through the returned
        /// collection.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "ImageLinkTransaction", "ImageLink")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public EntityCollection<ImageLink> ImageLink
        {
            get
            {
                // Fetched from the manager on each access under the ImageLinkTransaction
                // association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ImageLink>("JournalModel.ImageLinkTransaction", "ImageLink");
            }
            set
            {
                // Null is ignored; a non-null collection is attached in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ImageLink>("JournalModel.ImageLinkTransaction", "ImageLink", value);
                }
            }
        }
    
        /// <summary>
        /// Reference navigation to VoiceNote. It has no scalar id property in this file, so it is
        /// reached only through this property or its reference.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "VoiceNoteTransaction", "VoiceNote")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        public VoiceNote VoiceNote
        {
            get
            {
                // Null when the reference holds no VoiceNote.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VoiceNote>("JournalModel.VoiceNoteTransaction", "VoiceNote").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VoiceNote>("JournalModel.VoiceNoteTransaction", "VoiceNote").Value = value;
            }
        }
        /// <summary>
        /// Raw EntityReference for VoiceNote, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<VoiceNote> VoiceNoteReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<VoiceNote>("JournalModel.VoiceNoteTransaction", "VoiceNote");
            }
            set
            {
                // A null assignment is skipped, leaving the existing reference as it was.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<VoiceNote>("JournalModel.VoiceNoteTransaction", "VoiceNote", value);
                }
            }
        }

        #endregion
    }
}
