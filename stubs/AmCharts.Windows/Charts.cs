// Stand-in for amCharts for WPF: a column chart that draws the values of its graphs as flat bars (columns, or rows
// when its orientation is vertical) against its value axis; the pie chart is an empty element. The 3D angle and
// depth, zooming, scrolling and selection of the real charts are kept as settings and not drawn.
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AmCharts.Windows.Column;
using AmCharts.Windows.Core;

namespace AmCharts.Windows.Primitives
{
    public class DataPoint
    {
        public string SeriesID { get; set; }
        public double Value { get; set; }
        public Brush Brush { get; set; }
    }
}

namespace AmCharts.Windows.Core
{
    public class ValueAxis
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; } = 1;
    }

    public class ValueGrid
    {
        public int CountHint { get; set; }
    }
}

namespace AmCharts.Windows.Column
{
    public class ColumnDataPoint : Primitives.DataPoint
    {
    }

    public class ColumnChartGraph
    {
        public ObservableCollection<ColumnDataPoint> DataItems { get; } = new ObservableCollection<ColumnDataPoint>();
    }
}

namespace AmCharts.Windows
{
    /// <summary>
    /// An empty element that draws nothing, where the amCharts pie chart draws its slices.
    /// </summary>
    public class PieChart : FrameworkElement
    {
    }

    public class ColumnChart : FrameworkElement
    {
        public ObservableCollection<ColumnChartGraph> Graphs { get; } = new ObservableCollection<ColumnChartGraph>();
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public ValueAxis LeftValueAxis { get; set; } = new ValueAxis();
        public ValueGrid LeftValueAxisGrid { get; set; } = new ValueGrid();
        public bool IsZoomable { get; set; }
        public bool IsScrollerEnabled { get; set; }
        public bool IsSelectionTogglingEnabled { get; set; }
        public double Angle { get; set; }
        public double Depth { get; set; }

        public ColumnChart()
        {
            Graphs.CollectionChanged += (s, e) => InvalidateVisual();
        }

        protected override void OnRender(DrawingContext context)
        {
            var points = Graphs.SelectMany(g => g.DataItems).ToList();
            if (points.Count == 0 || ActualWidth <= 0 || ActualHeight <= 0) return;
            double range = LeftValueAxis.Maximum - LeftValueAxis.Minimum;
            if (range <= 0) range = 1;
            bool rows = Orientation == Orientation.Vertical;
            double slot = (rows ? ActualHeight : ActualWidth) / points.Count;
            for (int i = 0; i < points.Count; i++)
            {
                double length = (points[i].Value - LeftValueAxis.Minimum) / range * (rows ? ActualWidth : ActualHeight);
                var bar = rows ? new Rect(0, i * slot + slot * 0.1, length, slot * 0.8)
                               : new Rect(i * slot + slot * 0.1, ActualHeight - length, slot * 0.8, length);
                context.DrawRectangle(points[i].Brush ?? Brushes.SteelBlue, null, bar);
                var label = new FormattedText(points[i].SeriesID ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    new Typeface("Segoe UI"), 10, Brushes.Black, 1.0);
                context.DrawText(label, rows ? new Point(2, i * slot) : new Point(i * slot, ActualHeight - length - label.Height));
            }
        }
    }
}
