/*
 * Saves meetings with ReadableXMLMeetingWorkerPlugin to temporary files and reads the XML back to
 * check element names and values. It also checks how VoteSettingsFactory maps a login mode and a
 * vote join option to a result. The culture test saves one meeting under three cultures and
 * requires the same date and time text each time.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ReadableXMLMeetingPlugin;
using SolnoRia;
using SolnoRia.ClientFramework.Service;
using Xunit;

public class ReadableXmlMeetingTests
{
    [Fact]
    public void The_meeting_and_its_agenda_tree_are_written_as_readable_xml()
    {
        // A voting item nested under a plain item, to check both Type values and that the XML
        // nesting follows Children.
        var vote = new VotingAgendaItem { SequenceString = "1.1", Title = "Budget vote", VotingTemplateTitle = "Yes/No", Children = new ObservableCollection<AgendaItem>() };
        var item = new AgendaItem { SequenceString = "1", Title = "Budget", Children = new ObservableCollection<AgendaItem> { vote } };
        var meeting = new Meeting { Title = "Council", Description = "May", Agenda = new Agenda { AgendaItems = new ObservableCollection<AgendaItem> { item } } };
        var file = Path.GetTempFileName();

        // Overwrites the empty file that GetTempFileName created.
        new ReadableXMLMeetingWorkerPlugin().SaveMeeting(meeting, file);

        var root = XElement.Load(file);
        Assert.Equal("MeetingInformation", root.Name.LocalName);
        Assert.Equal("Council", (string)root.Element("MeetingTitle"));
        var first = root.Element("Agenda").Element("AgendaItem");
        // A plain AgendaItem is written with the Type Discussion.
        Assert.Equal(new[] { "Budget", "Discussion" }, new[] { (string)first.Element("Title"), (string)first.Element("Type") });
        var child = first.Element("AgendaItem");
        // SequenceString is written as Number, and VotingTemplateTitle is written as
        // VotingTemplate.
        Assert.Equal(new[] { "1.1", "Voting", "Yes/No" }, new[] { (string)child.Element("Number"), (string)child.Element("Type"), (string)child.Element("VotingTemplate") });
        File.Delete(file);
    }

    [Fact]
    public void A_voting_item_keeps_only_the_badge_option_its_login_mode_allows()
    {
        // The login method as the tools store it: 0 fixed seat with authentication, 2 free seat.
        Assert.Equal((int)VoteJoinOption.WithBadgeAndAllocatedSeat, VoteSettingsFactory.CreateVoteSettings((MeetingAuthenticationMode)0, (int)VoteJoinOption.WithBadgeAndAllocatedSeat));
        // Under FreeSeat, an AllocatedSeat option comes back as All, while the other two cases
        // return the option passed in.
        Assert.Equal((int)VoteJoinOption.All, VoteSettingsFactory.CreateVoteSettings(MeetingAuthenticationMode.FreeSeat, (int)VoteJoinOption.AllocatedSeat));
        Assert.Equal((int)VoteJoinOption.WithBadge, VoteSettingsFactory.CreateVoteSettings((MeetingAuthenticationMode)2, (int)VoteJoinOption.WithBadge));
    }

    [Fact]
    public void A_meetings_start_is_written_the_same_on_month_first_day_first_and_other_cultures()
    {
        // The loader on a machine of another culture must read the same date and time: the file may not depend on the saving culture.
        var meeting = new Meeting { Title = "Council", Start = new DateTime(2015, 4, 5, 16, 30, 0), Agenda = new Agenda() };
        var file = Path.GetTempFileName();
        var culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            // Month-first, day-first and year-first cultures, with the same file overwritten each
            // time; ToList runs the lazy Select inside the try, before finally restores the
            // culture.
            var written = new[] { "en-US", "en-GB", "ko-KR" }.Select(name =>
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                new ReadableXMLMeetingWorkerPlugin().SaveMeeting(meeting, file);
                var root = XElement.Load(file);
                return (string)root.Element("MeetingDate") + " " + (string)root.Element("MeetingStartTime");
            }).ToList();

            // Expected in year-month-day order with a 24-hour time, whichever culture saved the
            // file.
            Assert.Equal(new[] { "2015-04-05 16:30", "2015-04-05 16:30", "2015-04-05 16:30" }, written);
        }
        finally
        {
            // Restores the thread's culture so that later tests on the same thread are unaffected.
            Thread.CurrentThread.CurrentCulture = culture;
            File.Delete(file);
        }
    }
}
