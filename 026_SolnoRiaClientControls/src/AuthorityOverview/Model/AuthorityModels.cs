using System;
using System.ComponentModel;
using SolnoRia.ClientFramework.Services.EventPublisher;

namespace SolnoRia.ClientControls.AuthorityOverview.Model
{
    /// <summary>How an authority is registered; the codes the room service uses are 1, 2 and 3 in this order.</summary>
    public enum AuthorityRegistrationType
    {
        VoteDuplication,
        PreRegistration,
        PreRegistrationViaAuthorityBadge
    }

    /// <summary>The delegate an authority is given by or to, as the overview shows it.</summary>
    public class AuthorityDelegateModel
    {
        public int DelegateId { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Email { get; set; }
    }

    /// <summary>A meeting an authority can be restricted to.</summary>
    public class AuthorityMeetingModel
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public MeetingState State { get; set; }
    }

    /// <summary>How long an authority holds: a time period (From to To) or one meeting.</summary>
    public class Duration : INotifyPropertyChanged
    {
        private bool _isTimePeriod;
        private DateTime? _from;
        private DateTime? _to;
        private string _meetingId;
        private string _meetingTitle;

        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, string name)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public bool IsTimePeriod { get => _isTimePeriod; set => Set(ref _isTimePeriod, value, nameof(IsTimePeriod)); }
        public DateTime? From { get => _from; set => Set(ref _from, value, nameof(From)); }
        public DateTime? To { get => _to; set => Set(ref _to, value, nameof(To)); }
        public string MeetingId { get => _meetingId; set => Set(ref _meetingId, value, nameof(MeetingId)); }
        public string MeetingTitle { get => _meetingTitle; set => Set(ref _meetingTitle, value, nameof(MeetingTitle)); }
    }

    /// <summary>The details of a delegate the overview can show beside the delegate (settings "AuthorityShowDelegate" + detail).</summary>
    public enum DisplayColumnType
    {
        Title,
        FirstName,
        MiddleName,
        Name,
        City,
        Country,
        Email
    }

    /// <summary>A detail of the delegates and whether the overview shows it.</summary>
    public class DisplayColumn
    {
        public DisplayColumn(DisplayColumnType type, bool isChecked)
        {
            Type = type;
            IsChecked = isChecked;
        }

        public DisplayColumnType Type { get; }
        public bool IsChecked { get; set; }
    }
}
