using System;

namespace SolnoRia.ClientFramework.ViewModel
{
    /// <summary>
    ///     This class is used for the RMSValue Reading EventArgs.
    /// </summary>
	public class RMSValueEventArgs : EventArgs
    {
        /// <summary>
        ///     Initializes a new instance of the RMSValueEventArgs class.
        /// </summary>
        public RMSValueEventArgs(int inputIndex, double inputLevel, double thdValue)
        {
            // Values are passed through unchanged; ThdValue is the percentage reported by the test
            // rack plugin.
            InputIndex = inputIndex;
            InputLevel = inputLevel;
            ThdValue = thdValue;
        }

        /// <summary>
        ///     Gets or sets the input index of the rmsvalue event.
        /// </summary>
        public int InputIndex { get; set; }

        /// <summary>
        ///     Gets or sets the input level of the rmsvalue event.
        /// </summary>
        public double InputLevel { get; set; }

        /// <summary>
        ///     Gets or sets the thd percentage value of the rmsvalue event.
        /// </summary>
        public double ThdValue { get; set; }
    }
}
