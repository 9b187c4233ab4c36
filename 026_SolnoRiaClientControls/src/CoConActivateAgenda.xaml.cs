/*
 * Code-behind for a user control that displays the active agenda. It only exposes bindable
 * properties: a client view model, a font size, and two flags for showing the agenda type and
 * timer. The XAML consumes these properties. ActivateAgendaVisibility turns a bound value into
 * Visible or Collapsed depending only on whether that value is null.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Model;
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for CoConActivateAgenda.xaml
    /// </summary>
    public partial class CoConActivateAgenda : UserControl
    {
        /// <summary>
        /// Defaults to null until a view model is bound or assigned, and it has no change callback.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(CoConActivateAgenda), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to 0 and has no change callback.
        /// </summary>
        public static readonly DependencyProperty ActiveFontSizeProperty =
    DependencyProperty.Register("ActiveFontSize", typeof(int), typeof(CoConActivateAgenda), new PropertyMetadata(0));

        /// <summary>
        /// This flag and IsShowAgendaTimer both default to false, so neither is switched on unless
        /// a consumer sets it.
        /// </summary>
        public static readonly DependencyProperty IsShowAgendaTypeProperty =
    DependencyProperty.Register("IsShowAgendaType", typeof(bool), typeof(CoConActivateAgenda), new PropertyMetadata(false));


        public static readonly DependencyProperty IsShowAgendaTimerProperty =
    DependencyProperty.Register("IsShowAgendaTimer", typeof(bool), typeof(CoConActivateAgenda), new PropertyMetadata(false));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public int ActiveFontSize
        {
            get { return (int)GetValue(ActiveFontSizeProperty); }
            set { SetValue(ActiveFontSizeProperty, value); }
        }

        public bool IsShowAgendaType
        {
            get { return (bool)GetValue(IsShowAgendaTypeProperty); }
            set { SetValue(IsShowAgendaTypeProperty, value); }
        }

        public bool IsShowAgendaTimer
        {
            get { return (bool)GetValue(IsShowAgendaTimerProperty); }
            set { SetValue(IsShowAgendaTimerProperty, value); }
        }

        public CoConActivateAgenda()
        {
            this.InitializeComponent();

        }
    }

    /// <summary>
    /// Only null collapses the target. Any other value, including an empty string, 0 or false,
    /// makes it visible.
    /// </summary>
    public class ActivateAgendaVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// ConvertBack throws, so the converter supports only one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
