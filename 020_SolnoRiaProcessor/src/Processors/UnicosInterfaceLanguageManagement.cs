/*
 * Offers a fixed table of UniCos interface languages and keeps the chosen language id in the
 * config-server setting CD_CHANGE_INTERFACE_LANGUAGE. Reads go through
 * CurrentUnicosInterfaceLanguageSetting, which seeds the setting with 0 when it is absent.
 * SetUnicosInterfaceLanguage stores a new id, and only while a meeting is running does it also
 * push that id to the system through NotifyUnicosInterfaceLanguage.
 */
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess.Dto.Unicos;

namespace SolnoRia.Processor.Processors
{
    public class UnicosInterfaceLanguageManagement
    {
        private readonly DataDealer _dealer;

        /// <summary>
        /// Built once in the constructor. The ids run from 0 to 34 and are the values stored in the
        /// setting, so lookups match on Id rather than on list position.
        /// </summary>
        public readonly ICollection<UnicosInterfaceLanguage> UnicosInterfaceLanguages;

        /// <summary>
        /// The getter rereads the setting on every access. Only a null setting is first written as
        /// 0, which is English in the table; an empty or non-numeric stored value makes int.Parse
        /// throw FormatException.
        /// </summary>
        public int CurrentUnicosInterfaceLanguageSetting { get {
            if (_settingsHelper.GetSetting("CD_CHANGE_INTERFACE_LANGUAGE") == null)
            {
                _settingsHelper.ChangeSetting("CD_CHANGE_INTERFACE_LANGUAGE", 0);
            }

            return int.Parse(_settingsHelper.GetSetting("CD_CHANGE_INTERFACE_LANGUAGE"));
        } 
            // Unlike SetUnicosInterfaceLanguage, this setter never notifies the system, even while
            // a meeting is running.
            set { _settingsHelper.ChangeSetting("CD_CHANGE_INTERFACE_LANGUAGE", value); } }


        private readonly SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        public UnicosInterfaceLanguageManagement(DataDealer dealer)
        {
            // Name is each language in its own spelling, and EngName is the label kept beside it.
            UnicosInterfaceLanguages = new List<UnicosInterfaceLanguage>
            {
                new UnicosInterfaceLanguage() { Id = 0, Name = "English", EngName= "English" },
                new UnicosInterfaceLanguage() { Id = 1, Name = "Suomi", EngName= "Finnish" },
                new UnicosInterfaceLanguage() { Id = 2, Name = "Italiano", EngName= "Italian" },
                new UnicosInterfaceLanguage() { Id = 3, Name = "русский", EngName= "Russian" },
                new UnicosInterfaceLanguage() { Id = 4, Name = "Deutsch", EngName= "German" },
                new UnicosInterfaceLanguage() { Id = 5, Name = "العربية", EngName= "Arabic" },
                new UnicosInterfaceLanguage() { Id = 6, Name = "中文", EngName= "Chinese" },
                new UnicosInterfaceLanguage() { Id = 7, Name = "Français", EngName= "French" },
                new UnicosInterfaceLanguage() { Id = 8, Name = "日本語", EngName= "Japanese" },
                new UnicosInterfaceLanguage() { Id = 9, Name = "한국의", EngName= "Korean" },
                new UnicosInterfaceLanguage() { Id = 10, Name = "Việt", EngName= "Vietnamese" },
                new UnicosInterfaceLanguage() { Id = 11, Name = "Português", EngName= "Portuguese" },
                new UnicosInterfaceLanguage() { Id = 12, Name = "Nederlands", EngName= "Dutch" },
                new UnicosInterfaceLanguage() { Id = 13, Name = "中文(繁體)", EngName= "Traditional Chinese" },
                new UnicosInterfaceLanguage() { Id = 14, Name = "Беларуская мова", EngName= "Belarussian" },
                new UnicosInterfaceLanguage() { Id = 15, Name = "Dansk", EngName= "Danish" },
                new UnicosInterfaceLanguage() { Id = 16, Name = "Español", EngName= "Español" },
                new UnicosInterfaceLanguage() { Id = 17, Name = "فارسی", EngName= "Persian" },
                new UnicosInterfaceLanguage() { Id = 18, Name = "עברית", EngName= "Hebrew" },
                new UnicosInterfaceLanguage() { Id = 19, Name = "Қазақ", EngName= "Kazakh" },
                new UnicosInterfaceLanguage() { Id = 20, Name = "Norsk", EngName= "Norwegian" },
                new UnicosInterfaceLanguage() { Id = 21, Name = "Polski", EngName= "Polish" },
                new UnicosInterfaceLanguage() { Id = 22, Name = "Română", EngName= "Romanian" },
                new UnicosInterfaceLanguage() { Id = 23, Name = "ไทย", EngName= "Thai" },
                new UnicosInterfaceLanguage() { Id = 24, Name = "Türkçe", EngName= "Turkish" },
                new UnicosInterfaceLanguage() { Id = 25, Name = "Українська", EngName= "Ukrainian" },
                new UnicosInterfaceLanguage() { Id = 26, Name = "O'zbekcha", EngName= "Uzbek" },
                new UnicosInterfaceLanguage() { Id = 27, Name = "Svenska", EngName= "Swedish" },
                new UnicosInterfaceLanguage() { Id = 28, Name = "Latviešu", EngName= "Latvian" },
                new UnicosInterfaceLanguage() { Id = 29, Name = "Lietuvių kalba", EngName= "Lithuanian" },
                new UnicosInterfaceLanguage() { Id = 30, Name = "हिन्दी", EngName= "Hindi" },
                new UnicosInterfaceLanguage() { Id = 31, Name = "crnogorski", EngName= "Montenegrin" },
                new UnicosInterfaceLanguage() { Id = 32, Name = "српски", EngName= "Serbian" },
                new UnicosInterfaceLanguage() { Id = 33, Name = "Hrvatski", EngName= "Croatian" },
                new UnicosInterfaceLanguage() { Id = 34, Name = "Монгол хэл", EngName= "Mongolian" },
            };
            _dealer = dealer;
        }

        public ICollection<UnicosInterfaceLanguage> GetUnicosInterfaceLanguages()
        {
            return UnicosInterfaceLanguages;
        }

        public UnicosInterfaceLanguage GetUnicosInterfaceLanguage()
        {
            // Returns null when the stored id has no entry in the table, for example 35; ids in
            // the fixed table are unique, so SingleOrDefault finds at most one match.
            return UnicosInterfaceLanguages.SingleOrDefault(o => o.Id == CurrentUnicosInterfaceLanguageSetting);
        }

        public void SetUnicosInterfaceLanguage(int id)
        {
            _settingsHelper.ChangeSetting("CD_CHANGE_INTERFACE_LANGUAGE", id.ToString());

            // Outside a running meeting the new id is only stored, and nothing reaches the units
            // until NotifyUnicosInterfaceLanguage is called.
            if (_dealer.Data.IsMeetingRunning)
            {
                NotifyUnicosInterfaceLanguage();
            }
        }

        public void NotifyUnicosInterfaceLanguage()
        {
            // Reads the id back from the setting instead of taking a parameter, so it always sends
            // what is stored, or 0 if nothing was set.
            _dealer.NotifyToSystem.SetUnicosInterfaceLanguage(CurrentUnicosInterfaceLanguageSetting);
        }
    }
}
