/*
 * Defines the TPImage entity, keyed by ImageID, which holds an image as a nullable byte array with
 * an optional description and time added. Its only navigation member lists the ImageLink entities
 * of the ImageImageLink association, read through the entity's relationship manager. Every setter
 * reports the change to the tracker before and after storing the value.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="JournalModel", Name="TPImage")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class TPImage : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Only ImageID is set; Description, Img and AddDateTime stay null, and the model allows
        /// all three to be null.
        /// </summary>
        public static TPImage CreateTPImage(global::System.Int32 imageID)
        {
            TPImage tPImage = new TPImage();
            tPImage.ImageID = imageID;
            return tPImage;
        }

        #endregion
        #region Primitive Properties
    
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
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ImageID
        {
            get
            {
                return _ImageID;
            }
            set
            {
                // The equality guard keeps a reassignment of the same key silent; the tracker
                // rejects a changed key on an attached entity.
                if (_ImageID != value)
                {
                    ReportPropertyChanging("ImageID");
                    _ImageID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ImageID");
                }
            }
        }
        private global::System.Int32 _ImageID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] Img
        {
            get
            {
                // The getter and setter both pass the array through StructuralObject helpers
                // rather than using the field directly; the true argument in the setter lets Img
                // be null.
                return StructuralObject.GetValidValue(_Img);
            }
            set
            {
                ReportPropertyChanging("Img");
                _Img = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Img");
            }
        }
        private global::System.Byte[] _Img;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> AddDateTime
        {
            get
            {
                return _AddDateTime;
            }
            set
            {
                // This class never fills in AddDateTime itself, so callers must set it; null is
                // accepted.
                ReportPropertyChanging("AddDateTime");
                _AddDateTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddDateTime");
            }
        }
        private Nullable<global::System.DateTime> _AddDateTime;

        #endregion
        #region Navigation Properties
    
        [EdmRelationshipNavigationPropertyAttribute("JournalModel", "ImageImageLink", "ImageLink")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public EntityCollection<ImageLink> ImageLink
        {
            get
            {
                // Collection for the ImageImageLink association; adding a link here also sets that
                // link's image end, and a null assignment in the setter is ignored.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ImageLink>("JournalModel.ImageImageLink", "ImageLink");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ImageLink>("JournalModel.ImageImageLink", "ImageLink", value);
                }
            }
        }

        #endregion
    }
}
