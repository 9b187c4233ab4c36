/*
 * Label control for one voter that exposes name, status text, colour brush and an active font size
 * as dependency properties its XAML can bind to. The constructor loads the XAML first and then
 * fixes the control's width from a signage setting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolnoRia.ClientControls
{
    public partial class SolnoRiaVoterLabel : UserControl
    {

        /// <summary>
        /// Registered without metadata, so its value starts at 0 until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty ActiveFontSizeProperty = DependencyProperty.Register("ActiveFontSize", typeof(double), typeof(SolnoRiaVoterLabel));
        public double ActiveFontSize
        {
            get => (double)GetValue(ActiveFontSizeProperty);
            set => SetValue(ActiveFontSizeProperty, value);
        }
        public static readonly DependencyProperty VoternameProperty = DependencyProperty.Register("Votername", typeof(string), typeof(SolnoRiaVoterLabel), new PropertyMetadata(""));
        public string Votername
        {
            get => (string)GetValue(VoternameProperty);
            set => SetValue(VoternameProperty, value);
        }

        /// <summary>
        /// Defaults to a run of spaces rather than to empty text.
        /// </summary>
        public static readonly DependencyProperty VoterstatusProperty = DependencyProperty.Register("Voterstatus", typeof(string), typeof(SolnoRiaVoterLabel), new PropertyMetadata("             "));
        public string Voterstatus
        {
            get => (string)GetValue(VoterstatusProperty);
            set => SetValue(VoterstatusProperty, value);
        }
        /// <summary>
        /// Defaults to the shared black brush.
        /// </summary>
        public static readonly DependencyProperty VotercolorProperty = DependencyProperty.Register("Votercolor", typeof(Brush), typeof(SolnoRiaVoterLabel), new PropertyMetadata(Brushes.Black));
        public Brush Votercolor
        {
            get => (Brush)GetValue(VotercolorProperty);
            set => SetValue(VotercolorProperty, value);
        }
        public SolnoRiaVoterLabel()
        {
            InitializeComponent();

            var settings = SettingsHelper.GetInstance(SettingsHelper.CONFIGSIGNAGE);

            try
            {
                // The setting text is parsed with the current culture. If it does not parse, the
                // width falls back to 200, and so does any exception raised while reading it. For
                // example, "250" gives 250 and "wide" gives 200.
                if (Double.TryParse(settings.GetSetting("VotingTextualViewDelegateSlotWidth"), out double slotWidth))
                    this.Width = slotWidth;
                else
                    this.Width = 200d;
            }
            catch
            {
                this.Width = 200d;
            }

        }
    }
}
