/*
 * Bindable summary of one audio routing configuration, built from an AudioRoutingDescription. Only
 * Name takes part in the base class's dirty tracking, which is how ConfigurationViewModel notices
 * a rename. IsActivated raises change notification but is never marked dirty.
 */
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration
{
    public class ConfigurationInfo : PropertyChangedWithDirtySupportBase
    {
        private string _name;
        private bool _isActivated;

        public int Id { get; private set; }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value)
                {
                    return;
                }
                // Records the change before the field is written, so the old name can be read back
                // later; the equality check above keeps a repeated value from marking it dirty.
                NotifyDirtyChanging(() => Name, value);
                _name = value;
                NotifyOfPropertyChange(() => Name);
            }
        }
        public string Description { get; set; }
        public bool IsPredefined { get; private set; }
        public AutoGainReduction AutoGainReduction { get; private set; }

        public bool IsActivated
        {
            get { return _isActivated; }
            set
            {
                _isActivated = value;
                NotifyOfPropertyChange(() => IsActivated);
            }

        }

        /// <summary>
        /// The name goes straight into the field, so the initial value does not count as a change.
        /// </summary>
        public ConfigurationInfo(AudioRoutingDescription config)
        {
            Id = config.Id;
            _name = config.Name;
            Description = config.Description;
            IsPredefined = config.IsPredefined;
        }
    }
}
