/*
 * Builds a PDF list of the delegates present at the opened meeting. The constructor derives a
 * layout from the meeting title and the culture and creates one generator. CreatePdf draws a
 * heading and a five-column table of seated users, adds the page footers and saves to the given
 * path. Dispose releases the generator.
 */
using System;
using System.Threading.Tasks;
using SolnoRia.ClientFramework.Print.Models;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.Print
{
    using SolnoRia.ClientFramework.Service;
    public class PresentDelegateResolver : IPrint, IDisposable
    {
        private readonly ClientViewModel _ViewModel;
        private readonly PDFGenerator _PdfGenerator;
        private readonly PdfLayoutConfig _PdfLayoutConfig;
        /// <summary>
        /// The opened meeting's title is read here, so that meeting must be set before
        /// construction.
        /// </summary>
        public PresentDelegateResolver(ClientViewModel viewModel, string cultureInfo)
        {
            this._ViewModel = viewModel;
            _PdfLayoutConfig = new PdfLayoutConfig(this._ViewModel.MeetingData.OpenedMeeting.Title, cultureInfo);
            _PdfGenerator = new PDFGenerator(_PdfLayoutConfig);
        }
        /// <summary>
        /// Create pdf for presenter
        /// </summary>
        public async Task<bool> CreatePdf(string filePath)
        {
            // Layout and saving run on a thread-pool thread; the task returns true once the file
            // is saved, and any exception surfaces when the task is awaited.
            return await Task.Run(() =>
            {
                //page title section
                _PdfGenerator.DrawARow(CreateRow(LocalTextHelper.GetLocText("PresentDelegateList"), false, false, 12));
                // Header and body rows get the same width and left offset, so their cells line up;
                // the header cells are bold.
                var header = new RowModel(
                    availableWidth: (_PdfGenerator.AvailableWidth) - 10,
                    leftMargin: (_PdfLayoutConfig.LeftMargin + 20),
                    cells: new CellModel[]
                    {
                        new CellModel(LocalTextHelper.GetLocText("SeatNumber"), true, false, 10),
                        new CellModel(LocalTextHelper.GetLocText("NameShort"), true, false, 10),
                        new CellModel(LocalTextHelper.GetLocText("FirstName"), true, false, 10),
                        new CellModel(LocalTextHelper.GetLocText("Group"), true, false, 10),
                        new CellModel(LocalTextHelper.GetLocText("VotingRight"), true, false, 10)
                    }
                );
                Meeting m = this._ViewModel.MeetingData.OpenedMeeting;
                var rows = new System.Collections.Generic.List<RowModel>();
                // Without an opened meeting, the table has only its header.
                if (m != null)
                {
                    foreach (var mu in m.MeetingUsers)
                    {
                        // Meeting users that lack either a user or a seat are left out.
                        if (mu.User != null && mu.Seat != null)
                        {
                            // Only the first group is shown, and the cell is blank when there are
                            // no groups. The voting cell is blank when HaveVotingRight has no
                            // value and otherwise shows the localized true or false text.
                            rows.Add(new RowModel(
                                availableWidth: (_PdfGenerator.AvailableWidth) - 10,
                                leftMargin: (_PdfLayoutConfig.LeftMargin + 20),
                                cells: new CellModel[]
                                {
                                        new CellModel(mu.Seat.Number.ToString(), false, false, 10),
                                        new CellModel(mu.User.Name, false, false, 10),
                                        new CellModel(mu.User.FirstName, false, false, 10),
                                        new CellModel((mu.User.Groups.Count > 0) ? mu.User.Groups[0].Name : string.Empty, false, false, 10),
                                        new CellModel(mu.User.HaveVotingRight.HasValue ?mu.User.HaveVotingRight.Value ? LocalTextHelper.GetLocText("VotingRight_True") : LocalTextHelper.GetLocText("VotingRight_False") : string.Empty, false, false, 10)


                                }
                            ));
                        }
                    }
                }

                // The table is drawn before DrawFooter, which needs the final page count and
                // closes the drawing graphics.
                _PdfGenerator.DrawTable(new TableModel(header, rows));
                _PdfGenerator.DrawFooter();
                _PdfGenerator.SaveDocument(filePath);
                return true;
            });
        }
        /// <summary>
        /// Builds a one-cell row over the full available width, with leftMargin 10 points past the
        /// layout's LeftMargin.
        /// </summary>
        private RowModel CreateRow(string content, bool isBold, bool isUnderline, int size)
        {
            return new RowModel(
                availableWidth: _PdfGenerator.AvailableWidth,
                leftMargin: (_PdfLayoutConfig.LeftMargin + 10),
                cells: new CellModel[] { new CellModel(content, isBold, isUnderline, size) }
            );
        }
        public void Dispose()
        {
            _PdfGenerator?.Dispose();
        }
    }
}
