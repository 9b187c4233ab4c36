using System;
using System.Collections.Generic;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.Print.Models
{
    /// <summary>
    /// Orders the meeting's delegates of a printed list by the chosen SortType (the user id, the name, the groups),
    /// and by name where the key ties; a delegate has no vote choice, so that order is the name's.
    /// </summary>
    public class SortMeetingUser : IComparer<MeetingUser>
    {
        public SortType sortType;

        public SortMeetingUser(SortType type)
        {
            sortType = type;
        }

        public int Compare(MeetingUser x, MeetingUser y)
        {
            int byName = string.Compare(x.User?.Name, y.User?.Name, StringComparison.CurrentCulture);
            int result;
            switch (sortType)
            {
                case SortType.Number:
                    result = x.UserId.CompareTo(y.UserId);
                    break;
                case SortType.Group:
                    result = string.Compare(x.GroupString, y.GroupString, StringComparison.CurrentCulture);
                    break;
                default:
                    result = 0;
                    break;
            }
            return result != 0 ? result : byName;
        }
    }
}
