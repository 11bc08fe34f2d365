/*
 * Defines the Tag entity, an integer key with optional text, plus the TagLink entities of the
 * TagTagLink association through which links refer back to the tag.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="Tag")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Tag : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Sets only TagID and leaves Text null; CreateTag(9) gives a tag with key 9 and no text.
        /// </summary>
        public static Tag CreateTag(global::System.Int32 tagID)
        {
            Tag tag = new Tag();
            tag.TagID = tagID;
            return tag;
        }

        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TagID
        {
            get
            {
                return _TagID;
            }
            set
            {
                // Only a changed key is reported; the tracker refuses key changes on attached
                // entities.
                if (_TagID != value)
                {
                    ReportPropertyChanging("TagID");
                    _TagID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("TagID");
                }
            }
        }
        private global::System.Int32 _TagID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Text
        {
            get
            {
                return _Text;
            }
            set
            {
                ReportPropertyChanging("Text");
                // True lets Text be null; every assignment is reported, even when the text is
                // unchanged.
                _Text = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Text");
            }
        }
        private global::System.String _Text;

        #endregion
        #region Navigation Properties
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "TagTagLink", "TagLink")]
        [DataMemberAttribute()]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        public EntityCollection<TagLink> TagLink
        {
            get
            {
                // Shares the TagTagLink association with TagLink.Tag, so adding a link here sets
                // that link's Tag; the setter ignores null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TagLink>("JournalModel.TagTagLink", "TagLink");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TagLink>("JournalModel.TagTagLink", "TagLink", value);
                }
            }
        }

        #endregion
    }
}
