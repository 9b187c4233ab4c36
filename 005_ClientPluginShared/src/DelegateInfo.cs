/*
 * Carries a delegate's name and first name, optional seat number and meeting user id, the matched
 * User, and a count.
 */
using SolnoRia.ClientFramework.Service;

namespace ClientPluginShared
{
    public class DelegateInfo
    {
        public string Name { get; set; }
        public string FirstName { get; set; }
        public int? SeatNumber { get; set; }
        public int? MeetingUserId { get; set; }
        public User User { get; set; }
        public int Count { get; set; }
    }
}
