/*
 * Passes the dispatcher to `ViewModelBase` and adds no members of its own.
 */
using System.Windows.Threading;

namespace SolnoRia.ClientFramework.ViewModel
{
    public class TcastVm : ViewModelBase
    {
        public TcastVm(Dispatcher dispatcher) : base(dispatcher)
        { }
    }
}
