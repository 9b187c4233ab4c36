/*
 * Builds the ISO language catalogue once, from a JSON resource, when the screen is constructed.
 * Grid selections are copied into the rows' IsSelected flags. A full property refresh then lets
 * the Can guards enable the add and remove actions. Adding copies selected catalogue rows into the
 * user's own list, and removing drops selected rows from it. Activation reloads that list from the
 * interpretation service, and deactivation writes it back. A CTRL_N press while this screen is
 * active is turned into a NewLanguageCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Resources.Localization;
using CoCon.Client.Framework.Services.Interpretation;
using Language = CoCon.Client.Framework.Services.Interpretation.Language;
using CoCon.Client.Framework.Shortcuts;
using CoCon.InterpreterApplication.Properties;
using Newtonsoft.Json;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace CoCon.InterpreterApplication.Languages
{
    public class LanguagesViewModel : Screen, IMainScreen, IHandle<LanguageChanged>, IHandle<CTRL_N>
    {
        private readonly ILog _log = LogManager.GetLog(typeof(LanguagesViewModel));
        /// <summary>
        /// Kept only so Handle(CTRL_N) can publish; the constructor subscribes through its
        /// parameter.
        /// </summary>
        private IEventAggregator _eventAggregator;
        protected IInterpretationService LanguageService { get; private set; }

        public IObservableCollection<IsoLanguageViewModel>
            IsoLanguages { get; }

        public IObservableCollection<MyLanguageViewModel> MyLanguages { get; }
        public bool HasRibbon => true;
        public bool NeedsCentralUnitConnection => true;

        public LanguagesViewModel(IInterpretationService languageService, IEventAggregator eventAggregator)
        {
            DisplayName = "Languages";
            LanguageService = languageService;
            MyLanguages = new BindableCollection<MyLanguageViewModel>();
            IsoLanguages = new BindableCollection<IsoLanguageViewModel>();

            LoadIsoLanguages();
            eventAggregator.Subscribe(this);

            _eventAggregator = eventAggregator;
        }

        public void Handle(LanguageChanged message)
        {
            SetDisplayName();
        }

        private void SetDisplayName()
        {
            // Until the first LanguageChanged message, the fixed "Languages" set in the
            // constructor is shown.
            DisplayName = Strings.Interpreter_Languages_TabName;
        }

        private void LoadIsoLanguages()
        {

            var serializationObject =
                JsonConvert.DeserializeObject<List<IsoLanguageDto>>(Resources.IsoLanguages);

            // An entry with both codes produces two rows, one per norm, and an entry with neither
            // code produces none. All ISO 639-1 rows come before all ISO 639-2 rows.
            IsoLanguages.AddRange(serializationObject
                .Where(l => !string.IsNullOrEmpty(l.ISO1))
                .Select(l => new IsoLanguageViewModel
                {
                    Name = l.Original,
                    IsoName = l.Name,
                    Iso = l.ISO1,
                    Norm = "ISO 639-1"
                }));

            IsoLanguages.AddRange(serializationObject
                .Where(l => !string.IsNullOrEmpty(l.ISO2))
                .Select(l => new IsoLanguageViewModel
                {
                    Name = l.Original,
                    IsoName = l.Name,
                    Iso = l.ISO2,
                    Norm = "ISO 639-2"
                }));
        }

        public void ChangeIsoLanguagesSelection(ICollection<object> selected)
        {
            foreach (var language in IsoLanguages)
            {
                // A null selection clears every flag. Rows are matched by the default equality of
                // the row objects.
                language.IsSelected = selected?.OfType<IsoLanguageViewModel>().Contains(language) ?? false;
            }

            // An empty property name announces that all properties changed. This is needed because
            // the IsSelected setters raise nothing, so CanAddSelectedLanguages would not be
            // re-read otherwise.
            NotifyOfPropertyChange("");
        }

        public void ChangeMyLanguagesSelection(ICollection<object> selected)
        {
            foreach (var language in MyLanguages)
            {
                language.IsSelected = selected?.OfType<MyLanguageViewModel>().Contains(language) ?? false;
            }
            NotifyOfPropertyChange("");
        }

        public bool CanAddSelectedLanguages
        {
            get { return IsoLanguages.Any(l => l.IsSelected); }
        }

        public void AddSelectedLanguages()
        {
            // A selected row is skipped when a list entry already has its name and its code as
            // DisplayText. Selecting both codes of one language still adds two entries, because
            // the codes differ.
            var newLanguages = IsoLanguages
                .Where(l => l.IsSelected)
                .Except(
                    IsoLanguages.Where(l => MyLanguages.Any(ml => ml.Name == l.Name && ml.DisplayText == l.Iso)));

            // This query is lazy and runs when AddRange enumerates it. Each new entry starts
            // unselected.
            var toAdd = newLanguages
                .Select(l => new MyLanguageViewModel
                {
                    Name = l.Name,
                    DisplayText = l.Iso,
                    IsSelected = false
                });

            MyLanguages.AddRange(toAdd);
        }

        public bool CanRemoveSelectedLanguages => MyLanguages.Any(l => l.IsSelected);

        public void RemoveSelectedLanguages()
        {
            // ToList materialises the selection first, so the collection is not changed while the
            // Where query is still enumerating it.
            var selectedLanguages = MyLanguages.Where(l => l.IsSelected).ToList();

            MyLanguages.RemoveRange(selectedLanguages);
        }


        protected override void OnActivate()
        {
            // Clearing first keeps repeated activations from duplicating the entries reloaded from
            // the service.
            MyLanguages.Clear();
            MyLanguages.AddRange(
                LanguageService.GetLanguages()
                    .Select(ToMyLanguageViewModel)
             );
        }

        protected override void OnDeactivate(bool close)
        {
            // A failed save is logged and swallowed so deactivation still completes. The in-memory
            // list is then replaced on the next activation.
            try
            {
                LanguageService.SaveLanguages(
                    MyLanguages.Select(l => new Language {Name = l.Name, Iso = l.DisplayText}).ToArray());
            }
            catch (Exception e)
            {
                _log.Error(e);
            }

            base.OnDeactivate(close);
        }

        private static MyLanguageViewModel ToMyLanguageViewModel(Language l)
        {
            return new MyLanguageViewModel
            {
                Name = l.Name,
                DisplayText = l.Iso,
                IsSelected = false
            };
        }

        public void Handle(CTRL_N message)
        {
            // Every subscribed instance receives CTRL_N, so only the active screen publishes the
            // command.
            if (!IsActive) return;
            _eventAggregator.PublishOnUIThread(new NewLanguageCommand());
        }

        public void ValidateDisplayText(GridViewCellValidatingEventArgs eventArg)
        {
            // Only edits to the DisplayText column that actually change the value are checked. For
            // example, changing a row to "en" while another row already has "en" marks the edit
            // invalid. This keeps codes unique within the list, and the comparison is
            // case-sensitive for strings.
            if ("DisplayText".Equals(eventArg.Cell.Column.UniqueName) && eventArg.NewValue != null &&
                !eventArg.NewValue.Equals(eventArg.OldValue))
            {
                eventArg.IsValid =
                    !MyLanguages.Any(x => eventArg.NewValue.Equals(x.DisplayText));
            }
        }
    }

    public class NewLanguageCommand
    {
    }
}
