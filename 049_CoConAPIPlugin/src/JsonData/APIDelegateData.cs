using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData.GetAllDelegates;

namespace CoConAPIPlugin.JsonData
{
    /// <summary>
    /// A delegate in lists and events: the user's id and names, and the seat number where it is known.
    /// </summary>
    public class APIDelegateData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string MiddleName { get; set; }
        public string FirstName { get; set; }
        public string Title { get; set; }
        public int? SeatNr { get; set; }

        public APIDelegateData(User user)
        {
            Id = user.Id;
            Name = user.Name;
            MiddleName = user.MiddleName;
            FirstName = user.FirstName;
            Title = user.Title;
        }

        public APIDelegateData(int seatNr, User user) : this(user)
        {
            SeatNr = seatNr;
        }

        public APIDelegateData(MeetingUser meetingUser) : this(meetingUser.User)
        {
            SeatNr = meetingUser.Seat?.Number;
        }
    }

    /// <summary>
    /// A delegate with all the fields API clients may set (the delegate lists' fields, without fingerprints).
    /// </summary>
    public class APIDelegateFullData : BaseAPIDelegate
    {
        public APIDelegateFullData(User user) : base(user)
        {
        }
    }
}
