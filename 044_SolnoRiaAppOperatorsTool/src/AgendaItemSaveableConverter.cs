using System;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.App.OperatorsTool
{
    using VotingStatus = SolnoRia.ClientFramework.Service.VotingStatus;
    
    /// <summary>Defines a converter to determine if an <see cref="AgendaItem"/> should be saveable.</summary>
    public class AgendaItemSaveableConverter : IMultiValueConverter
    {
        /// <summary>Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.</summary>
        /// <returns>A converted value.If the method returns null, the valid null value is used.A return value of <see cref="T:System.Windows.DependencyProperty" />.<see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the converter did not produce a value, and that the binding will use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> if it is available, or else will use the default value.A return value of <see cref="T:System.Windows.Data.Binding" />.<see cref="F:System.Windows.Data.Binding.DoNothing" /> indicates that the binding does not transfer the value or use the <see cref="P:System.Windows.Data.BindingBase.FallbackValue" /> or the default value.</returns>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding" /> produces. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue" /> indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects at least three values: the item, the voting item and a VotingStatus at index
            // 2. Missing or unset inputs mean the item is not saveable.
            if (values.Length < 3 || !(values[2] is VotingStatus) || values.Contains(DependencyProperty.UnsetValue))
                return false;

            var agendaItem = values[0] as AgendaItem;
            if (agendaItem == null)
                return false;
            // Unchanged items are never saveable.
            if (!agendaItem.HasChanged)
                return false;
            // If index 1 is not a VotingAgendaItem it becomes null, so the status check below is
            // skipped.
            var votingItem = values[1] as VotingAgendaItem;
            // This is a reference comparison; the status check applies only when the edited item
            // is the voting item itself.
            if (votingItem == agendaItem)
            {
                var status = (VotingStatus)values[2];
                // While its vote is in any other state, the voting item stays locked. It can be
                // saved only while preparing or voting.
                if (status != VotingStatus.VotingInitialized && status != VotingStatus.VotingStarted)
                    return false;
            }

            return true;
        }

        /// <summary>Converts a binding target value to the source binding values.</summary>
        /// <returns>An array of values that have been converted from the target value back to the source values.</returns>
        /// <param name="value">The value that the binding target produces.</param>
        /// <param name="targetTypes">The array of types to convert to. The array length indicates the number and types of values that are suggested for the method to return.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <exception cref="NotImplementedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Saveability is derived state and is never pushed back to the sources.
            throw new NotImplementedException();
        }
    }
}
