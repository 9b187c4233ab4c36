/*
 * Reads a Word document with NPOI and builds a MeetingInformation from it by slicing its
 * paragraphs into four consecutive sections: header, settings, agenda and delegate list. Parse
 * finds where each section starts by paragraph style and heading text, copies each range into its
 * own list, then passes each non-empty list to an Apply method that writes into the same
 * MeetingInformation instance. Settings lines are "key:value" pairs checked per key in
 * SetProperty. Agenda headings are turned into a tree by recursive scans that use the number in
 * each heading's style as its depth. Delegates are read as two-word lines.
 */
using SolnoRia.ClientFramework.Service;
using MeetingAuthenticationMode = SolnoRia.MeetingAuthenticationMode;
using CoconAuthenticationMethod = SolnoRia.CoconAuthenticationMethod;
using NPOI.XWPF.UserModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace WordMeetingPlugin
{
    /// <summary>
    /// Word Importer Class
    /// </summary>
    public static class WordImporter
    {
        /// <summary>
        /// Parses the specified file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        public static MeetingInformation Parse(string filePath)
        {
            // Stays null when the document has no paragraphs, so callers receive null rather than
            // an empty meeting.
            MeetingInformation meetingInformation = null;

            // The file is opened read-only; FileMode.Open throws if the path does not exist.
            using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                XWPFDocument doc = new XWPFDocument(file);
                doc.GetStyles();

                IList<XWPFParagraph> paragraphs = doc.Paragraphs;

                if (paragraphs != null && paragraphs.Any())
                {
                    // Each section's start is stored as a paragraph index; null means the section
                    // is absent, and the later range loops fall through to the next section that
                    // is present.
                    int startIndex = 0;
                    int? meetingSetting = null;
                    int? agendaItem = null;
                    int? delegateItem = null;

                    IList<XWPFParagraph> meetingInfoParagraphs = new List<XWPFParagraph>();
                    IList<XWPFParagraph> meetingSettingParagraphs = new List<XWPFParagraph>();
                    IList<WordAgendaParagraph> agendaItemParagraphs = new List<WordAgendaParagraph>();
                    IList<XWPFParagraph> delegateItemParagraphs = new List<XWPFParagraph>();

                    // The header section starts at the first "CTitle" paragraph; without one it
                    // starts at paragraph 0, so any text before the first title is skipped.
                    if (paragraphs.Any(x => x.StyleID == "CTitle"))
                    {
                        startIndex = paragraphs.IndexOf(paragraphs.First(x => x.StyleID == "CTitle"));
                    }
                    if (paragraphs.Any(x => x.StyleID == "CTitle" && x.Text.Equals("Meeting Setting")))
                    {
                        // Single throws if more than one CTitle paragraph has exactly the text
                        // "Meeting Setting"; Any guards only against the case where none has it.
                        meetingSetting = paragraphs.IndexOf(paragraphs.Single(x => x.StyleID == "CTitle" && x.Text.Equals("Meeting Setting")));
                    }
                    if (paragraphs.Any(x => x.StyleID == $"{WordShared.STYLE_AGENDA}{1}"))
                    {
                        // The agenda begins at the first paragraph styled as a first-level agenda
                        // heading, not at a titled heading like the other sections.
                        agendaItem = paragraphs.IndexOf(paragraphs.First(x => x.StyleID == $"{WordShared.STYLE_AGENDA}{1}"));
                    }
                    if (paragraphs.Any(x => x.StyleID == "CTitle" && x.Text.Equals("Delegate List")))
                    {
                        // Single also throws if "Delegate List" appears more than once as a CTitle
                        // paragraph.
                        delegateItem = paragraphs.IndexOf(paragraphs.Single(x => x.StyleID == "CTitle" && x.Text.Equals("Delegate List")));
                    }

                    meetingInformation = new MeetingInformation();
                    meetingInformation.AgendaCollection = new List<AgendaInformation>();
                    meetingInformation.DelegateCollection = new List<DelegateInformation>();

                    // The header ends where the next present section begins, tried in the order
                    // settings, agenda, delegates. The ranges assume that order in the document;
                    // if a later section comes first, a loop whose end is not past its start adds
                    // nothing.
                    for (int index = startIndex; index < (meetingSetting ?? agendaItem ?? delegateItem ?? paragraphs.Count); index++)
                    {
                        meetingInfoParagraphs.Add(paragraphs[index]);
                    }
                    if (meetingSetting != null)
                    {
                        // The range starts at the "Meeting Setting" heading itself; that heading
                        // has no colon, so ApplyMeetingSettings skips it.
                        for (int index = meetingSetting.Value; index < (agendaItem ?? delegateItem ?? paragraphs.Count); index++)
                        {
                            meetingSettingParagraphs.Add(paragraphs[index]);
                        }
                    }
                    if (agendaItem != null)
                    {
                        for (int index = agendaItem.Value; index < (delegateItem ?? paragraphs.Count); index++)
                        {
                            // StyleID is checked for null first because Contains on a null string
                            // would throw; any style containing "CHeading" starts a new agenda
                            // item.
                            if (paragraphs[index].StyleID != null && paragraphs[index].StyleID.Contains("CHeading"))
                            {
                                agendaItemParagraphs.Add(new WordAgendaParagraph()
                                {
                                    Title = paragraphs[index],
                                    Description = null
                                });
                            }
                            else
                            {
                                // A body paragraph becomes the description of the most recent
                                // heading only if that heading has none yet. Extra body
                                // paragraphs, and any before the first heading, are dropped.
                                WordAgendaParagraph wordAgendaParagraph = agendaItemParagraphs.LastOrDefault();
                                if (wordAgendaParagraph != null && wordAgendaParagraph.Title != null &&
                                    wordAgendaParagraph.Description == null)
                                {
                                    wordAgendaParagraph.Description = paragraphs[index];
                                }
                            }
                        }
                    }
                    if (delegateItem != null)
                    {
                        // Starts one past the "Delegate List" heading so the heading is not read
                        // as a delegate name.
                        for (int index = delegateItem.Value + 1; index < paragraphs.Count; index++)
                        {
                            delegateItemParagraphs.Add(paragraphs[index]);
                        }
                    }

                    // Each Apply step runs only for a non-empty section, so a missing section
                    // leaves its fields at their defaults and the two collections empty.
                    if (meetingInfoParagraphs.Any())
                    {
                        ApplyMeetingInfo(meetingInformation, meetingInfoParagraphs);
                    }

                    if (meetingSettingParagraphs.Any())
                    {
                        ApplyMeetingSettings(meetingInformation, meetingSettingParagraphs);
                    }

                    if (agendaItemParagraphs.Any())
                    {
                        ApplyAgendaItems(meetingInformation, agendaItemParagraphs);
                    }

                    if (delegateItemParagraphs.Any())
                    {
                        ApplyDelegates(meetingInformation, delegateItemParagraphs);
                    }
                }

                doc.Close();
                file.Close();
            }

            return meetingInformation;
        }

        /// <summary>
        /// Applies the meeting information.
        /// </summary>
        /// <param name="meeting">The meeting.</param>
        /// <param name="paragraphs">The paragraphs.</param>
        private static void ApplyMeetingInfo(MeetingInformation meeting, IList<XWPFParagraph> paragraphs)
        {
            // Fields are taken by position within the header: index 0 is the title, 1 the start
            // time and 2 the description. Each is set only when the paragraph also has the
            // expected style, and later paragraphs are ignored.
            for (int index = 0; index < paragraphs.Count; index++)
            {
                XWPFParagraph paragraph = paragraphs[index];

                if (index == 0 && paragraph.StyleID == "CTitle") // Title
                {
                    meeting.Title = paragraph.Text;
                }
                else if (index == 1 && paragraph.StyleID == "CNormal") // Date
                {
                    // Day-first, year-first and month-name layouts, each with and without seconds
                    // and with one- or two-digit day and month. For example, a one-digit day,
                    // two-digit month and no seconds matches "d/MM/yyyy HH:mm".
                    string[] formats =
                    {
                        "dd/MM/yyyy HH:mm:ss",
                        "d/MM/yyyy HH:mm:ss",
                        "dd/M/yyyy HH:mm:ss",
                        "d/M/yyyy HH:mm:ss",
                        "dd/MM/yyyy HH:mm",
                        "d/MM/yyyy HH:mm",
                        "dd/M/yyyy HH:mm",
                        "d/M/yyyy HH:mm",
                        "yyyy/MM/dd HH:mm:ss",
                        "yyyy/MM/d HH:mm:ss",
                        "yyyy/M/dd HH:mm:ss",
                        "yyyy/M/d HH:mm:ss",
                        "yyyy/MM/dd HH:mm",
                        "yyyy/MM/d HH:mm",
                        "yyyy/M/dd HH:mm",
                        "yyyy/M/d HH:mm",
                        "dd MMMM yyyy HH:mm:ss",
                        "d MMMM yyyy HH:mm:ss",
                        "dd MMMM yyyy HH:mm",
                        "d MMMM yyyy HH:mm",
                        "dd MMM yyyy HH:mm:ss",
                        "d MMM yyyy HH:mm:ss",
                        "dd MMM yyyy HH:mm",
                        "d MMM yyyy HH:mm"
                    };

                    DateTime start;
                    // Parsing uses the current culture, so "/" stands for that culture's date
                    // separator and MMMM or MMM must match its month names.
                    if (DateTime.TryParseExact(paragraph.Text, formats,
                        CultureInfo.CurrentCulture, DateTimeStyles.None, out start))
                    {
                        meeting.StartTime = start;
                    }
                    else
                    {
                        // Text that matches no format does not fail the import; the start time
                        // falls back to the current local time.
                        meeting.StartTime = DateTime.Now;
                    }
                }
                else if (index == 2 && paragraph.StyleID == "CNormal") // Description
                {
                    meeting.Description = paragraph.Text;
                }
            }
        }

        /// <summary>
        /// Applies the meeting settings.
        /// </summary>
        /// <param name="meeting">The meeting.</param>
        /// <param name="paragraphs">The paragraphs.</param>
        private static void ApplyMeetingSettings(MeetingInformation meeting, IList<XWPFParagraph> paragraphs)
        {
            // Fresh settings objects are created on every call, so keys the document omits keep
            // their constructor defaults.
            meeting.MeetingSetting = new MeetingSetting();
            meeting.MicMode = new MicMode();

            foreach (XWPFParagraph paragraph in paragraphs)
            {
                // A line is used only when splitting on ':' gives exactly two non-empty parts, so
                // values that contain a colon are skipped. Neither part is trimmed before the key
                // is matched.
                string[] pair = paragraph.Text.Split(':');
                if (pair != null && pair.Length == 2 && (!string.IsNullOrEmpty(pair[0]) && !string.IsNullOrEmpty(pair[1])))
                {
                    SetProperty(meeting, pair[0], pair[1]);
                }
            }
        }

        /// <summary>
        /// Sets the property value.
        /// </summary>
        /// <param name="meeting">The meeting.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        private static void SetProperty(MeetingInformation meeting, string propertyName, string value)
        {
            // Keys must match a case label exactly, and unknown keys are ignored. A value that
            // fails its check leaves the current setting unchanged rather than raising an error.
            switch (propertyName)
            {
                case "MeetingAuthenticationMod":
                    int mode;
                    // The number must be a defined value of MeetingAuthenticationMode.
                    if (int.TryParse(value, out mode) && Enum.IsDefined(typeof(MeetingAuthenticationMode), mode) &&
                        meeting.MeetingSetting.MeetingAuthenticationMod != mode)
                    {
                        meeting.MeetingSetting.MeetingAuthenticationMod = mode;
                    }
                    break;

                case "MeetingAuthenticationType":
                    // The supplied value is not read; this key always sets the field to 0.
                    meeting.MeetingSetting.MeetingAuthenticationType = 0;
                    break;

                case "CoconAuthenticationMode":
                    int cocon;
                    if (int.TryParse(value, out cocon) && Enum.IsDefined(typeof(CoconAuthenticationMethod), cocon))
                    {
                        meeting.MeetingSetting.CoconAuthenticationMode = cocon;
                    }
                    break;

                case "LoginAuthenticationType":
                    int type;
                    // Accepted range is 0 to 7 inclusive; for example, "8" or "-1" is ignored.
                    if (int.TryParse(value, out type) && type >= 0 &&
                        type <= 7)
                    {
                        meeting.MeetingSetting.LoginAuthenticationType = type;
                    }
                    break;

                case "IsTitleEditable":
                    bool isTitleEditable;
                    if (bool.TryParse(value, out isTitleEditable))
                    {
                        meeting.MeetingSetting.IsTitleEditable = isTitleEditable;
                    }
                    break;

                case "AgendaItemEditOption":
                    int agendaItemEditOption;
                    // Accepted range is 0 to 2 inclusive.
                    if (int.TryParse(value, out agendaItemEditOption) && agendaItemEditOption <= 2 &&
                        agendaItemEditOption >= 0)
                    {
                        meeting.MeetingSetting.AgendaItemEditOption = agendaItemEditOption;
                    }
                    break;

                case "IsConferenceSettingsDefined":
                    bool isConferenceSettingsDefined;
                    if (bool.TryParse(value, out isConferenceSettingsDefined))
                    {
                        meeting.MeetingSetting.IsConferenceSettingsDefined = isConferenceSettingsDefined;
                    }
                    break;

                case "IsPrint":
                    bool isPrint;
                    if (bool.TryParse(value, out isPrint))
                    {
                        meeting.MeetingSetting.IsPrint = isPrint;
                    }
                    break;

                case "NameplateEnabled":
                    bool nameplateEnabled;
                    if (bool.TryParse(value, out nameplateEnabled))
                    {
                        meeting.MeetingSetting.NameplateEnabled = nameplateEnabled;
                    }
                    break;

                case "Mode":
                    // The mode is kept as text and must equal a defined enum member name;
                    // Enum.IsDefined with a string matches names case-sensitively.
                    if (Enum.IsDefined(typeof(SolnoRia.ClientFramework.Service.MicMode), value))
                    {
                        meeting.MicMode.Mode = value;
                    }
                    break;

                case "NumberOfSpeakers":
                    int numberOfSpeakers;
                    // Accepted range is 1 to 25 speakers inclusive.
                    if (int.TryParse(value, out numberOfSpeakers) && numberOfSpeakers <= 25 &&
                        numberOfSpeakers >= 1)
                    {
                        meeting.MicMode.NumberOfSpeakers = numberOfSpeakers;
                    }
                    break;

                case "ActivationType":
                    int activationType;
                    if (int.TryParse(value, out activationType) && Enum.IsDefined(typeof(ActivatedType), activationType))
                    {
                        meeting.MicMode.ActivationType = activationType;
                    }
                    break;

                case "AllowOverride":
                    bool allowOverride;
                    if (bool.TryParse(value, out allowOverride))
                    {
                        meeting.MicMode.AllowOverride = allowOverride;
                    }
                    break;

                case "AllowCancelRequest":
                    bool allowCancelRequest;
                    if (bool.TryParse(value, out allowCancelRequest))
                    {
                        meeting.MicMode.AllowCancelRequest = allowCancelRequest;
                    }
                    break;

                case "AllowSwitchOffMic":
                    bool allowSwitchOffMic;
                    if (bool.TryParse(value, out allowSwitchOffMic))
                    {
                        meeting.MicMode.AllowSwitchOffMic = allowSwitchOffMic;
                    }
                    break;

                case "LoginRequiredForMicrophoneActivation":
                    bool loginRequiredForMicrophoneActivation;
                    if (bool.TryParse(value, out loginRequiredForMicrophoneActivation))
                    {
                        // This document key sets IsParticipantMandatory, a property whose name
                        // differs from the key.
                        meeting.MeetingSetting.IsParticipantMandatory = loginRequiredForMicrophoneActivation;
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the delegates.
        /// </summary>
        /// <param name="meeting">The meeting.</param>
        /// <param name="paragraphs">The paragraphs.</param>
        private static void ApplyDelegates(MeetingInformation meeting, IList<XWPFParagraph> paragraphs)
        {
            foreach (XWPFParagraph paragraph in paragraphs)
            {
                // A line must split on single spaces into exactly two words, first name then name.
                // Lines with one or three words, or with a double space, are skipped. "- Last"
                // gives an empty FirstName and Name "Last".
                string[] names = paragraph.Text.Split(' ');
                if (names.Length == 2)
                {
                    meeting.DelegateCollection.Add(new DelegateInformation()
                    {
                        FirstName = names[0] == "-" ? string.Empty : names[0],
                        Name = names[1]
                    });
                }
            }
        }

        /// <summary>
        /// Applies the agenda items.
        /// </summary>
        /// <param name="meeting">The meeting.</param>
        /// <param name="paragraphs">The paragraphs.</param>
        private static void ApplyAgendaItems(MeetingInformation meeting, IList<WordAgendaParagraph> paragraphs)
        {
            // Roots are the headings whose StyleID is the first-level agenda style, numbered 1, 2,
            // 3 in document order.
            List<WordAgendaParagraph> firstLevelAgendaItems = paragraphs.Where(x => x.Title.StyleID ==
                $"{WordShared.STYLE_AGENDA}{1}").ToList();

            for(int i = 0; i < firstLevelAgendaItems.Count(); i++)
            {
                AgendaInformation agendaItem = CreateAgendaItem(firstLevelAgendaItems[i], i + 1,
                     string.Empty, AgendaLevel.Level1);
                meeting.AgendaCollection.Add(agendaItem);

                // Each root's subtree is built right after the root is added, so the children are
                // found by scanning forward from that root's position in the agenda list.
                AddNextLevelAgendaItems(paragraphs, firstLevelAgendaItems[i], agendaItem.SequenceString,
                    agendaItem.Children, AgendaLevel.Level2);
            }
        }

        /// <summary>
        /// Adds the next level agenda items.
        /// </summary>
        /// <param name="paragraphs">The paragraphs.</param>
        /// <param name="parentParagraph">The parent paragraph.</param>
        /// <param name="parentSequence">The parent sequence.</param>
        /// <param name="agendaItems">The agenda items.</param>
        /// <param name="nextLevel">The next level.</param>
        private static void AddNextLevelAgendaItems(IList<WordAgendaParagraph> paragraphs,
            WordAgendaParagraph parentParagraph, string parentSequence, List<AgendaInformation> agendaItems,
            AgendaLevel nextLevel)
        {
            // IndexOf finds the parent by reference, since WordAgendaParagraph does not override
            // Equals, so headings with identical text are still told apart.
            IList<WordAgendaParagraph> nextLevelAgendaItems = GetNextLevelAgendaItems(paragraphs,
                nextLevel, paragraphs.IndexOf(parentParagraph));

            for (int i = 0; i < nextLevelAgendaItems.Count; i++)
            {
                AgendaInformation agendaItem = CreateAgendaItem(nextLevelAgendaItems[i], i + 1,
                    parentSequence, nextLevel);

                // The level after Level9 becomes AgendaLevel.LevelNone. The recursion therefore asks
                // for None-level children, and descent stops there unless a style maps to None.
                AddNextLevelAgendaItems(paragraphs, nextLevelAgendaItems[i], agendaItem.SequenceString,
                    agendaItem.Children, nextLevel == AgendaLevel.Level9 ? AgendaLevel.LevelNone : nextLevel + 1);

                // The child is appended only after its own subtree is built, which still keeps
                // siblings in document order.
                agendaItems.Add(agendaItem);
            }
        }

        /// <summary>
        /// Gets the next level agenda items.
        /// </summary>
        /// <param name="paragraphs">The paragraphs.</param>
        /// <param name="nextLevel">The next level.</param>
        /// <param name="startIndex">The start index.</param>
        /// <returns></returns>
        private static IList<WordAgendaParagraph> GetNextLevelAgendaItems(IList<WordAgendaParagraph> paragraphs,
            AgendaLevel nextLevel, int startIndex)
        {
            IList<WordAgendaParagraph> temp = new List<WordAgendaParagraph>();
            // Scanning starts just after the parent and collects every heading at the requested
            // level. Deeper headings are passed over because they belong to a collected child.
            for (int i = startIndex + 1; i < paragraphs.Count; i++)
            {
                AgendaLevel level = TranslateStyleToAgendaLevel(paragraphs[i].Title.Style);
                if (level == nextLevel)
                {
                    temp.Add(paragraphs[i]);
                }
                else if (level < nextLevel)
                {
                    // A heading with a lower level value ends the parent's scope. For example,
                    // with a Level1 parent followed by levels 2, 3, 2, 1, 2, the scan collects the
                    // two Level2 items and stops at the second Level1.
                    break;
                }
            }
            return temp;
        }

        /// <summary>
        /// Creates the agenda item.
        /// </summary>
        /// <param name="paragraph">The paragraph.</param>
        /// <param name="sequence">The sequence.</param>
        /// <param name="parentSequence">The parent sequence.</param>
        /// <param name="level">The level.</param>
        /// <returns></returns>
        private static AgendaInformation CreateAgendaItem(WordAgendaParagraph paragraph, int sequence,
            string parentSequence, AgendaLevel level)
        {
            string title = paragraph.Title.Text;
            string description = paragraph.Description != null ? paragraph.Description.Text : string.Empty;
            // Only the forms ": voting", ":voting" and ": Voting" mark a voting item. Voting is
            // tested before lecture, so a title carrying both markers becomes a voting item.
            if (title.Contains(": voting") || title.Contains(":voting") || title.Contains(": Voting"))
            {
                // The title is the text before the first colon, left untrimmed, and titleText[1]
                // is the text between the first and second colon.
                string[] titleText = title.Split(':');
                VotingAgendaInformation votingAgendaItem = new VotingAgendaInformation()
                {
                    Title = titleText[0],
                    Description = description,
                    Sequence = sequence,
                    SequenceString = CreateSequenceString(parentSequence, sequence),
                    Level = level
                };

                // The template is the content of the first parenthesised group after the colon.
                // For example, "Budget: voting (Simple)" gives title "Budget" and template
                // "Simple"; without parentheses VotingTemplate is not set.
                Regex rx = new Regex(@"\(([^)]*)\)");
                Match match = rx.Match(titleText[1]);
                if (match.Success)
                {
                    votingAgendaItem.VotingTemplate = match.Groups[1].Value.Trim();
                }

                return votingAgendaItem;
            }
            else if (title.Contains(": lecture") || title.Contains(":lecture") || title.Contains(": Lecture"))
            {
                string[] titleText = title.Split(':');
                return new LectureAgendaInformation()
                {
                    Title = titleText[0],
                    Description = description,
                    Sequence = sequence,
                    SequenceString = CreateSequenceString(parentSequence, sequence),
                    Level = level
                };
            }
            else
            {
                return new AgendaInformation()
                {
                    Title = title,
                    Description = description,
                    Sequence = sequence,
                    SequenceString = CreateSequenceString(parentSequence, sequence),
                    Level = level
                };
            }
        }

        /// <summary>
        /// Creates the sequence string.
        /// </summary>
        /// <param name="parentSequence">The parent sequence.</param>
        /// <param name="sequence">The sequence.</param>
        /// <returns></returns>
        private static string CreateSequenceString(string parentSequence, int sequence)
        {
            // Root items have an empty parent sequence and get just their number. Children append
            // ".n", so the second child of item "2" is "2.2" and that child's first child is
            // "2.2.1".
            if (string.IsNullOrEmpty(parentSequence))
            {
                return sequence.ToString();
            }
            else
            {
                return $"{parentSequence}.{sequence}";
            }
        }

        /// <summary>
        /// Translates the style to agenda level.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <returns></returns>
        private static AgendaLevel TranslateStyleToAgendaLevel(string style)
        {
            // The heading style must be "CHeading" followed by an integer, such as "CHeading3",
            // which gives (AgendaLevel)3. int.Parse throws when anything else remains, and a null
            // style throws on Replace.
            return (AgendaLevel)int.Parse(style.Replace("CHeading", string.Empty));
        }
    }
}
