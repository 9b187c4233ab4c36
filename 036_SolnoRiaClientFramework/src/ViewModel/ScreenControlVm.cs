using System.Collections.ObjectModel;
using System.Windows.Threading;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Mapping;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// The screens of the delegate units as the server reports them: which screens are shown, whether all are
    /// blanked, and the screen the operator last set (locked, gone to, shown) with its options.
    /// </summary>
    public class ScreenControlVm : ViewModelBase
    {
        public ScreenControlVm(Dispatcher dispatcher) : base(dispatcher)
        {
        }

        public ObservableCollection<ScreenControl> ScreenParameters { get; private set; }
        public bool IsAllScreenBlanked { get; private set; }
        public bool IsLocked { get; private set; }
        public bool IsGoto { get; private set; }
        public bool IsShow { get; private set; }
        public CoConScreen CurrentScreen { get; private set; }
        public ScreenControlOptions Options { get; private set; }

        public void ApplyServerSideScreenParameters(ObservableCollection<ScreenControl> parameters, bool isAllScreenBlanked)
        {
            ScreenParameters = parameters;
            IsAllScreenBlanked = isAllScreenBlanked;
            RaisePropertyChanged(nameof(ScreenParameters));
            RaisePropertyChanged(nameof(IsAllScreenBlanked));
        }

        /// <summary>Reads the screen parameters from the server.</summary>
        public void GetScreenSettings()
        {
            var response = Service<ICoCoSService>.Use(service => service.GetScreenParameters(new GetScreenParametersRequest()));
            ApplyServerSideScreenParameters(response.GetScreenParametersResult, response.isAllScreenBlanked);
        }

        public void HandleScreenChanged(bool isLocked, bool isGoto, bool isShow, CoConScreen screen, ScreenControlOptions options)
        {
            IsLocked = isLocked;
            IsGoto = isGoto;
            IsShow = isShow;
            CurrentScreen = screen;
            Options = options;
            RaisePropertyChanged(nameof(CurrentScreen));
        }

        /// <summary>What the operator sets the delegate units' screens to (SetScreenCmd).</summary>
        public ScreenSettings ScreenOption { get; } = new ScreenSettings();

        public class ScreenSettings
        {
            public CoConScreen Screen { get; set; } = CoConScreen.Home;
            public bool IsLocked { get; set; }
            public bool IsDocumentFullScreen { get; set; }
        }

        private RelayCommand _setScreenCmd;

        /// <summary>
        /// Sends ScreenOption to the server; the parameter (true unless false) shows or hides the screen, and a screen of
        /// ScreenParameters (the screens list) is first taken as the screen to show.
        /// </summary>
        public System.Windows.Input.ICommand SetScreenCmd => _setScreenCmd ?? (_setScreenCmd = new RelayCommand(param =>
        {
            if (param is SolnoRia.ScreenControl picked) ScreenOption.Screen = picked.Screen.Translate<CoConScreen>();
            Service<ICoCoSService>.Use(service => service.SetScreen(ScreenOption.IsLocked, true, !(param is bool show) || show, ScreenOption.Screen,
                ScreenOption.Screen == CoConScreen.Documents ? new DocumentsControl { docfs = ScreenOption.IsDocumentFullScreen } : new ScreenControlOptions()));
        }));

        public void HandleAllScreenUnlocked()
        {
            IsLocked = false;
            RaisePropertyChanged(nameof(IsLocked));
        }
    }
}
