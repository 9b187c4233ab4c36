/*
 * Wraps one room booth for the messaging selection list. It tracks whether the booth is selected
 * and builds a label from the booth number plus the language set by UpdateChannel.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.Interpretation;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CoCon.InterpreterApplication.Messaging
{
    public class TargetBoothViewModel : PropertyChangedBase
    {
        private bool _isSelected;

        public TargetBoothViewModel(Booth booth)
        {
            Booth = booth;
        }

        public Booth Booth { get; }

        public string Language { get; set; }

        /// <summary>
        /// Example: booth 3 with "English" gives "Booth 3 - English". With no language it gives
        /// "Booth 3".
        /// </summary>
        public string Name => $"Booth {Booth.Number}{LanguageSeparator}{Language}";

        private string LanguageSeparator => Language == null ? string.Empty : " - ";

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        /// <summary>
        /// A null channel clears Language. Only Name is raised, because the view reads the label
        /// from it.
        /// </summary>
        internal void UpdateChannel(LanguageChannel languageChannel)
        {
            Language = languageChannel?.Language;
            NotifyOfPropertyChange(() => Name);
        }
    }
}
