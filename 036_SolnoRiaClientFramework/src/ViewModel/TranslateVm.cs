/*
 * Loads the list of languages from ICoCoSService and exposes it with the current selection, target
 * languages and translation flags. GetAllLanguages runs the service call on a worker task and
 * hands the results to the UI thread through UIDispatcher, while GetAllLanguagesAsync awaits the
 * call instead. Both refill AllLanguages in place, select its first entry, signal LanguageLoaded
 * and then load each language's picture. A service failure is logged and treated as an empty list,
 * so waiters are still released.
 */
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace SolnoRia.ClientFramework.ViewModel
{
    using SolnoRia.ClientFramework.Service;
    public class TranslateVm : ViewModelBase
    {
        public TranslateVm(Dispatcher dispatcher, ClientViewModel viewModel)
            : base(dispatcher)
        {
            this.ViewModel = viewModel;
            this.IsTranslateLicensed = true;
            // AllLanguages is created here so the loaders can clear and refill the same instance
            // that bindings hold; licensed and read-only both start as true.
            this.IsReadOnlyMode = true;
            AllLanguages = new ObservableCollection<Language>();
        }

        public ClientViewModel ViewModel { get; private set; }

        private ObservableCollection<Language> _AllLanguages;

        /// <summary>
        /// 全語言
        /// </summary>
        public ObservableCollection<Language> AllLanguages
        {
            get { return _AllLanguages; }
            set
            {
                if (_AllLanguages != null && _AllLanguages.Equals(value))
                    return;

                _AllLanguages = value;
                RaisePropertyChanged("AllLanguages");
            }
        }

        public delegate void IsCheckedForTranslateChangedHandler();

        public event IsCheckedForTranslateChangedHandler IsCheckedForTranslateChanged;

        protected void OnIsCheckedForTranslateChanged()
        {
            var handler = IsCheckedForTranslateChanged;
            if (handler != null)
                handler();
        }

        /// <summary>
        /// Forwards to OnIsCheckedForTranslateChanged, so a listener on this view model hears the
        /// change with no arguments.
        /// </summary>
        void language_IsCheckedForTranslateChanged()
        {
            this.OnIsCheckedForTranslateChanged();
        }

        /// <summary>
        /// Set once the list and SelectedLanguage are in place. As an AutoResetEvent it releases a
        /// single waiting thread per Set and then resets itself, so a second waiter blocks until
        /// the next load.
        /// </summary>
        public AutoResetEvent LanguageLoaded = new AutoResetEvent(false);

        public void GetAllLanguages()
        {
            Task.Factory.StartNew(() =>
                {
                    ObservableCollection<Language> languages = new ObservableCollection<Language>();
                    try
                    {
                        languages = Service<ICoCoSService>.Use(service => service.GetAllLanguages());
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex, ex.Message);
                        languages = new ObservableCollection<Language>();
                    }
                    // Invoke blocks the worker task until this update has run on the dispatcher's
                    // thread.
                    UIDispatcher.Invoke(() =>
                    {
                        try
                        {
                            this.AllLanguages.Clear();
                            foreach(var lan in languages)
                                this.AllLanguages.Add(lan);
                            // FirstOrDefault gives null when the service returned nothing or
                            // failed, and LanguageLoaded is still set in that case.
                            this.SelectedLanguage = this.AllLanguages.FirstOrDefault();
                            this.LanguageLoaded.Set();

                            // Pictures are requested only after LanguageLoaded is set, so a waiter
                            // is not held up by them. An exception from one picture stops the
                            // remaining ones and is logged by the catch below.
                            foreach (var lang in languages)
                                lang.GetBitmapPicture();
                        }
                        catch (Exception ex)
                        {
                            logger.Error(ex, ex.Message);
                        }
                    });
                });
        }

        public async Task GetAllLanguagesAsync()
        {
            ObservableCollection<Language> languages = new ObservableCollection<Language>();
            try
            {
                // The code after this await runs on the captured context rather than being
                // dispatched through UIDispatcher as it is in GetAllLanguages.
                languages = await Service<ICoCoSService>.UseAsync(async service => await service.GetAllLanguagesAsync());
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
                languages = new ObservableCollection<Language>();
            }
            try
            {
                this.AllLanguages.Clear();
                foreach (var lan in languages)
                    this.AllLanguages.Add(lan);
                this.SelectedLanguage = this.AllLanguages.FirstOrDefault();
                this.LanguageLoaded.Set();

                foreach (var lang in languages)
                    lang.GetBitmapPicture();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        public Language DefaultLauguage
        {
            // Computed on each read from AllLanguages; it is null if no language has
            // IsDefaultLanguage set, and no change notification is raised for it.
            get { return this.AllLanguages.FirstOrDefault(y => y.IsDefaultLanguage); }
        }

        private Language _SelectedLanguage;

        public Language SelectedLanguage
        {
            get { return _SelectedLanguage; }
            set
            {
                if (_SelectedLanguage != null && _SelectedLanguage.Equals(value))
                    return;

                _SelectedLanguage = value;
                RaisePropertyChanged("SelectedLanguage");
            }
        }

        private ObservableCollection<Language> _SelectedLanguages;

        /// <summary>
        /// 目標語言
        /// </summary>
        public ObservableCollection<Language> SelectedLanguages
        {
            // Not initialised by the constructor, so this is null until a collection is assigned.
            get { return _SelectedLanguages; }
            set
            {
                if (_SelectedLanguages != null && _SelectedLanguages.Equals(value))
                    return;

                _SelectedLanguages = value;
                RaisePropertyChanged("SelectedLanguages");
            }
        }

        private bool _IsReadOnlyMode;

        /// <summary>
        /// 是否為唯讀模式
        /// </summary>
        public bool IsReadOnlyMode
        {
            get { return _IsReadOnlyMode; }
            set
            {
                if (_IsReadOnlyMode == value)
                    return;

                _IsReadOnlyMode = value;
                RaisePropertyChanged("IsReadOnlyMode");
            }
        }

        private bool _IsTranslateLicensed;

        /// <summary>
        /// 是否有授權使用翻譯功能
        /// </summary>
        public bool IsTranslateLicensed
        {
            get { return _IsTranslateLicensed; }
            set
            {
                if (_IsTranslateLicensed == value)
                    return;

                _IsTranslateLicensed = value;
                RaisePropertyChanged("IsTranslateLicensed");
            }
        }

        private Manipulation _LanguageManipulation;

        /// <summary>
        /// 語言的位置
        /// </summary>
        public Manipulation LanguageManipulation
        {
            get { return _LanguageManipulation; }
            set
            {
                if (_LanguageManipulation == value)
                    return;

                _LanguageManipulation = value;
                RaisePropertyChanged("LanguageManipulation");
            }
        }
        public void ResetAllLanguage_MeetingDefaultLanguageStatus()
        {
            // Clears IsMeetingDefaultLanguage on every loaded language, leaving the flag false for
            // all of them until one is set again.
            foreach (var language in AllLanguages)
                language.IsMeetingDefaultLanguage = false;
        }
    }
}
