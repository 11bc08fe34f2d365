/*
 * Defines the TagLink entity, which joins one Tag to a Transaction through the TagTagLink and
 * TransactionTagLink associations. Its key is composite, TagId together with Id, and TransactionId
 * is a nullable integer kept beside the Transaction reference. Each reference is offered both as
 * the related entity and as its EntityReference, and both forms read the same relationship-manager
 * entry.
 */
namespace TraderPad.Model
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="TagLink")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class TagLink : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Takes both key parts, since neither has a usable default. CreateTagLink(3, 7) gives key
        /// (TagId 3, Id 7), with TransactionId null and no related tag or transaction yet.
        /// </summary>
        public static TagLink CreateTagLink(global::System.Int32 tagId, global::System.Int32 id)
        {
            TagLink tagLink = new TagLink();
            tagLink.TagId = tagId;
            tagLink.Id = id;
            return tagLink;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// TagId and Id both carry EntityKeyProperty=true, so a link is identified by the pair: two
        /// links may share TagId 3 if their Id values differ.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TagId
        {
            get
            {
                return _TagId;
            }
            set
            {
                // Only a changed value is reported, as for every key member, because the tracker
                // rejects key changes on an attached entity.
                if (_TagId != value)
                {
                    ReportPropertyChanging("TagId");
                    _TagId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TagId");
                }
            }
        }
        private global::System.Int32 _TagId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TransactionId
        {
            get
            {
                return _TransactionId;
            }
            set
            {
                ReportPropertyChanging("TransactionId");
                // Null is allowed, and every assignment is reported, even one that repeats the
                // current value.
                _TransactionId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TransactionId");
            }
        }
        private Nullable<global::System.Int32> _TransactionId;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private global::System.Int32 _Id;

        #endregion
        #region Navigation Properties
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TagTagLink", "Tag")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public Tag Tag
        {
            get
            {
                // Null when no tag is related or none has been loaded. Assigning a tag sets the
                // Tag end of TagTagLink, which also adds this link to that tag's TagLink
                // collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tag>("JournalModel.TagTagLink", "Tag").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tag>("JournalModel.TagTagLink", "Tag").Value = value;
            }
        }
        /// <summary>
        /// Hidden from property grids; use it to Load the tag or read its EntityKey without
        /// fetching the tag itself.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Tag> TagReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Tag>("JournalModel.TagTagLink", "Tag");
            }
            set
            {
                // A null reference is ignored; a non-null one is installed as the association's
                // reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Tag>("JournalModel.TagTagLink", "Tag", value);
                }
            }
        }
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TransactionTagLink", "Transaction")]
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        public Transaction Transaction
        {
            get
            {
                // Reads the TransactionTagLink reference; null means no transaction is related or
                // none has been loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Transaction>("JournalModel.TransactionTagLink", "Transaction").Value;
            }
            // Assigning null detaches this link from its transaction, and a new value replaces the
            // old one.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Transaction>("JournalModel.TransactionTagLink", "Transaction").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Transaction> TransactionReference
        {
            get
            {
                // The same EntityReference that the Transaction property reads, exposed for
                // loading and key access; its setter ignores null, as TagReference does.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Transaction>("JournalModel.TransactionTagLink", "Transaction");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Transaction>("JournalModel.TransactionTagLink", "Transaction", value);
                }
            }
        }

        #endregion
    }
}
