/*
 * Turns equalizer slider movements into per-band filter calculations. fiveSlider_ValueChanged
 * works out which of the five sliders raised the event by comparing references, maps it to a
 * BandPass value and passes that band with the slider's new value to calculateFilters.
 * calculateFilters picks the band's Q and centre frequency from the shared static fields below.
 * For the low band only, it then evaluates a filter response across a range of frequencies.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Numerics;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Window for the audio controller
    /// </summary>
    public partial class AudioControlWindow : Fluent.RibbonWindow
    {
        /// <summary>
        /// Constructor of class
        /// </summary>
        public AudioControlWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Different frequencies in the filter
        /// </summary>
        public enum BandPass
        {
            None,
            LowPass,
            LowMidPass,
            MidPass,
            HighMidPass,
            HighPass
        }
        /// <summary>
        /// Centre frequency for each band, each four times the one before it: 62.5, 250, 1000, 4000
        /// and 16000.
        /// </summary>
        public static double _lowPass = 62.5, _lowMidPass = 250, _midPass = 1000, _highMidPass = 4000, _highPass = 16000;
        /// <summary>
        /// Q per band; the outer bands use 1/√2 (about 0.707), and the mid band is narrowest at 3.
        /// </summary>
        public static double _lowQ = 1 / Math.Sqrt(2), _lowMidQ = 1, _midQ = 3, _highMidQ = 1, _highQ = 1 / Math.Sqrt(2);
        
        /// <summary>
        /// Computes the new frequency's filter
        /// </summary>
        /// <param name="pass">What frequency is changing</param>
        /// <param name="amplitude">What is the new value</param>
        private void calculateFilters(BandPass pass, double amplitude)
        {
            double Q = 0, pass_comp = 0, start = 0, end = 0;
            // Converts the value from decibels to linear gain and subtracts one, so 0 gives z = 0
            // and 6 gives about 0.995.
            var z = Complex.Pow(10, amplitude / 20.0) - 1;

            switch (pass)
            {
                case BandPass.LowPass:
                    Q = _lowQ;
                    pass_comp = _lowPass;
                    start = 20;
                    end = 300;

                    // Steps i from 20 to 298 in steps of 2, which is 140 points.
                    for (double i = start; i < end; i = i + 2)
                    {
                        var num = z * Q * Complex.Pow(pass_comp, 2);
                        // As i nears pass_comp, the two real terms cancel and the imaginary term
                        // f0·f is left, so |num/den| tends towards |z|·Q.
                        var den = Q * Complex.Pow(pass_comp, 2) - Q * Complex.Pow(i, 2) + Complex.ImaginaryOne * pass_comp * i;
                        Math.Abs(Complex.Abs(num / den) + 1);
                    }
                    break;

                case BandPass.LowMidPass:
                    Q = _lowMidQ;
                    pass_comp = _lowMidPass;
                    end = 1000;
                    break;

                case BandPass.MidPass:
                    Q = _midQ;
                    pass_comp = _midPass;
                    end = 3000;
                    break;

                case BandPass.HighMidPass:
                    Q = _highMidQ;
                    pass_comp = _highMidPass;
                    end = 8000;
                    break;

                case BandPass.HighPass:
                    Q = _highQ;
                    pass_comp = _highPass;
                    end = 20000;
                    break;
            }
        }

        /// <summary>
        /// Handles knowing which sliders has changed or not
        /// </summary>
        /// <param name="sender">The new Slider</param>
        /// <param name="e">The new value</param>
        private void fiveSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            var slider = sender as Slider;
            // Stays None if the sender matches none of the five sliders; calculateFilters then
            // matches no case and does nothing.
            BandPass band = BandPass.None;
            if (firSlider == slider)
            {
                band = BandPass.LowPass;
            }
            else if (secSlider == slider)
            {
                band = BandPass.LowMidPass;
            }
            else if (thirdSlider == slider)
            {
                band = BandPass.MidPass;
            }
            else if (fourSlider == slider)
            {
                band = BandPass.HighMidPass;
            }
            else if (fiveSlider == slider)
            {
                band = BandPass.HighPass;
            }
            double value = 0.0;
            // The slider's new position becomes the amplitude that calculateFilters treats as
            // decibels.
            value = e.NewValue;

            calculateFilters(band, value);
        }
    }
}
