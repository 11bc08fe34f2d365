/*
 * Defines three Entity Framework entity classes, TransactionState, TransactionType and VoiceNote,
 * each deriving from EntityObject and mapped by their EdmEntityType attributes into the
 * JournalModel conceptual namespace. Every scalar setter runs the same sequence:
 * ReportPropertyChanging, then StructuralObject.SetValidValue, then ReportPropertyChanged, so the
 * change tracker and any PropertyChanged listeners see each assignment. Key setters skip that
 * whole sequence when the new value equals the current one. Navigation properties have no backing
 * fields; they read and write related Transaction entities through the RelationshipManager, as a
 * collection on the state and type classes and as a single reference on VoiceNote.
 */
namespace TraderPad.Model {
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="TransactionState")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class TransactionState : global::System.Data.Objects.DataClasses.EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new TransactionState object.
        /// </summary>
        /// <param name="transactionStateID">Initial value of the TransactionStateID property.</param>
        public static TransactionState CreateTransactionState(int transactionStateID) {
            // Builds a new instance with the parameterless constructor and sets only the required
            // key; the object is not attached to any context, and Name and Description stay null
            // until assigned.
            TransactionState transactionState = new TransactionState();
            transactionState.TransactionStateID = transactionStateID;
            return transactionState;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this._Name;
            }
            // String setters have no equality guard, so assigning the value Name already holds
            // still raises both notifications.
            set {
                // Reported before the field is overwritten, so change tracking sees the pending
                // change while the old value is still in place; the string argument comes from the
                // eqv82WI1g call with the number shown, and each setter uses its own pair of
                // numbers.
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(15856));
                // Passing true lets SetValidValue accept null, which matches IsNullable=true on
                // the attribute, so clearing Name is allowed.
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                // Raised only after the field holds the new value, so PropertyChanged handlers
                // read the updated Name.
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(15868));
            }
        }
        /// <summary>
        /// Read directly by the getter; writes should go through the setter, since assigning the
        /// field skips both notifications.
        /// </summary>
        private string _Name;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this._Description;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(15880));
                // Same changing, validate, changed order as Name, and null is accepted here too
                // because the second argument is true.
                this._Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(15906));
            }
        }
        private string _Description;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionStateID {
            get {
                return this._TransactionStateID;
            }
            set {
                // Assigning the current key returns with no notification; for example,
                // CreateTransactionState(0) on a new object, whose field starts at 0, reports
                // nothing.
                if ((this._TransactionStateID != value)) {
                    this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(15932));
                    // The int overload of SetValidValue has no null case to reject; the value is
                    // stored as passed.
                    this._TransactionStateID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(15972));
                }
            }
        }
        private int _TransactionStateID;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionTransactionState", "Transaction")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Transaction> Transaction {
            get {
                // There is no field here: each read asks the RelationshipManager for the related
                // Transaction collection identified by the two string arguments, so changes to
                // that collection are relationship changes the context can track.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16012), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16096));
            }
            set {
                // A null assignment is ignored and the current collection stays in place; a
                // non-null collection goes to InitializeRelatedCollection, which is how a
                // deserialized collection is attached to this entity.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16122), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16206), value);
                }
            }
        }
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="TransactionType")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class TransactionType : global::System.Data.Objects.DataClasses.EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new TransactionType object.
        /// </summary>
        /// <param name="transactionTypeID">Initial value of the TransactionTypeID property.</param>
        public static TransactionType CreateTransactionType(int transactionTypeID) {
            // Same pattern as CreateTransactionState: only TransactionTypeID is set, through its
            // setter.
            TransactionType transactionType = new TransactionType();
            transactionType.TransactionTypeID = transactionTypeID;
            return transactionType;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this._Name;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16232));
                // As on TransactionState.Name, true permits null, and the notifications fire even
                // when the value does not change.
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16244));
            }
        }
        private string _Name;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this._Description;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16256));
                // Description follows the same sequence; null is accepted.
                this._Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16282));
            }
        }
        private string _Description;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TransactionTypeID {
            get {
                return this._TransactionTypeID;
            }
            set {
                // Because the equality check comes before ReportPropertyChanging, assigning the
                // current key never reaches the change tracker.
                if ((this._TransactionTypeID != value)) {
                    this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16308));
                    // Stored unchanged; any int, including 0 or negative values, passes this
                    // setter.
                    this._TransactionTypeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16346));
                }
            }
        }
        private int _TransactionTypeID;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionTypeTran", "Transaction")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Transaction> Transaction {
            get {
                // The attribute names the relationship TransactionTypeTran with a Transaction end;
                // the collection is looked up from the RelationshipManager on every read.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16384), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16452));
            }
            set {
                // Null is ignored; a non-null collection is handed to InitializeRelatedCollection
                // so a deserialized collection can be attached.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16478), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16546), value);
                }
            }
        }
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="VoiceNote")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class VoiceNote : global::System.Data.Objects.DataClasses.EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new VoiceNote object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="voiceByte">Initial value of the VoiceByte property.</param>
        public static VoiceNote CreateVoiceNote(int id, byte voiceByte) {
            // Sets both non-nullable values through their setters; because VoiceByte is a single
            // byte, only values 0 to 255 can be passed.
            VoiceNote voiceNote = new VoiceNote();
            voiceNote.ID = id;
            voiceNote.VoiceByte = voiceByte;
            return voiceNote;
        }
        #endregion
        #region Simple Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this._ID;
            }
            set {
                // Key guard: reassigning the same ID raises nothing.
                if ((this._ID != value)) {
                    this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16572));
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16580));
                }
            }
        }
        private int _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte VoiceByte {
            get {
                return this._VoiceByte;
            }
            set {
                // Unlike the key setters, this one reports a change on every assignment, even when
                // the byte is the same.
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16588));
                this._VoiceByte = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16610));
            }
        }
        private byte _VoiceByte;
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("JournalModel", "VoiceNoteTransaction", "Transaction")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public Transaction Transaction {
            get {
                // Single-valued end: reads Value from the EntityReference, which is null when no
                // related Transaction is present on the reference.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16632), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16702)).Value;
            }
            // Writing Value replaces the related Transaction on the same reference; assigning null
            // removes the relationship.
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16728), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16798)).Value = value;
            }
        }
        
        /// <summary>
        /// Deprecated for EF version 4.0.  Use Transaction.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Transaction> TransactionReference {
            get {
                // Exposes the EntityReference itself so callers can use members such as Load,
                // IsLoaded or EntityKey; Browsable(false) hides it from designers and property
                // grids.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16824), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16894));
            }
            set {
                // Null is ignored; a non-null reference goes to InitializeRelatedReference so a
                // deserialized reference can be attached.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Transaction>(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16920), e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(16990), value);
                }
            }
        }
        #endregion

    }
}
