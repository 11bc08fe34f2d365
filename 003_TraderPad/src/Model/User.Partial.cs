/*
 * Defines the User entity, with nullable first name, last name, login name and password strings
 * and a non-null integer key, UserID. Each property setter wraps the assignment in
 * ReportPropertyChanging and ReportPropertyChanged, passing the value through
 * StructuralObject.SetValidValue, so an Entity Framework object context can track the change. The
 * Serializable and DataContract(IsReference = true) attributes let instances be serialized while
 * keeping shared references.
 */
namespace TraderPad.Model {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Windows;

    [Serializable]
    [EdmEntityType(NamespaceName = "TraderPad.Model", Name = "User")]
    [DataContract(IsReference = true)]
    public class User : EntityObject {
        private string _FirstName;
        private string _LastName;
        private string _LoginName;
        private string _Password;
        private int _UserID;

        /// <summary>
        /// Sets only the key, so CreateUser(5) returns a user with UserID 5 and every string
        /// property still null.
        /// </summary>
        public static User CreateUser(int userID) {
            User user = new User();
            user.UserID = userID;
            return user;
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string FirstName {
            get {
                return _FirstName;
            }
            set {
                // The changing report must come before the assignment and the changed report after
                // it, so the change tracker sees the old value and then the new one.
                ReportPropertyChanging("FirstName");
                // The true argument allows null, matching IsNullable = true on this property's
                // attribute.
                _FirstName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FirstName");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string LastName {
            get {
                return _LastName;
            }
            set {
                ReportPropertyChanging("LastName");
                _LastName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LastName");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string LoginName {
            get {
                return _LoginName;
            }
            set {
                ReportPropertyChanging("LoginName");
                _LoginName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LoginName");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string Password {
            get {
                return _Password;
            }
            set {
                ReportPropertyChanging("Password");
                _Password = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Password");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int UserID {
            get {
                return _UserID;
            }
            set {
                // Unlike the string setters, assigning the same key again returns early and raises
                // no change reports.
                if (_UserID != value) {
                    ReportPropertyChanging("UserID");
                    _UserID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("UserID");
                }
            }
        }

        public User() {
        }
    }
}
