using SolnoRia;
using SolnoRia.DataAccess;
using System.Collections.Generic;

namespace SolnoRia.Processor.Meetings.XmlImport
{
    public abstract class XMLMeetingPlugin
    {
        /// <summary>
        /// Loads the meeting.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="delegates">The delegates.</param>
        /// <param name="votingTemplates">The voting templates.</param>
        /// <param name="seats">The seats.</param>
        public abstract Meeting LoadMeeting(string filename, List<User> delegates, List<VotingTemplate> votingTemplates, List<Seat> seats, List<ConferenceService> coconServices);

        /// <summary>
        /// Creates the new instance.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Instance of XMLMeetingPlugin</returns>
        public static XMLMeetingPlugin CreateNewInstance(MeetingXMLType type)
        {
            // Any MeetingXMLType value other than Readable, including values outside the enum,
            // gets the generated-format loader.
            switch (type)
            {
                case MeetingXMLType.Generated:
                default:
                    return new GeneratedMeetingXMLPlugin();

                // Readable is the only type that selects the readable-format loader.
                case MeetingXMLType.Readable:
                    return new ReadableMeetingXMLPlugin();
            }
        }

        /// <summary>
        /// Instances come from CreateNewInstance or from subclasses, since the constructor is
        /// protected.
        /// </summary>
        protected XMLMeetingPlugin()
        {
        }
    }
}
