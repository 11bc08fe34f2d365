/*
 * Entity Framework object context for the journal database: it opens the connection, exposes one
 * typed ObjectSet per entity set for querying, and offers AddTo methods that queue new entities
 * for insertion. Every constructor passes the same default container name, JournalEntities, so
 * unqualified entity set names resolve against it, and every constructor turns on lazy loading.
 * Each ObjectSet is created on first read and kept in a private field for the life of the context.
 * Queries and inserts made through one instance share its change tracker, and nothing is written
 * until SaveChanges is called on that instance.
 */
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;
using TraderPad.Helper;



namespace TraderPad.Model
{
    public class JournalEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string named JournalEntities from the application configuration
        /// file; the second argument is the default container used to qualify entity set names.
        /// </summary>
        public JournalEntities()
            : base("name=JournalEntities", "JournalEntities")
        {
            // With lazy loading on, a navigation property loads its related rows on first access,
            // which needs this context to still be open; reading one after the context is disposed
            // throws.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Takes an entity connection string from the caller instead of the fixed configuration
        /// entry, but keeps the same default container name.
        /// </summary>
        public JournalEntities(string connectionString)
            : base(connectionString, "JournalEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Works over an EntityConnection the caller has already built, rather than creating one
        /// from a string.
        /// </summary>
        public JournalEntities(EntityConnection connection)
            : base(connection, "JournalEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #region ObjectSet Properties
    
        /// <summary>
        /// The ?? pattern builds the set on the first read and returns the same cached instance on
        /// every later read from this context; the string must match an entity set name in the
        /// JournalEntities container.
        /// </summary>
        public ObjectSet<Account> Account
        {
            get { return _Account  ?? (_Account = CreateObjectSet<Account>("Account")); }
        }
        /// <summary>
        /// Stays null until Account is first read; each context instance keeps its own set.
        /// </summary>
        private ObjectSet<Account> _Account;
    
        public ObjectSet<AwardAchievment> AwardAchievment
        {
            get { return _AwardAchievment  ?? (_AwardAchievment = CreateObjectSet<AwardAchievment>("AwardAchievment")); }
        }
        private ObjectSet<AwardAchievment> _AwardAchievment;
    
        public ObjectSet<Currency> Currency
        {
            get { return _Currency  ?? (_Currency = CreateObjectSet<Currency>("Currency")); }
        }
        private ObjectSet<Currency> _Currency;
    
        public ObjectSet<Emotion> Emotion
        {
            get { return _Emotion  ?? (_Emotion = CreateObjectSet<Emotion>("Emotion")); }
        }
        private ObjectSet<Emotion> _Emotion;
    
        public ObjectSet<TPImage> TPImage
        {
            get { return _TPImage  ?? (_TPImage = CreateObjectSet<TPImage>("TPImage")); }
        }
        private ObjectSet<TPImage> _TPImage;
    
        public ObjectSet<ImageLink> ImageLink
        {
            get { return _ImageLink  ?? (_ImageLink = CreateObjectSet<ImageLink>("ImageLink")); }
        }
        private ObjectSet<ImageLink> _ImageLink;
    
        public ObjectSet<TPLabel> TPLabel
        {
            get { return _TPLabel  ?? (_TPLabel = CreateObjectSet<TPLabel>("TPLabel")); }
        }
        private ObjectSet<TPLabel> _TPLabel;
    
        /// <summary>
        /// Entity set names do not always match the type name: Note lives in Notes, Order in
        /// Orders, Tag in Tags and TagLink in TagLinks, while the other sets use the singular type
        /// name.
        /// </summary>
        public ObjectSet<Note> Notes
        {
            get { return _Notes  ?? (_Notes = CreateObjectSet<Note>("Notes")); }
        }
        private ObjectSet<Note> _Notes;
    
        public ObjectSet<Order> Orders
        {
            get { return _Orders  ?? (_Orders = CreateObjectSet<Order>("Orders")); }
        }
        private ObjectSet<Order> _Orders;
    
        public ObjectSet<Strategy> Strategy
        {
            get { return _Strategy  ?? (_Strategy = CreateObjectSet<Strategy>("Strategy")); }
        }
        private ObjectSet<Strategy> _Strategy;
    
        public ObjectSet<Symbol> Symbol
        {
            get { return _Symbol  ?? (_Symbol = CreateObjectSet<Symbol>("Symbol")); }
        }
        private ObjectSet<Symbol> _Symbol;
    
        public ObjectSet<SymbolType> SymbolType
        {
            get { return _SymbolType  ?? (_SymbolType = CreateObjectSet<SymbolType>("SymbolType")); }
        }
        private ObjectSet<SymbolType> _SymbolType;
    
        public ObjectSet<Tag> Tags
        {
            get { return _Tags  ?? (_Tags = CreateObjectSet<Tag>("Tags")); }
        }
        private ObjectSet<Tag> _Tags;
    
        public ObjectSet<Plan> Plan
        {
            get { return _Plan  ?? (_Plan = CreateObjectSet<Plan>("Plan")); }
        }
        private ObjectSet<Plan> _Plan;
    
        public ObjectSet<Transaction> Transaction
        {
            get { return _Transaction  ?? (_Transaction = CreateObjectSet<Transaction>("Transaction")); }
        }
        private ObjectSet<Transaction> _Transaction;
    
        public ObjectSet<TransactionState> TransactionState
        {
            get { return _TransactionState  ?? (_TransactionState = CreateObjectSet<TransactionState>("TransactionState")); }
        }
        private ObjectSet<TransactionState> _TransactionState;
    
        public ObjectSet<TransactionType> TransactionType
        {
            get { return _TransactionType  ?? (_TransactionType = CreateObjectSet<TransactionType>("TransactionType")); }
        }
        private ObjectSet<TransactionType> _TransactionType;
    
        public ObjectSet<TagLink> TagLinks
        {
            get { return _TagLinks  ?? (_TagLinks = CreateObjectSet<TagLink>("TagLinks")); }
        }
        private ObjectSet<TagLink> _TagLinks;
    
        public ObjectSet<DBInfo> DBInfo
        {
            get { return _DBInfo  ?? (_DBInfo = CreateObjectSet<DBInfo>("DBInfo")); }
        }
        private ObjectSet<DBInfo> _DBInfo;
    
        public ObjectSet<VoiceNote> VoiceNote
        {
            get { return _VoiceNote  ?? (_VoiceNote = CreateObjectSet<VoiceNote>("VoiceNote")); }
        }
        private ObjectSet<VoiceNote> _VoiceNote;

        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// AddObject attaches the entity to this context in the Added state under the named entity
        /// set, and the row is inserted only when SaveChanges runs. Calling AddObject on the typed
        /// Account set has the same effect.
        /// </summary>
        public void AddToAccount(Account account)
        {
            base.AddObject("Account", account);
        }
    
        public void AddToAwardAchievment(AwardAchievment awardAchievment)
        {
            base.AddObject("AwardAchievment", awardAchievment);
        }
    
        public void AddToCurrency(Currency currency)
        {
            base.AddObject("Currency", currency);
        }
    
        public void AddToEmotion(Emotion emotion)
        {
            base.AddObject("Emotion", emotion);
        }
    
        public void AddToTPImage(TPImage tPImage)
        {
            base.AddObject("TPImage", tPImage);
        }
    
        public void AddToImageLink(ImageLink imageLink)
        {
            base.AddObject("ImageLink", imageLink);
        }
    
        public void AddToTPLabel(TPLabel tPLabel)
        {
            base.AddObject("TPLabel", tPLabel);
        }
    
        /// <summary>
        /// Uses the plural set name Notes, the same string the Notes property passes to
        /// CreateObjectSet.
        /// </summary>
        public void AddToNotes(Note note)
        {
            base.AddObject("Notes", note);
        }
    
        public void AddToOrders(Order order)
        {
            base.AddObject("Orders", order);
        }
    
        public void AddToStrategy(Strategy strategy)
        {
            base.AddObject("Strategy", strategy);
        }
    
        public void AddToSymbol(Symbol symbol)
        {
            base.AddObject("Symbol", symbol);
        }
    
        public void AddToSymbolType(SymbolType symbolType)
        {
            base.AddObject("SymbolType", symbolType);
        }
    
        public void AddToTags(Tag tag)
        {
            base.AddObject("Tags", tag);
        }
    
        public void AddToPlan(Plan plan)
        {
            base.AddObject("Plan", plan);
        }
    
        public void AddToTransaction(Transaction transaction)
        {
            base.AddObject("Transaction", transaction);
        }
    
        public void AddToTransactionState(TransactionState transactionState)
        {
            base.AddObject("TransactionState", transactionState);
        }
    
        public void AddToTransactionType(TransactionType transactionType)
        {
            base.AddObject("TransactionType", transactionType);
        }
    
        public void AddToTagLinks(TagLink tagLink)
        {
            base.AddObject("TagLinks", tagLink);
        }
    
        /// <summary>
        /// Like every AddTo method, this only queues the insert; an entity that is still attached
        /// to a different context makes AddObject throw.
        /// </summary>
        public void AddToDBInfo(DBInfo dBInfo)
        {
            base.AddObject("DBInfo", dBInfo);
        }
    
        /// <summary>
        /// Adds a voice note to the VoiceNote set; as with the other methods, nothing reaches the
        /// database until SaveChanges is called on this instance.
        /// </summary>
        public void AddToVoiceNote(VoiceNote voiceNote)
        {
            base.AddObject("VoiceNote", voiceNote);
        }

        #endregion
    }
}
