/*
 * Base type for screen control options, plus the factory that maps a SolnoRia ScreenControlOptions
 * instance onto the matching Unicos subclass. Converter tries DiscussionControl, AgendaControl,
 * VotingControl and DocumentsControl in that order and copies the matching fields into a new
 * object, so the first branch that matches wins. A new control kind needs its own branch here, or
 * it comes out as a bare base instance.
 */
using System.Collections.Generic;

using SolnoRia;

namespace prideren.src.Data.UniCosData.Screen
{
    public class UnicosScreenControlOptions
    {
        public static UnicosScreenControlOptions Converter(ScreenControlOptions options)
        {
            DiscussionControl discussionControl = options as DiscussionControl;
            if (discussionControl != null)
            {
                // The source videoStream is nullable, and a null becomes 0 here.
                return new UnicosDiscussionControl()
                {
                    video = discussionControl.video,
                    videoStream = discussionControl.videoStream.GetValueOrDefault()
                };
            }

            AgendaControl agendaControl = options as AgendaControl;
            if (agendaControl != null)
            {
                return new UnicosAgendaControl()
                {
                    select = agendaControl.select
                };
            }

            VotingControl votingControl = options as VotingControl;
            if (votingControl != null)
            {
                return new UnicosVotingControl()
                {
                    res = votingControl.res,
                    graph = votingControl.graph
                };
            }

            DocumentsControl documentsControl = options as DocumentsControl;
            if (documentsControl != null)
            {
                return new UnicosDocumentsControl()
                {
                    bar = documentsControl.bar,
                    doc = documentsControl.doc,
                    docfs = documentsControl.docfs,
                    lck = documentsControl.lck,
                    page = documentsControl.page
                };
            }

            // A null input, or any other subclass, fails every as-cast and gets an empty base
            // instance instead of null.
            return new UnicosScreenControlOptions();
        }
    }
}
