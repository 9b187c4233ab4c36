using System;
using System.ComponentModel;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.App.MeetingTool
{
    /// <summary>
    /// A row of the delegate speech timer grid: a delegate, its settings and whether they belong to the template;
    /// a change of IsEnabled is reported to the control.
    /// </summary>
    public class AdvancedDelegateSpeechTimerSettingsEx : INotifyPropertyChanged
    {
        private readonly Action<AdvancedDelegateSpeechTimerSettingsEx> _enabledChanged;
        private AdvancedDelegateSpeechTimerSettings _settings;
        private bool _isEnabled;

        public AdvancedDelegateSpeechTimerSettingsEx(User user, Action<AdvancedDelegateSpeechTimerSettingsEx> enabledChanged)
        {
            User = user;
            _enabledChanged = enabledChanged;
            _settings = NewSettings();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public User User { get; }

        public AdvancedDelegateSpeechTimerSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Settings"));
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsEnabled"));
                _enabledChanged?.Invoke(this);
            }
        }

        /// <summary>New settings of the delegate (counting down), not in the template.</summary>
        public void Reset()
        {
            Settings = NewSettings();
            IsEnabled = false;
        }

        private AdvancedDelegateSpeechTimerSettings NewSettings()
        {
            return new AdvancedDelegateSpeechTimerSettings { Id = Guid.NewGuid(), UserId = User.Id, TemplateId = _settings?.TemplateId ?? Guid.Empty, CountDown = true };
        }
    }
}
