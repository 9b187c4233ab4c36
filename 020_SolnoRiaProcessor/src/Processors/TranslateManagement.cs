/*
 * Serves language data and forwards startup-screen settings. GetAllLanguages reads every language
 * with its IconData through a short-lived entity context. On any failure it logs and returns an
 * empty list, so an error looks the same as having no languages. SetUnicosStartupScreen passes its
 * five values unchanged to the dealer's system notifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using NLog;

namespace SolnoRia.Processor.Processors
{
    public class TranslateManagement
    {
        public TranslateManagement(DataDealer dataDealer)
        {
            Dealer = dataDealer;
        }

        public DataDealer Dealer;

        public List<Language> GetAllLanguages()
        {
            try
            {
                using (var context = new CoCoSEntities())
                {
                    // With lazy loading off, the returned languages carry only what Include loaded
                    // once the context is disposed.
                    context.ContextOptions.LazyLoadingEnabled = false;
                    return context.LanguageSet.Include("IconData").ToList();
                }
            }
            catch (Exception exception)
            {
                logger.Error(exception, exception.Message);
                return new List<Language>();
            }
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public void SetUnicosStartupScreen(int backgrouondColor, int fontColor, int fontSize, String logoPosition, String logoPath)
        {
            Dealer.NotifyToSystem.SetUnicosStartupScreen(backgrouondColor, fontColor, fontSize, logoPosition, logoPath);
        }

        protected SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);
    }
}
