/*
 * Internal enums for how delegates authenticate and how seats are assigned.
 */
namespace CoCon.Meeting
{
    internal enum AuthenthicationType { BadgeAuthentication, ManualAuthentication, AllAuthentication };
    internal enum AuthenticationMode { FixedSeatAndAuthentication, FixedSeatNoAuthentication, FreeSeat };
}
