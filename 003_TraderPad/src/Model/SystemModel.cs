/*
 * Defines the Award, Notebook and sysDBInfo entity classes in the TraderPad.Model conceptual
 * namespace, each deriving from EntityObject and served through the matching ObjectSet properties
 * of SystemEntities. Every scalar setter reports the change before and after storing the value
 * that StructuralObject.SetValidValue returns, and key setters skip all of this when the value is
 * unchanged. Nullability is enforced in the setters: string setters that pass true to
 * SetValidValue accept null, while Notebook.Password passes false and rejects it. None of the
 * classes has navigation properties; Notebook holds UserId as a plain nullable scalar.
 */
namespace TraderPad.Model {
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TraderPad.Model", Name="Award")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Award : global::System.Data.Objects.DataClasses.EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Award object.
        /// </summary>
        /// <param name="awardID">Initial value of the AwardID property.</param>
        public static Award CreateAward(int awardID) {
            // Creates a detached Award with only AwardID set; Name, Description and both state
            // numbers start as null.
            Award award = new Award();
            award.AwardID = awardID;
            return award;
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
                // With no equality guard, assigning the same Name again still raises both
                // notifications.
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17510));
                // True here permits null, matching IsNullable=true.
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17522));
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
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17534));
                // Description accepts null in the same way.
                this._Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17560));
            }
        }
        private string _Description;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<double> TargetStateNumber {
            get {
                return this._TargetStateNumber;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17586));
                // The Nullable<double> overload of SetValidValue lets null through, so
                // TargetStateNumber can be cleared; a value such as 12.5 is stored unchanged.
                this._TargetStateNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17624));
            }
        }
        private global::System.Nullable<double> _TargetStateNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<double> CurrentStateNumber {
            get {
                return this._CurrentStateNumber;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17662));
                // Same handling as TargetStateNumber: null or any double is accepted.
                this._CurrentStateNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17702));
            }
        }
        private global::System.Nullable<double> _CurrentStateNumber;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int AwardID {
            get {
                return this._AwardID;
            }
            set {
                // CreateAward(5) on a new object moves _AwardID from 0 to 5 and reports the
                // change; assigning 5 again returns early with no notification.
                if ((this._AwardID != value)) {
                    this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17742));
                    this._AwardID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17760));
                }
            }
        }
        private int _AwardID;
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TraderPad.Model", Name="Notebook")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Notebook : global::System.Data.Objects.DataClasses.EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Notebook object.
        /// </summary>
        /// <param name="notebookID">Initial value of the NotebookID property.</param>
        public static Notebook CreateNotebook(int notebookID) {
            // Only NotebookID is set; Password keeps its field initializer because the factory
            // does not take one.
            Notebook notebook = new Notebook();
            notebook.NotebookID = notebookID;
            return notebook;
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
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17778));
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17790));
            }
        }
        private string _Name;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Path {
            get {
                return this._Path;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17802));
                // Path accepts null, because the second argument is true.
                this._Path = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17814));
            }
        }
        private string _Path;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> UserId {
            get {
                return this._UserId;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17826));
                // The nullable overload lets UserId be cleared to null.
                this._UserId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17842));
            }
        }
        private global::System.Nullable<int> _UserId;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NotebookID {
            get {
                return this._NotebookID;
            }
            set {
                // Key guard: an unchanged NotebookID raises no notification.
                if ((this._NotebookID != value)) {
                    this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17858));
                    this._NotebookID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17882));
                }
            }
        }
        private int _NotebookID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this._Password;
            }
            set {
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17906));
                // Passing false makes SetValidValue throw a ConstraintException for null, matching
                // IsNullable=false. Because ReportPropertyChanging has already run, the changing
                // notification is raised even when the assignment then fails.
                this._Password = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17926));
            }
        }
        /// <summary>
        /// The starting value comes from an eqv82WI1g call, not from the setter, so no change is
        /// reported for it when a Notebook is constructed.
        /// </summary>
        private string _Password = e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(17946);
        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="TraderPad.Model", Name="sysDBInfo")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class sysDBInfo : global::System.Data.Objects.DataClasses.EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new sysDBInfo object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="version">Initial value of the Version property.</param>
        public static sysDBInfo CreatesysDBInfo(int id, int version) {
            // Sets ID and then Version through their setters; Version always reports because its
            // setter has no equality guard.
            sysDBInfo sysDBInfo = new sysDBInfo();
            sysDBInfo.ID = id;
            sysDBInfo.Version = version;
            return sysDBInfo;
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
                // Reassigning the current ID returns without notification.
                if ((this._ID != value)) {
                    this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(18014));
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(18022));
                }
            }
        }
        private int _ID;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this._Version;
            }
            set {
                // Any int is stored; no range check is made.
                this.ReportPropertyChanging(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(18030));
                this._Version = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(18048));
            }
        }
        private int _Version;
        #endregion

    }
}
