/*
 * A control whose background blinks every 500 ms between yellow and thistle while voting runs.
 * ChangeState("Start") starts the timer, "Pause" stops it and holds yellow, and any other status
 * stops it and holds thistle.
 */
using System;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Media;
using Application = System.Windows.Application;


namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Interaction logic for CoConVoteIndicator.xaml
    /// </summary>
    public partial class CoConVoteIndicator : UserControl
    {
        private Timer _timer;
        /// <summary>
        /// Holds the color the next tick sets: false means yellow.
        /// </summary>
        private bool _isChange;

        public CoConVoteIndicator()
        {
            InitializeComponent();
            _timer = new Timer
			{
				Interval = 500
			};
			_timer.Elapsed += _timer_Elapsed;
        }

        public void ChangeState(string status)
        {
            if (status=="Start")
            {
                _timer.Enabled = true;
                _timer.Start();
            }
            else if (status=="Pause")
            {
                _timer.Enabled = false;
                _timer.Stop();
                Background = new SolidColorBrush(Colors.Yellow);
            }
            else
            {
                _timer.Enabled = false;
                _timer.Stop();
                Background = new SolidColorBrush(Colors.Thistle);
            }
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires off the UI thread, so each color change is posted to the dispatcher
            // while the flag flips.
            if (!_isChange)
            {
                Dispatcher.BeginInvoke((Action) (() => { Background = new SolidColorBrush(Colors.Yellow); }));
                _isChange = true;
            }
            else
            {
                Dispatcher.BeginInvoke((Action) (() => { Background = new SolidColorBrush(Colors.Thistle); }));
                _isChange = false;
            }
        }
    }
}
