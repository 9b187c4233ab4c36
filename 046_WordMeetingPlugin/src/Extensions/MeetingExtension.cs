/*
 * Formats meeting data for text output: a start time as day/month/year hours:minutes, a display
 * title for each agenda item marked by its kind, and a check whether a voting result has a nonzero
 * authority register.
 */
using SolnoRia.ClientFramework.Service;
using System;

namespace WordMeetingPlugin.Extensions
{
    public static class MeetingExtension
    {
        public static string GetStartTime(this Meeting meeting)
        {
            // With no start set, the current local time is shown instead, so the result is never
            // empty.
            if (meeting.Start == null)
                return DateTime.Now.ToString("dd/MM/yyyy HH:mm");

            return meeting.Start.Value.ToString("dd/MM/yyyy HH:mm");
        }

        public static string GetTitle(this AgendaItem item)
        {
            if (item is VotingAgendaItem)
            {
                var votingItem = item as VotingAgendaItem;
                // A blank or whitespace template title falls back to a fixed template label in the
                // suffix.
                if (string.IsNullOrWhiteSpace(votingItem.VotingTemplateTitle))
                    return votingItem.Title + ": voting (3_Vote_Public)";
                else
                    return votingItem.Title + ": voting (" + votingItem.VotingTemplateTitle + ")";
            }
            else if (item is LecturerAgendaItem)
            {
                return item.Title + ": lecture";
            }
            return item.Title;
        }

        public static bool HasAuthorityVotes(this VotingAgendaItem voteAgendaItem)
        {
            // A null anywhere along the chain gives false rather than throwing, and so does a
            // register of 0.
            if (voteAgendaItem == null ||
                voteAgendaItem.VotingAgendaItemResult == null ||
                voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned == null ||
                voteAgendaItem.VotingAgendaItemResult.AuthorityAssigned.Register == 0)
                return false;

            return true;
        }
    }
}
