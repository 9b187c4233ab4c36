using System;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Data.EntityClient;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace SolnoRia.DataAccess
{
    /// <summary>
    /// Sitzungsteilnehmer, der mit einem erteilten Mandat handelt.
    /// </summary>
    [EdmEntityType(NamespaceName = "CoCoS.DataAccess", Name = "AuthorityMeetingUser")]
    [DataContract(IsReference = true)]
    [Serializable()]
    public class AuthorityMeetingUser : MeetingUser, INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Tritt auf, wenn der Wert einer Eigenschaft geändert wird.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Löst das PropertyChanged-Ereignis aus.
        /// </summary>
        /// <param name="propertyName">Der Wert der ChangedEventArgs-Propertyname-Eigenschaft.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copies the handler into a local first, so that an unsubscribe between the null check
            // and the call cannot lead to a NullReferenceException.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        #region Factory Method

        /// <summary>
        /// Fabrikmethode, um das neue Authority-Entitäts-Objekt zu erstellen.
        /// </summary>
        /// <param name="id">
        /// Anfangswert der Id-Eigenschaft.
        /// </param>
        /// <param name="userId">
        /// Anfangswert der UserId-Eigenschaft.
        /// </param>
        /// <param name="meetingId">
        /// Anfangswert der MeetingId-Eigenschaft.
        /// </param>
        public static AuthorityMeetingUser CreateAuthorityMeetingUser(global::System.Int32 id, global::System.Int32 userId, global::System.Int32 meetingId)
        {
            // Sets only the three key values. All other properties, including the badge fields,
            // keep their defaults, which are null.
            AuthorityMeetingUser authorityMeetingUser = new AuthorityMeetingUser();
            authorityMeetingUser.Id = id;
            authorityMeetingUser.UserId = userId;
            authorityMeetingUser.MeetingId = meetingId;
            return authorityMeetingUser;
        }

        #endregion
        #region Primitive Properties

        /// <summary>
        /// Für dieses Mandat benutzter Autorisierungsschlüssel
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 1)]
        public string AuthorityBadgeNum
        {
            get
            {
                return _AuthorityBadgeNum;
            }
            set
            {
                this.ReportPropertyChanging("AuthorityBadgeNum");
                // The second argument of true lets null be stored, which matches IsNullable =
                // true.
                _AuthorityBadgeNum = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AuthorityBadgeNum");
                this.RaisePropertyChanged("AuthorityBadgeNum");
            }
        }
        private string _AuthorityBadgeNum;
        
        /// <summary>
        /// Referenziert auf den Benutzer, für den das Authority-Entitäts-Objekt erteilt wurde
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 2)]
        public Nullable<global::System.Int32> AuthoritiedUserId
        {
            get
            {
                return _AuthoritiedUserId;
            }
            set
            {
                this.ReportPropertyChanging("AuthoritiedUserId");
                _AuthoritiedUserId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AuthoritiedUserId");
                this.RaisePropertyChanged("AuthoritiedUserId");
            }
        }
        private Nullable<global::System.Int32> _AuthoritiedUserId;
        
        /// <summary>
        /// Wenn true, dann wird für den AuthoritiedUser ein Badge verwendet, welches den Autorisierungsschlüssel enthält.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember(Order = 3)]
        public Nullable<global::System.Boolean> UseBadge
        {
            get
            {
                return _UseBadge;
            }
            set
            {
                this.ReportPropertyChanging("UseBadge");
                _UseBadge = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UseBadge");
                this.RaisePropertyChanged("UseBadge");
            }
        }
        private Nullable<global::System.Boolean> _UseBadge;

        #endregion



        #region Methode 

        /// <summary>
        /// Die skalaren Eigenschaften in eine neue Instanz kopieren.
        /// </summary>
        /// <returns>Kopie mit gesetzten skalaren Eigenschaften.</returns>
         private AuthorityMeetingUser ScalarCopy()
        {
            // Copies only scalar values. MeetingId is not set here, and CopyThisInstance links the
            // meeting through the Meeting property instead.
            AuthorityMeetingUser top = new AuthorityMeetingUser()
            {
                Id = this.Id,
                SeatId = this.SeatId,
                UserId = this.UserId,
                UserProfileId = this.UserProfileId,
                IsScheduled = this.IsScheduled,
                AuthorityBadgeNum = this.AuthorityBadgeNum,
                AuthoritiedUserId = this.AuthoritiedUserId,
                UseBadge = this.UseBadge,
                Nameplate_Layout = this.Nameplate_Layout
            };

            return top;
        }

        /// <summary>
        /// AuthorityMeetingUser-Instanz kopieren.
        /// </summary>
        /// <returns>Kopie dieser Instanz</returns>
        public AuthorityMeetingUser CopyThisInstance()
        {
            AuthorityMeetingUser copyAuthorityMeetingUser = this.ScalarCopy();
            // This line throws if User is null, because unlike the members below it is not checked
            // for null.
            copyAuthorityMeetingUser.User = this.User.CopyThisInstance();
            if (this.IndividualSpeechTimeSettings != null) copyAuthorityMeetingUser.IndividualSpeechTimeSettings = this.IndividualSpeechTimeSettings.CopyThisInstance();

            copyAuthorityMeetingUser.Meeting = this.CopyMeetingScalar(this.Meeting);

            // New empty collections are created before filling, so the copy never shares
            // collection instances with the source.
            copyAuthorityMeetingUser.Groups = new EntityCollection<Group>();
            copyAuthorityMeetingUser.MeetingGroups = new EntityCollection<MeetingGroup>();

            if (Groups != null)
            {
                // Iterates over a ToList snapshot, so the source collection is not enumerated
                // while entities are being attached.
                foreach (var g in Groups.ToList()) copyAuthorityMeetingUser.Groups.Add(this.CopyGroup(g));
            }

            if (MeetingGroups != null)
            {
                foreach (var g in MeetingGroups.ToList()) copyAuthorityMeetingUser.MeetingGroups.Add(this.CopyMeetingGroup(g));
            }

            if (this.VotingDetail != null)
            {
                // Adds to copyAuthorityMeetingUser.VotingDetail without creating that collection
                // first. This relies on the collection having been set up by the constructor.
                foreach (var vd in this.VotingDetail.ToList()) copyAuthorityMeetingUser.VotingDetail.Add(vd.CopyThisInstance());
            }

            return copyAuthorityMeetingUser;
        }

        
        /// <summary>
        /// Validieren, ob der übergebene Barcode dem aktuell erteilten Authority-Barcode entspricht  
        /// </summary>
        /// <param name="badgeNumber">Barcode, den es zu Validieren gibt</param>
        /// <returns>ob die Validierung des Codes erfolgreich war</returns>
        public bool ValidateAuthorityBadge(String badgeNumber)
        {
            // A null or empty badge number is always rejected, even when AuthorityBadgeNum is
            // itself null or empty.
            if (String.IsNullOrEmpty(badgeNumber))
            {
                return false;
            }

            // The comparison ignores case and uses the invariant culture, so for example "ab12"
            // matches "AB12". A null AuthorityBadgeNum never matches.
            return (badgeNumber.Equals(this.AuthorityBadgeNum, StringComparison.InvariantCultureIgnoreCase));
        }

        #endregion
    }
}
