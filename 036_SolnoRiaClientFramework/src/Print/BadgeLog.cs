using System;
using System.Linq;
using System.Threading.Tasks;
using SolnoRia.ClientFramework.Print.Models;

namespace SolnoRia.ClientFramework.Print
{
    /// <summary>
    /// Builds the badge log of the opened meeting as a PDF: when which delegate did what with a badge.
    /// </summary>
    public class BadgeLog : IPrint
    {
        private readonly ClientViewModel _ViewModel;
        private readonly PDFGenerator _PdfGenerator;
        private readonly PdfLayoutConfig _PdfLayoutConfig;

        public BadgeLog(ClientViewModel viewModel, string cultureInfo)
        {
            _ViewModel = viewModel;
            _PdfLayoutConfig = new PdfLayoutConfig(viewModel.MeetingData.OpenedMeeting.Title, cultureInfo);
            _PdfGenerator = new PDFGenerator(_PdfLayoutConfig);
        }

        public async Task<bool> CreatePdf(string filePath)
        {
            var logs = _ViewModel.Badge.GetBadgeLog();
            return await Task.Run(() =>
            {
                _PdfGenerator.DrawARow(new RowModel(_PdfGenerator.AvailableWidth, _PdfLayoutConfig.LeftMargin + 10,
                    new[] { new CellModel(LocalTextHelper.GetLocText("BadgeLog"), false, false, 12) }));
                var header = new RowModel(_PdfGenerator.AvailableWidth - 10, _PdfLayoutConfig.LeftMargin + 20, new[]
                {
                    new CellModel(LocalTextHelper.GetLocText("Time"), true, false, 10),
                    new CellModel(LocalTextHelper.GetLocText("NameShort"), true, false, 10),
                    new CellModel(LocalTextHelper.GetLocText("FirstName"), true, false, 10),
                    new CellModel(LocalTextHelper.GetLocText("Action"), true, false, 10)
                });
                var rows = (logs ?? Enumerable.Empty<DataAccess.UserBadgeBehavior>().ToList()).Select(log => new RowModel(_PdfGenerator.AvailableWidth - 10, _PdfLayoutConfig.LeftMargin + 20, new[]
                {
                    new CellModel(log.TimeStamp.ToString(), false, false, 10),
                    new CellModel(log.User?.Name ?? string.Empty, false, false, 10),
                    new CellModel(log.User?.FirstName ?? string.Empty, false, false, 10),
                    new CellModel(log.Action, false, false, 10)
                })).ToList();
                _PdfGenerator.DrawTable(new TableModel(header, rows));
                _PdfGenerator.DrawFooter();
                _PdfGenerator.SaveDocument(filePath);
                return true;
            });
        }

        public void Dispose()
        {
            _PdfGenerator?.Dispose();
        }
    }
}
