/*
 * Round-trips a meeting through WordExporter.Save and WordImporter.Parse, and checks that the
 * title, description, start time and nested agenda tree come back. It also exports a statistic
 * report with WordStatisticWorkPlugin and reads the result with NPOI. Finally it calls the private
 * ExportAgendaItem by reflection to check that the agenda table holds only the chosen columns.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NPOI.XWPF.UserModel;
using SolnoRia.ClientFramework.Model.Statistic;
using SolnoRia.ClientFramework.Service;
using WordMeetingPlugin.Statistic;
using WordMeetingPlugin;
using Xunit;

public class WordMeetingTests
{
    [Fact]
    public void A_meeting_written_as_docx_is_read_back_with_its_agenda_tree()
    {
        // Relative paths now resolve against the folder holding the test binaries, whatever
        // directory the runner started in.
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        var vote = new VotingAgendaItem { Title = "Budget vote", VotingTemplateTitle = "Yes/No", Children = new ObservableCollection<AgendaItem>() };
        var item = new AgendaItem { Title = "Budget", Description = "Draft 2", Children = new ObservableCollection<AgendaItem> { vote } };
        var meeting = new Meeting { Title = "Council", Description = "May", Start = new DateTime(2024, 5, 2, 14, 0, 0), Agenda = new Agenda { AgendaItems = new ObservableCollection<AgendaItem> { item } } };
        // GetTempFileName creates an empty file, which Save then writes into.
        var file = Path.GetTempFileName();

        WordExporter.Save(meeting, file);
        var read = WordImporter.Parse(file);

        Assert.Equal(new[] { "Council", "May" }, new[] { read.Title, read.Description });
        Assert.Equal(new DateTime(2024, 5, 2, 14, 0, 0), read.StartTime);
        var first = Assert.Single(read.AgendaCollection);
        Assert.Equal(new[] { "Budget", "Draft 2" }, new[] { first.Title, first.Description });
        var child = Assert.IsType<VotingAgendaInformation>(Assert.Single(first.Children));
        // The nested vote must come back as VotingAgendaInformation numbered "1.1", the first
        // child of the first top-level item.
        Assert.Equal(new[] { "Budget vote", "Yes/No", "1.1" }, new[] { child.Title, child.VotingTemplate, child.SequenceString });
        File.Delete(file);
    }

    [Fact]
    public void The_statistic_report_holds_the_chosen_meeting_fields()
    {
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        var meeting = new Meeting { Title = "Council", Description = "May", Start = new DateTime(2024, 5, 2, 14, 0, 0), End = new DateTime(2024, 5, 2, 15, 30, 0) };
        // Description has IsExport false, so only title and duration are chosen; duration runs
        // from 14:00 to 15:30, which the table shows as 01:30:00.
        var settings = new StatisticExportSettings
        {
            MeetingExports = new[] { MeetingStatisticExp.MeetingTitleExport, MeetingStatisticExp.MeetingDurationExport, MeetingStatisticExp.MeetingDescriptionExport }
                .Select(type => new MeetingStatisticExportInformation(type) { IsExport = type != MeetingStatisticExp.MeetingDescriptionExport }).ToList(),
            GroupExports = new GroupStatisticExportInformation[0],
            DelegateExports = new ExportedDelegateStatistic[0],
            AgendaExports = new AgendaStatisticExportInformation[0],
        };
        var file = Path.GetTempFileName();

        // Wait blocks until the export task has finished, so the file is complete before it is
        // opened.
        new WordStatisticWorkPlugin().ExportStatistic(null, meeting, file, settings).Wait();

        using (var stream = File.OpenRead(file))
        {
            var document = new XWPFDocument(stream);
            // The title is expected in the paragraph styled "CTitle", and the single table row
            // holds the duration.
            Assert.Equal("Council", document.Paragraphs.First(p => p.StyleID == "CTitle").Text);
            var row = Assert.Single(document.Tables.Single().Rows);
            Assert.Equal("01:30:00", row.GetCell(1).GetText());
        }
        File.Delete(file);
    }

    [Fact]
    public void The_agenda_table_leaves_out_the_settings_not_chosen()
    {
        var item = new AgendaItem { Title = "Budget", Description = "Draft 2", NrMicActivation = 7 };
        var settings = new StatisticExportSettings
        {
            AgendaExports = new[] { new AgendaStatisticExportInformation(AgendaStatisticExp.AgendaItemDescriptionExport, true), new AgendaStatisticExportInformation(AgendaStatisticExp.NumberOfActivationExport, false) },
        };
        var document = new XWPFDocument();

        // GetMethod needs NonPublic and Static to find the private static method; its arguments go
        // in this order: document, null, meeting, agenda item, settings.
        typeof(WordStatisticExporter).GetMethod("ExportAgendaItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
            .Invoke(null, new object[] { document, null, new Meeting(), item, settings });

        var stream = new MemoryStream();
        // Writing and re-reading the document checks the table as saved, not only as built in
        // memory.
        document.Write(stream);
        var row = Assert.Single(new XWPFDocument(new MemoryStream(stream.ToArray())).Tables.Single().Rows);
        Assert.Equal("Draft 2", row.GetCell(1).GetText());
    }
}
