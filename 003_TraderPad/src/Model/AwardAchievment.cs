/*
 * AwardAchievment is an Entity Framework entity keyed by AchievmentID that records an AwardId and
 * the date and time it was achieved, all three required. It has no navigation properties, so
 * AwardId is only a plain integer here. Setters report each change to the change tracker around
 * the field write.
 */
namespace TraderPad.Model
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    [Serializable, DataContract(IsReference=true), EdmEntityType(NamespaceName="JournalModel", Name="AwardAchievment")]
    public class AwardAchievment : EntityObject
    {
        private int _AwardId;
        private DateTime _AchievmentDateTime;
        private int _AchievmentID;

        /// <summary>
        /// All three properties are non-nullable, so the factory takes each one, and the values go
        /// through the setters and raise change notifications.
        /// </summary>
        public static AwardAchievment CreateAwardAchievment(int awardId, DateTime achievmentDateTime, int achievmentID)
        {
            return new AwardAchievment { AwardId = awardId, AchievmentDateTime = achievmentDateTime, AchievmentID = achievmentID };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int AwardId
        {
            get
            {
                return this._AwardId;
            }
            set
            {
                this.ReportPropertyChanging("AwardId");
                this._AwardId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AwardId");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public DateTime AchievmentDateTime
        {
            get
            {
                return this._AchievmentDateTime;
            }
            set
            {
                this.ReportPropertyChanging("AchievmentDateTime");
                // DateTime is a value type, so there is no null to reject, and an unset value
                // stays DateTime.MinValue, the field's default.
                this._AchievmentDateTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AchievmentDateTime");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int AchievmentID
        {
            get
            {
                return this._AchievmentID;
            }
            set
            {
                // The guard skips notifications when the key is reassigned its current value, for
                // example 0 right after construction.
                if (this._AchievmentID != value)
                {
                    this.ReportPropertyChanging("AchievmentID");
                    this._AchievmentID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("AchievmentID");
                }
            }
        }
    }
}
