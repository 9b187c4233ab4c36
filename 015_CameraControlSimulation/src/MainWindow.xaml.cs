/*
 * Holds the ribbon window's code-behind: it shows or hides the COM, TCP port and IP panels as the
 * protocol combo box and the active/passive radio buttons change, restricts numeric text boxes to
 * digit keys, and ends the whole process when the window closes. The protocol and radio handlers
 * each ignore their first event through a one-shot flag, so the layout set at load time stays as
 * it is. A separate private routine evaluates three second-order filter magnitude curves over a
 * frequency sweep.
 */
using System;
using System.ComponentModel;
using CameraControlSimulation.ViewModel;
using System.Windows;
using System.Windows.Input;
using Fluent;

namespace CameraControlSimulation
{
    public partial class MainWindow : RibbonWindow
    {
        private bool firstLoad = true;
        private bool rdPassiveFirstChecked = true;
        public MainWindow()
        {
            InitializeComponent();
            Closing += MainWindow_Closing;
        }

        /// <summary>
        /// Uses k = 10^(Gain/20) - 1, so Gain 5 gives about 0.778, and evaluates |num/den| + 1 for
        /// three curves sharing one denominator, Q*w0^2 - Q*fc^2 + j*w0*fc: a low-pass-shaped term
        /// at w0 200, a band-pass-shaped term at w0 4000 with Q 3, and a high-pass-shaped term at
        /// w0 16000.
        /// </summary>
        private void calculateFilters()
        {
            double Gain = 5;
            System.Numerics.Complex k = (System.Numerics.Complex.Pow(10, (Gain / 20)) - 1);
            double w0;
            double Q;

            w0 = 200;
            Q = (1 / System.Math.Sqrt(2));
            // fc steps in exact 20-unit increments from 20 to 19980, so the double counter
            // collects no rounding drift.
            for (double fc = 20; fc < 20000; fc += 20)
            {
                System.Numerics.Complex num = k * Q * System.Numerics.Complex.Pow(w0, 2);
                System.Numerics.Complex den = Q * System.Numerics.Complex.Pow(w0, 2) - Q * System.Numerics.Complex.Pow(fc, 2) + System.Numerics.Complex.ImaginaryOne * w0 * fc;
                double outputGain = System.Numerics.Complex.Abs(num / den) + 1;
            }

            w0 = 4000;
            Q = 3;
            // At fc = w0 the denominator reduces to j*w0^2 and the numerator to j*k*w0^2, so
            // outputGain peaks at 1 + k, which is about 1.778 for Gain 5.
            for (double fc = 20; fc < 20000; fc += 20)
            {
                System.Numerics.Complex num = System.Numerics.Complex.ImaginaryOne * k * w0 * fc;
                System.Numerics.Complex den = Q * System.Numerics.Complex.Pow(w0, 2) - Q * System.Numerics.Complex.Pow(fc, 2) + System.Numerics.Complex.ImaginaryOne * w0 * fc;
                double outputGain = System.Numerics.Complex.Abs(num / den) + 1;
            }

            w0 = 16000;
            Q = (1 / System.Math.Sqrt(2));
            // This sweep runs to 99980 rather than 19980, well past the 16000 corner.
            for (double fc = 20; fc < 100000; fc += 20)
            {
                System.Numerics.Complex num = -k * Q * System.Numerics.Complex.Pow(fc, 2);
                System.Numerics.Complex den = Q * System.Numerics.Complex.Pow(w0, 2) - Q * System.Numerics.Complex.Pow(fc, 2) + System.Numerics.Complex.ImaginaryOne * w0 * fc;
                double outputGain = System.Numerics.Complex.Abs(num / den) + 1;
            }
        }

        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // Environment.Exit ends the process even while foreground threads are still running,
            // such as the listener thread that TCPIPService starts.
            Environment.Exit(0);
        }

        private void CbxProtocol_OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The first selection change is swallowed and only clears the flag, so the panel
            // layout defined at startup is left untouched.
            if (firstLoad)
            {
                firstLoad = false;
                return;
            }
            // Index 0 shows the TCP port and shows the IP panel only in active mode. Any other
            // index shows the port panel alone.
            if(cbxProtocol.SelectedIndex == 0)
            {
                COMPortPanel.Visibility = System.Windows.Visibility.Hidden;
                TCPPortPanel.Visibility = Visibility.Visible;
                COMBaudRatePanel.Visibility = System.Windows.Visibility.Hidden;
                if (rdActive.IsChecked == true)
                {
                    TCPIPPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    TCPIPPanel.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                COMPortPanel.Visibility = System.Windows.Visibility.Hidden;
                COMBaudRatePanel.Visibility = System.Windows.Visibility.Hidden;
                TCPIPPanel.Visibility = System.Windows.Visibility.Hidden;
                TCPPortPanel.Visibility = Visibility.Visible;
            }
        }

        private void numbersOnlyTextBox_KeyPress(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only top-row and numeric-keypad digits pass through. Every other key, including
            // Backspace, Tab and the arrow keys, is marked handled and does not reach the box.
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                (e.Key >= Key.D0 && e.Key <= Key.D9))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void rdActive_Checked(object sender, RoutedEventArgs e)
        {
            TCPIPPanel.Visibility = Visibility.Visible;
        }

        private void rdPassive_Checked(object sender, RoutedEventArgs e)
        {
            // The first Checked event is ignored, so the IP panel's visibility at load time is
            // kept.
            if(rdPassiveFirstChecked)
            {
                rdPassiveFirstChecked = false;
                return;
            }
            TCPIPPanel.Visibility = Visibility.Hidden;
        }
        private void ClearLogButton_ClickButton_Click(object sender, RoutedEventArgs e) { }
    }
}
