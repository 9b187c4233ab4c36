using System.ComponentModel;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Services.AudioRouting;
using SolnoRia.ClientFramework.Services.Interpretation;

namespace SolnoRia.ClientFramework.ErsViewModel
{
    /// <summary>The room's configuration of one kind that is in use, as the room service reports it.</summary>
    public abstract class ConfigurationVmAdaptor<TConfiguration> : INotifyPropertyChanged
    {
        protected ConfigurationVmAdaptor(ClientViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public ClientViewModel ViewModel { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        private TConfiguration _activeConfiguration;

        public TConfiguration ActiveConfiguration
        {
            get { return _activeConfiguration; }
            protected set
            {
                _activeConfiguration = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActiveConfiguration)));
            }
        }

        /// <summary>Reads the active configuration from the room service anew.</summary>
        public abstract void GetActiveConfiguration();
    }

    public class AudioRoutingVmAdaptor : ConfigurationVmAdaptor<AudioRoutingConfiguration>
    {
        public AudioRoutingVmAdaptor(ClientViewModel viewModel) : base(viewModel)
        {
        }

        public override void GetActiveConfiguration() =>
            ActiveConfiguration = Service<IAudioRoutingService>.Use(service => service.GetActiveConfiguration());
    }

    public class InterpretationVmAdaptor : ConfigurationVmAdaptor<InterpretationConfiguration>
    {
        public InterpretationVmAdaptor(ClientViewModel viewModel) : base(viewModel)
        {
        }

        public override void GetActiveConfiguration() =>
            ActiveConfiguration = Service<IInterpretationService>.Use(service => service.GetActiveConfiguration());
    }

    /// <summary>
    /// The video configuration: the client has no service of the room service's video module (its contract is
    /// REST only, and names no active configuration), so there is none to read.
    /// </summary>
    public class VideoVmAdaptor : ConfigurationVmAdaptor<object>
    {
        public VideoVmAdaptor(ClientViewModel viewModel) : base(viewModel)
        {
        }

        public override void GetActiveConfiguration()
        {
        }

        /// <summary>The video streams: none to read either.</summary>
        public void GetVideoStreams()
        {
        }
    }
}
