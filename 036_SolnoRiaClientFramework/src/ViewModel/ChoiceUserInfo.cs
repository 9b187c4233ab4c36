/*
 * Holds one voting option for data binding: its id, color, symbol and the users who chose it. Each
 * setter returns early on an unchanged value and otherwise stores it and raises PropertyChanged
 * under the property's name. The string and collection setters only skip when the stored value is
 * non-null, so while the field is null every assignment raises the event.
 */
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public class ChoiceUserInfo : INotifyPropertyChanged
    {
        private int _VotingOptionId;
        public int VotingOptionId
        {
            get { return _VotingOptionId; }
            set
            {
                if (_VotingOptionId == value)
                    return;

                _VotingOptionId = value;
                this.RaisePropertyChanged("VotingOptionId");
            }
        }

        private string _VotingColor;
        public string VotingColor
        {
            get { return _VotingColor; }
            set
            {
                if (_VotingColor != null && _VotingColor.Equals(value))
                    return;

                _VotingColor = value;
                this.RaisePropertyChanged("VotingColor");
            }
        }
        private string _VotingChoiceSymbol;
        public string VotingChoiceSymbol
        {
            get { return _VotingChoiceSymbol; }
            set
            {
                if (_VotingChoiceSymbol != null && _VotingChoiceSymbol.Equals(value))
                    return;

                _VotingChoiceSymbol = value;
                this.RaisePropertyChanged("VotingChoiceSymbol");
            }
        }
        private ObservableCollection<UserInfo> _VoteUsers;

        public ObservableCollection<UserInfo> VoteUsers
        {
            // Created empty on first read, so callers can add voters without a null check.
            // Assigning a different collection instance raises VoteUsers even if it holds the same
            // items, because Equals on the collection compares references.
            get { return _VoteUsers ?? (_VoteUsers = new ObservableCollection<UserInfo>()); }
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
            // Copying the handler first means a listener unsubscribing between the null check and
            // the call can't leave a null delegate to invoke.
            var eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
