/*
 * Account is an Entity Framework entity keyed by AccountID. It has a nullable name, broker,
 * website and logo, a required CurrencyId, and navigation to its transactions and its currency.
 * Each scalar setter wraps the field write in ReportPropertyChanging and ReportPropertyChanged, so
 * the change tracker and property-change listeners see the edit. It also passes the value through
 * StructuralObject.SetValidValue to enforce the mapped nullability. The navigation properties hold
 * no fields and go through the RelationshipManager by association and role names that must match
 * the JournalModel definitions.
 */
namespace TraderPad.Model
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [Serializable, DataContract(IsReference=true), EdmEntityType(NamespaceName="JournalModel", Name="Account")]
    public class Account : EntityObject
    {
        private string _Name;
        private string _Broker;
        private string _Website;
        private byte[] _Logo;
        private int _CurrencyId;
        private int _AccountID;

        /// <summary>
        /// Sets only the two non-nullable columns, and the string and logo properties stay null as
        /// their mapping allows. Each assignment runs the normal setter, so for accountID 0 the key
        /// setter sees 0 equal to the default and reports no change.
        /// </summary>
        public static Account CreateAccount(int currencyId, int accountID)
        {
            return new Account { CurrencyId = currencyId, AccountID = accountID };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // The true argument declares the value nullable, so null is stored rather than
                // rejected; the Broker, Website and Logo setters use the same flag.
                this._Name = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Name");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Broker
        {
            get
            {
                return this._Broker;
            }
            set
            {
                this.ReportPropertyChanging("Broker");
                this._Broker = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Broker");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public string Website
        {
            get
            {
                return this._Website;
            }
            set
            {
                this.ReportPropertyChanging("Website");
                this._Website = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Website");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public byte[] Logo
        {
            get
            {
                return StructuralObject.GetValidValue(this._Logo);
            }
            set
            {
                this.ReportPropertyChanging("Logo");
                this._Logo = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Logo");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int CurrencyId
        {
            get
            {
                return this._CurrencyId;
            }
            set
            {
                this.ReportPropertyChanging("CurrencyId");
                // CurrencyId is kept in its own field, and nothing here updates it when the
                // Currency navigation property changes, or the other way round.
                this._CurrencyId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CurrencyId");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int AccountID
        {
            get
            {
                return this._AccountID;
            }
            set
            {
                // Assigning the key its current value raises no change events, so only an actual
                // key change reaches the change tracker.
                if (this._AccountID != value)
                {
                    this.ReportPropertyChanging("AccountID");
                    this._AccountID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("AccountID");
                }
            }
        }

        /// <summary>
        /// Excluded from XmlSerializer and SOAP output but kept as a DataMember.
        /// DataContract(IsReference=true) lets the data contract serializer handle the cycle from
        /// an account to its transactions and back.
        /// </summary>
        [SoapIgnore, XmlIgnore, DataMember, EdmRelationshipNavigationProperty("JournalModel", "TransactionAccount", "Transaction")]
        public EntityCollection<Transaction> Transaction
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Transaction>("JournalModel.TransactionAccount", "Transaction");
            }
            set
            {
                // Null is ignored, so this setter can't detach the collection; a non-null
                // collection is handed to InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Transaction>("JournalModel.TransactionAccount", "Transaction", value);
                }
            }
        }

        [DataMember, SoapIgnore, EdmRelationshipNavigationProperty("JournalModel", "CurrencyAccount", "Currency"), XmlIgnore]
        public Currency Currency
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Currency>("JournalModel.CurrencyAccount", "Currency").Value;
            }
            // Writing the reference's Value directly means null clears the currency link, unlike
            // the collection and reference setters that ignore null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Currency>("JournalModel.CurrencyAccount", "Currency").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself, for loading or reading the related key;
        /// Browsable(false) hides it from designer property grids.
        /// </summary>
        [DataMember, Browsable(false)]
        public EntityReference<Currency> CurrencyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Currency>("JournalModel.CurrencyAccount", "Currency");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Currency>("JournalModel.CurrencyAccount", "Currency", value);
                }
            }
        }
    }
}
