/*
 * Holds one row of the ISO language catalogue (native and ISO names, code, norm) plus a grid
 * selection flag, whose auto-property setters raise no change notifications.
 */
using Caliburn.Micro;

namespace CoCon.InterpreterApplication.Languages
{
    public class IsoLanguageViewModel : PropertyChangedBase
    {
        public string Name { get; set; }

        public string Iso { get; set; }

        public string Norm { get; set; }

        public bool IsSelected { get; set; }

        public string IsoName { get; set; }

        public IsoLanguageViewModel()
        {
        }
    }
}
