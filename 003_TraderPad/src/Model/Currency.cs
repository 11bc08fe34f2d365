/*
 * Currency is an Entity Framework entity keyed by CurrencyID, with a required CultureName and
 * navigation to the accounts that use it. Scalar setters report changes to the change tracker
 * around each write. The Account collection is reached through the RelationshipManager under
 * JournalModel.CurrencyAccount, the same association the Account class uses from the other end.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable, DataContract(IsReference=true), EdmEntityType(NamespaceName="JournalModel", Name="Currency")]
    public class Currency : EntityObject
    {
        private int _CurrencyID;
        /// <summary>
        /// Starting at an empty string keeps the non-nullable column valid for objects made by
        /// CreateCurrency, which sets only the key.
        /// </summary>
        private string _CultureName = "";

        public static Currency CreateCurrency(int currencyID)
        {
            return new Currency { CurrencyID = currencyID };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string CultureName
        {
            get
            {
                return this._CultureName;
            }
            set
            {
                this.ReportPropertyChanging("CultureName");
                // The false argument declares the value non-nullable, so assigning null throws a
                // ConstraintException instead of being stored.
                this._CultureName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("CultureName");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int CurrencyID
        {
            get
            {
                return this._CurrencyID;
            }
            set
            {
                if (this._CurrencyID != value)
                {
                    this.ReportPropertyChanging("CurrencyID");
                    this._CurrencyID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("CurrencyID");
                }
            }
        }

        [SoapIgnore, XmlIgnore, DataMember, EdmRelationshipNavigationProperty("JournalModel", "CurrencyAccount", "Account")]
        public EntityCollection<Account> Account
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Account>("JournalModel.CurrencyAccount", "Account");
            }
            set
            {
                // Null is ignored, so this setter never clears the collection; a non-null one is
                // registered as this currency's Account end.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Account>("JournalModel.CurrencyAccount", "Account", value);
                }
            }
        }
    }
}
