/*
 * Declares three dependency properties that bindings can set on this control: a ClientViewModel, a
 * flag for whether selection is allowed, and an active font size. Besides InitializeComponent, the
 * code here holds no other logic, so all three properties simply store what bindings give them.
 * IsSelectionAllowed defaults to false and ActiveFontSize defaults to 0.
 */
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;
using System.Timers;
using NLog;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    public partial class ExTextualGraphic
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(ClientViewModel), typeof(ExTextualGraphic),
            new PropertyMetadata(null));

        public static readonly DependencyProperty IsSelectionAllowedProperty = DependencyProperty.Register(
            "IsSelectionAllowed", typeof(bool), typeof(ExTextualGraphic), new PropertyMetadata(false));

        /// <summary>
        /// The default is written 0.0 because the metadata value must match the property's double
        /// type; an int 0 would make registration fail. A size of 0 is also what
        /// TextualFontSizeToHeightConverter replaces with its DEFAULTFONTSIZE of 11.
        /// </summary>
        public static readonly DependencyProperty ActiveFontSizeProperty = DependencyProperty.Register(
            "ActiveFontSize", typeof(double), typeof(ExTextualGraphic), new PropertyMetadata(0.0));

        public ExTextualGraphic()
        {
            this.InitializeComponent();
        }

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public bool IsSelectionAllowed
        {
            get { return (bool)GetValue(IsSelectionAllowedProperty); }
            set { SetValue(IsSelectionAllowedProperty, value); }
        }

        public double ActiveFontSize
        {
            get { return (double)GetValue(ActiveFontSizeProperty); }
            set { SetValue(ActiveFontSizeProperty, value); }
        }
    }
}
