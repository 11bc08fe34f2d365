/*
 * The associations of JournalModel.csdl, as Entity Framework reads them from the assembly: one attribute
 * per association, with the names, roles and multiplicities that the csdl gives (all are foreign-key
 * associations). SystemModel.csdl has none.
 */
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using TraderPad.Model;

[assembly: EdmSchema]
[assembly: EdmRelationship("JournalModel", "CurrencyAccount", "Currency", RelationshipMultiplicity.One, typeof(Currency), "Account", RelationshipMultiplicity.Many, typeof(Account), true)]
[assembly: EdmRelationship("JournalModel", "EmotionOrder", "Emotion", RelationshipMultiplicity.ZeroOrOne, typeof(Emotion), "Order", RelationshipMultiplicity.Many, typeof(Order), true)]
[assembly: EdmRelationship("JournalModel", "EmotionTransaction", "Emotion", RelationshipMultiplicity.ZeroOrOne, typeof(Emotion), "Transaction", RelationshipMultiplicity.Many, typeof(Transaction), true)]
[assembly: EdmRelationship("JournalModel", "ImageImageLink", "Image", RelationshipMultiplicity.One, typeof(TPImage), "ImageLink", RelationshipMultiplicity.Many, typeof(ImageLink), true)]
[assembly: EdmRelationship("JournalModel", "ImageLinkOrder", "Order", RelationshipMultiplicity.ZeroOrOne, typeof(Order), "ImageLink", RelationshipMultiplicity.Many, typeof(ImageLink), true)]
[assembly: EdmRelationship("JournalModel", "ImageLinkPlan", "Plan", RelationshipMultiplicity.ZeroOrOne, typeof(Plan), "ImageLink", RelationshipMultiplicity.Many, typeof(ImageLink), true)]
[assembly: EdmRelationship("JournalModel", "ImageLinkStrategy", "Strategy", RelationshipMultiplicity.ZeroOrOne, typeof(Strategy), "ImageLink", RelationshipMultiplicity.Many, typeof(ImageLink), true)]
[assembly: EdmRelationship("JournalModel", "ImageLinkTransaction", "Transaction", RelationshipMultiplicity.ZeroOrOne, typeof(Transaction), "ImageLink", RelationshipMultiplicity.Many, typeof(ImageLink), true)]
[assembly: EdmRelationship("JournalModel", "LabelPlan", "Label", RelationshipMultiplicity.ZeroOrOne, typeof(TPLabel), "Plan", RelationshipMultiplicity.Many, typeof(Plan), true)]
[assembly: EdmRelationship("JournalModel", "OrderNote", "Note", RelationshipMultiplicity.ZeroOrOne, typeof(Note), "Order", RelationshipMultiplicity.Many, typeof(Order), true)]
[assembly: EdmRelationship("JournalModel", "OrderStrategy", "Strategy", RelationshipMultiplicity.ZeroOrOne, typeof(Strategy), "Order", RelationshipMultiplicity.Many, typeof(Order), true)]
[assembly: EdmRelationship("JournalModel", "PlanTransaction", "Plan", RelationshipMultiplicity.ZeroOrOne, typeof(Plan), "Transaction", RelationshipMultiplicity.Many, typeof(Transaction), true)]
[assembly: EdmRelationship("JournalModel", "SymbolSymbolType", "SymbolType", RelationshipMultiplicity.One, typeof(SymbolType), "Symbol", RelationshipMultiplicity.Many, typeof(Symbol), true)]
[assembly: EdmRelationship("JournalModel", "SymbolTransaction", "Symbol", RelationshipMultiplicity.ZeroOrOne, typeof(Symbol), "Transaction", RelationshipMultiplicity.Many, typeof(Transaction), true)]
[assembly: EdmRelationship("JournalModel", "TagTagLink", "Tag", RelationshipMultiplicity.One, typeof(Tag), "TagLink", RelationshipMultiplicity.Many, typeof(TagLink), true)]
[assembly: EdmRelationship("JournalModel", "TransactionAccount", "Account", RelationshipMultiplicity.One, typeof(Account), "Transaction", RelationshipMultiplicity.Many, typeof(Transaction), true)]
[assembly: EdmRelationship("JournalModel", "TransactionNote", "Note", RelationshipMultiplicity.ZeroOrOne, typeof(Note), "Transaction", RelationshipMultiplicity.Many, typeof(Transaction), true)]
[assembly: EdmRelationship("JournalModel", "TransactionOrder", "Transaction", RelationshipMultiplicity.One, typeof(Transaction), "Order", RelationshipMultiplicity.Many, typeof(Order), true)]
[assembly: EdmRelationship("JournalModel", "TransactionTagLink", "Transaction", RelationshipMultiplicity.ZeroOrOne, typeof(Transaction), "TagLink", RelationshipMultiplicity.Many, typeof(TagLink), true)]
[assembly: EdmRelationship("JournalModel", "TransactionTransactionState", "TransactionState", RelationshipMultiplicity.One, typeof(TransactionState), "Transaction", RelationshipMultiplicity.Many, typeof(Transaction), true)]
[assembly: EdmRelationship("JournalModel", "TransactionTypeTran", "TransactionType", RelationshipMultiplicity.One, typeof(TransactionType), "Transaction", RelationshipMultiplicity.Many, typeof(Transaction), true)]
[assembly: EdmRelationship("JournalModel", "VoiceNoteTransaction", "Transaction", RelationshipMultiplicity.One, typeof(Transaction), "VoiceNote", RelationshipMultiplicity.ZeroOrOne, typeof(VoiceNote), true)]
