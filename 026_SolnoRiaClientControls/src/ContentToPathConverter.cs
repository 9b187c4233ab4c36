using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SolnoRia.ClientControls
{
	/// <summary>
	/// Converter for converting the Content of the button
	/// </summary>
	public class ContentToPathConverter : IValueConverter
	{
        /// <summary>
        /// One shared instance, exposed through Value, so XAML can reference it with x:Static.
        /// </summary>
        private static readonly ContentToPathConverter value = new ContentToPathConverter();

        public static ContentToPathConverter Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// This method will use to perform any conversion.
        /// </summary>
        /// <param name="value">value is a value which has been passed.</param>
        /// <param name="targetType">Type will be same as registered in property.</param>
        /// <param name="parameter">This is optional, which can be used for making any decision if required.</param>
        /// <param name="culture">this method will be used for culture information if any.</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            // Fetching the Content presenter
            ContentPresenter presenter = (ContentPresenter)value;

            //Getting the height of the Content presenter
            double height = presenter.ActualHeight > 10 ? 1.4 * presenter.ActualHeight : 10;
            //Getting the width of the Content presenter
            double width = presenter.ActualWidth > 10 ? 1.25 * presenter.ActualWidth : 10;

            //Geometry for the Path will be defined here with the Bezier Curves
            PathSegmentCollection Collection = new PathSegmentCollection(4);
			// Goes down the left edge to 70 percent of the height, starting from the figure's
			// start point at (1, 0).
			Collection.Add(new LineSegment(new Point(1, 0.7 * height), true));
			// Rounds the bottom left corner, ending 0.3 of the height in from the left.
			Collection.Add(new BezierSegment(new Point(1, 0.9 * height), new Point(0.1 * height, height), new Point(0.3 * height, height), true));
			Collection.Add(new LineSegment(new Point(width, height), true));
			// Curves back up to the top, ending 1.3 times the height beyond width; with width 100
			// and height 56 it ends at about (172.8, 0).
			Collection.Add(new BezierSegment(new Point(width + 0.6 * height, height), new Point(width + (height), 0), new Point(width + (height * 1.3), 0), true));
			// The figure is left open, so the top edge is not drawn.
			PathFigure figure = new PathFigure(new System.Windows.Point(1, 0), Collection, false);
			return new PathGeometry() { Figures = { figure } };
		}
		/// <summary>
		/// This method will be used to convert from DestinationType to
		/// source type, if binding is TwoWay. Here, it is not used.
		/// </summary>
		/// <param name="value">Value of the Destination type</param>
		/// <param name="targetType">Type, will be same as registered in Property</param>
		/// <param name="parameter">Optional could be used if needed</param>
		/// <param name="culture">return the culture information if any</param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
