/*
 * Builds a Word document from a meeting and saves it under the given file name, using the styles
 * from "Template.docx" as a style source. Save writes paragraphs in a fixed order: title and start
 * time, optional description, the "Meeting Setting" block, the agenda tree, and finally the
 * delegate list. The agenda is written by CreateAgendaItemParagraph, which recurses into children
 * one heading level deeper. TranslateAgendaLevelToStyle turns each level into a style name such as
 * "CHeading" followed by the level's integer value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.ClientFramework.Service;
using NPOI.XSSF.UserModel;
using WordMeetingPlugin.Extensions;
using System.IO;
using NPOI.XWPF.UserModel;

namespace WordMeetingPlugin
{
    public static class WordExporter
    {

        public static void Save(Meeting meeting, string fileName)
        {
            // The relative path is resolved against the process's current working directory, so
            // the template must be there when Save runs.
            using (FileStream fStream = new FileStream("Template.docx", FileMode.Open, FileAccess.Read))
            {
                XWPFDocument template = new XWPFDocument(fStream);
                XWPFDocument document = new XWPFDocument();
                // Only the template's styles are copied, not its body, so that the style IDs
                // "CTitle", "CNormal" and "CHeading…" used below resolve in the new document.
                document.GetStyles().SetStyles(template.GetCTStyle());

                document.CreateParagraph().ApplyStyle("CTitle").CreateRun().ApplyText(meeting.Title);
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText(meeting.GetStartTime());
                if (!string.IsNullOrWhiteSpace(meeting.Description))
                {
                    document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText(meeting.Description);
                }
                document.CreateParagraph().ApplyStyle("CTitle").CreateRun().ApplyText("Meeting Setting");
                // Each setting is written as "Name:value"; for a bool that is true, the line reads
                // like "IsConferenceSettingsDefined:True".
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.MeetingAuthenticationMod)}:{meeting.MeetingAuthenticationMod}");
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.MeetingAuthenticationType)}:{meeting.MeetingAuthenticationType}");
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.CoconAuthenticationMode)}:{meeting.CoconAuthenticationMode}");
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.LoginAuthenticationType)}:{meeting.LoginAuthenticationType}");
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.IsTitleEditable)}:{meeting.IsTitleEditable}");
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.AgendaItemEditOption)}:{meeting.AgendaItemEditOption}");
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.IsConferenceSettingsDefined)}:{meeting.IsConferenceSettingsDefined}");
                // The six microphone lines are only written when this flag is true; otherwise
                // ConferenceSettings is not read at all.
                if (meeting.IsConferenceSettingsDefined)
                {
                    document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText("Mode:"+meeting.ConferenceSettings.Mode);
                    // nameof on a member chain yields only the last identifier, so the label is
                    // "NumberOfSpeakers", not the full path.
                    document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.ConferenceSettings.NumberOfSpeakers)}:{meeting.ConferenceSettings.NumberOfSpeakers}");
                    document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.ConferenceSettings.ActivationType)}:{meeting.ConferenceSettings.ActivationType}");
                    document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.ConferenceSettings.AllowOverride)}:{meeting.ConferenceSettings.AllowOverride}");
                    document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.ConferenceSettings.AllowCancelRequest)}:{meeting.ConferenceSettings.AllowCancelRequest}");
                    document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.ConferenceSettings.AllowSwitchOffMic)}:{meeting.ConferenceSettings.AllowSwitchOffMic}");

                }
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.IsPrint)}:{meeting.IsPrint}");
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"{nameof(meeting.NameplateEnabled)}:{meeting.NameplateEnabled}");
                // The label written here differs from the property it shows,
                // IsParticipantMandatory.
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText($"LoginRequiredForMicrophoneActivation:{meeting.IsParticipantMandatory}");


                // A missing Agenda or a null item list skips the agenda section without writing a
                // heading.
                if (meeting.Agenda?.AgendaItems != null)
                {
                    foreach (var item in meeting.Agenda.AgendaItems)
                    {
                        // Top-level items start at Level1; deeper levels are assigned during
                        // recursion.
                        CreateAgendaItemParagraph(document, item, AgendaLevel.Level1);
                    }
                }
               
                // The "Delegate List" heading appears only when at least one meeting user exists.
                if (meeting.MeetingUsers != null && meeting.MeetingUsers.Any())
                {
                    document.CreateParagraph().ApplyStyle("CTitle").CreateRun().ApplyText("Delegate List");
                    // Seated users are listed first in seat-number order, then unseated users
                    // ordered by name, so every user appears exactly once.
                    foreach (var user in meeting.MeetingUsers.Where(x => x.Seat != null).OrderBy(x=>x.Seat.Number))
                    {
                        var temp = document.CreateParagraph().ApplyStyle("CNormal");
                        // An empty first name is shown as a bold "-" so the line still starts with
                        // a bold part before the name.
                        if (string.IsNullOrEmpty(user.User.FirstName))
                        {
                            temp.CreateRun().ApplyText("-").ApplyBold();
                        }
                        else
                        {
                            temp.CreateRun().ApplyText(user.User.FirstName ?? "").ApplyBold();
                        }
                        temp.CreateRun().ApplyText(" " + user.User.Name);
                    }
                    foreach (var user in meeting.MeetingUsers.Where(x => x.Seat == null).OrderBy(x => x.User.Name))
                    {
                        var temp = document.CreateParagraph().ApplyStyle("CNormal");
                        if (string.IsNullOrEmpty(user.User.FirstName))
                        {
                            temp.CreateRun().ApplyText("-").ApplyBold();
                        }
                        else
                        {
                            temp.CreateRun().ApplyText(user.User.FirstName ?? "").ApplyBold();
                        }
                        temp.CreateRun().ApplyText(" " + user.User.Name);
                    }
                }
                // FileMode.Create replaces any existing file with the same name.
                using (FileStream stream = new FileStream(fileName,FileMode.Create))
                {
                    document.Write(stream);
                    stream.Close();
                }
                document.Close();
                template.Close();
                fStream.Close();
            }
        }

        /// <summary>
        /// Creates the agenda item paragraph.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="item">The item.</param>
        /// <param name="level">The level.</param>
        private static void CreateAgendaItemParagraph(XWPFDocument document, AgendaItem item, AgendaLevel level)
        {
            // The paragraph style comes from the level, so nesting depth decides which heading
            // style the title gets.
            document.CreateParagraph().ApplyStyle(TranslateAgendaLevelToStyle(level)).CreateRun().ApplyText(item.GetTitle());
            if (!string.IsNullOrWhiteSpace(item.Description))
            {
                document.CreateParagraph().ApplyStyle("CNormal").CreateRun().ApplyText(item.Description);
            }
            if (item.Children != null)
            {
                foreach (var child in item.Children)
                {
                    // Each child goes one level deeper by adding 1 to the enum value; once Level9
                    // is reached the level stops growing, so any deeper descendants also use
                    // Level9's style.
                    CreateAgendaItemParagraph(document, child, (level == AgendaLevel.Level9) ? level : level + 1);
                }
            }
        }

        private static string TranslateAgendaLevelToStyle(AgendaLevel level)
        {
            // The range test relies on the enum's numeric order between Level1 and Level9.
            if (level >= AgendaLevel.Level1 && level <= AgendaLevel.Level9)
            {
                return $"CHeading{(int)level}"; 
            }
            if (level == AgendaLevel.LevelNone)
            {
                // LevelNone is rendered with Level9's style; the recursive call ends at once
                // because Level9 passes the range test.
                return TranslateAgendaLevelToStyle(AgendaLevel.Level9);

            }
            // Any other value outside the range falls back to Level1's style.
            return TranslateAgendaLevelToStyle(AgendaLevel.Level1);
        }
    }
}
