/*
 * Holds one group for data binding: its id, name, color, member list and a list of voters. It
 * follows the same pattern as ChoiceUserInfo, where setters return early on an unchanged value and
 * otherwise raise PropertyChanged with the property name. Both collection getters create an empty
 * collection on first read, so an instance never hands out null lists.
 */
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public class GroupUserInfo : INotifyPropertyChanged
    {
        private int _GroupId;
        public int GroupId
        {
            get { return _GroupId; }
            set
            {
                // GroupId starts at 0, so setting 0 on a new instance raises nothing.
                if (_GroupId == value)
                    return;

                _GroupId = value;
                this.RaisePropertyChanged("GroupId");
            }
        }

        private ObservableCollection<MeetingUser> _MeetingUsers;
        public ObservableCollection<MeetingUser> MeetingUsers
        {
            get { return _MeetingUsers ?? (_MeetingUsers = new ObservableCollection<MeetingUser>()); }
            set
            {
                // Equals on the collection compares references, so replacing it with another
                // instance holding the same users still notifies and bindings pick up the new
                // list.
                if (_MeetingUsers != null && _MeetingUsers.Equals(value))
                    return;

                _MeetingUsers = value;
                this.RaisePropertyChanged("MeetingUsers");
            }
        }

        private string _GroupName;
        public string GroupName
        {
            get { return _GroupName; }
            set
            {
                // While _GroupName is null the check is skipped, so the first assignment always
                // notifies, including an assignment of null.
                if (_GroupName != null && _GroupName.Equals(value))
                    return;

                _GroupName = value;
                this.RaisePropertyChanged("GroupName");
            }
        }

        private string _GroupColor;
        public string GroupColor
        {
            get { return _GroupColor; }
            set
            {
                if (_GroupColor != null && _GroupColor.Equals(value))
                    return;

                _GroupColor = value;
                this.RaisePropertyChanged("GroupColor");
            }
        }
        private ObservableCollection<UserInfo> _VoteUsers;

        public ObservableCollection<UserInfo> VoteUsers
        {
            get { return _VoteUsers ?? (_VoteUsers= new ObservableCollection<UserInfo>()); }
            set
            {
                if (_VoteUsers != null && _VoteUsers.Equals(value))
                    return;

                _VoteUsers = value;
                this.RaisePropertyChanged("VoteUsers");
            }
        }
        #region INotifyPropertyChanged Interface
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        protected void RaisePropertyChanged(string propertyName)
        {
            var eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
