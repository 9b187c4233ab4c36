/*
 * Groups desk view models under their "Booth n" label for a Telerik data control.
 */
using System.Linq;
using System.Linq.Expressions;
using Telerik.Windows.Data;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
  public class BoothGroupDescriptor : GroupDescriptor<DeskConfigurationViewModel, string, int>
  {
    public BoothGroupDescriptor()
    {
      GroupingExpression = o => o.Booth;
      // Groups are sorted by the first desk's numeric booth number, so "Booth 10" comes after
      // "Booth 2" rather than in string order.
      GroupSortingExpression = group => group.ElementAt(0).BoothNumber;
    }
  }
}
