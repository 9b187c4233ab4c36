/*
 * Wraps one LanguageChannel as a selectable list entry. Order and ChannelName read through to the
 * wrapped channel on every get, so they always reflect its current values. IsSelected is the only
 * state kept here, and each assignment raises a change notification.
 */
using CoCon.Client.Framework;
using CoCon.Client.Framework.Services.Interpretation;
using Caliburn.Micro;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration.DeskConfiguration
{
    public class AllowedOutputChannelViewModel : PropertyChangedBase
    {
        public AllowedOutputChannelViewModel(LanguageChannel channel)
        {
            this.Channel = channel;
        }

        public LanguageChannel Channel { get; }

        public int Order => this.Channel.Order;

        public string ChannelName => this.Channel.Language;

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }
    }
}
