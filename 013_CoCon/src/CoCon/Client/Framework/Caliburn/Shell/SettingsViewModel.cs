/*
 * Holds the settings dialog view model, the language list item and the empty message that
 * announces a culture switch. Setting a language stores it in the application settings, applies it
 * to the localization dictionary and the thread culture, and then publishes LanguageChanged on the
 * UI thread. This view model handles that message itself so that it re-reads its localized title.
 * Settings are written to disk only when the screen deactivates.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Properties;
using CoCon.Client.Framework.Resources.Localization;
using System;
using System.Globalization;
using WPFLocalizeExtension.Engine;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    /// <summary>
    /// Language option for a picker; ToString returns DisplayName so it renders as text, and only
    /// DisplayName raises change notifications.
    /// </summary>
    public class Language : PropertyChangedBase
    {
        private string _displayName;
        public string Culture { get; set; }
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; NotifyOfPropertyChange(() => DisplayName); }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// Carries no data; receiving it is the signal for subscribers to re-read localized strings.
    /// </summary>
    public class LanguageChanged
    {
    }

    public class SettingsViewModel : Screen, IHandle<LanguageChanged>
    {
        protected IEventAggregator EventAggregator { get; private set; }

        public SettingsViewModel(IEventAggregator eventAggregator)
        {
            DisplayName = Strings.Settings;
            EventAggregator = eventAggregator;
            EventAggregator.Subscribe(this);
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Reapplies the stored culture every time the view loads, which also publishes
            // LanguageChanged.
            UpdateApplicationLanguage();
        }

        public void Handle(LanguageChanged message)
        {
            DisplayName = Strings.Settings;
        }

        /// <summary>
        /// The setter only writes to the in-memory settings object and raises no notification; the
        /// value reaches disk when OnDeactivate saves.
        /// </summary>
        public bool RememberRoomServer
        {
            get
            {
                return Settings.Default.RememberRoomServer;
            }
            set
            {
                Settings.Default.RememberRoomServer = value;
            }
        }

        public string ApplicationVersion => GetType().Assembly.GetName().Version.ToString();

        public string CurrentLanguage
        {
            get
            {
                return Properties.Settings.Default.ApplicationLanguage;
            }
            set
            {
                Properties.Settings.Default.ApplicationLanguage = value;
                UpdateApplicationLanguage();
            }
        }

        private void UpdateApplicationLanguage()
        {
            LocalizeDictionary.Instance.SetCurrentThreadCulture = true;
            // The CultureInfo constructor throws for an unknown culture name, so the stored
            // ApplicationLanguage must be a valid culture name.
            LocalizeDictionary.Instance.Culture = new CultureInfo(CurrentLanguage);

            EventAggregator.PublishOnUIThread(new LanguageChanged());
            NotifyOfPropertyChange(() => CurrentLanguage);
        }

        protected override void OnDeactivate(bool close)
        {
            // Saves every pending setting, including RememberRoomServer and the language, each
            // time the dialog deactivates.
            Settings.Default.Save();
        }
    }
}
