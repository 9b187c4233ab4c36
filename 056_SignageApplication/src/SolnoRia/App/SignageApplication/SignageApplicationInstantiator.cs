/*
 * Exposes the signage application to a plugin host through MEF, supplying a display name, a
 * localized description, an icon, a sort order and a localized launch caption. Its two commands
 * are created lazily on first read. Both commands start a new process from the file of the
 * assembly that contains this class.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using WPFLocalizeExtension.Extensions;
using System.ComponentModel.Composition;
using ClientPluginShared;

using SolnoRia.ClientFramework.ViewModel;
using System.Diagnostics;




namespace SolnoRia.App.SignageApplication
{
    /// <summary>
    /// Importers must ask for this contract name together with IClientApplicationPlugin to receive
    /// this class.
    /// </summary>
    [Export("ImportExportClientApplicationPlugin", typeof(IClientApplicationPlugin))]
    public class SignageApplicationInstantiator : IClientApplicationPlugin
    {

        /// <summary>
        /// Created on the first read of the matching property and reused afterwards.
        /// </summary>
        private RelayCommand _StartMainApplicationCmd;
        private RelayCommand _StartInstanceCmd;

        #region Implementing Interface

        public string ApplicationName => "Signage Application";

        public string Description
        {
            get
            {
                string description;
                // Resolved on every read, so the text follows the current localization culture.
                new LocTextExtension("Localization:Clients:DescriptionSignageApplication").ResolveLocalizedValue(out description);
                return description;
            }
        }

        public string Category => "Category";

        public int OrderNumber => 40;

        /// <summary>
        /// Needs a running Application, and FindResource throws if no resource with this key can be
        /// found.
        /// </summary>
        public ImageSource ApplicationIcon => (ImageSource)Application.Current.FindResource("Signage64");

        public List<string> Posibilities
        {
            get
            {
                string start;
                new LocTextExtension("Localization:Clients:Start").ResolveLocalizedValue(out start);
                // The list always holds a single entry: the localized start word plus the fixed
                // name, so "Start" gives "Start Signage Application".
                return new List<string>{start + " Signage Application" };
            }
        }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        public ICommand StartMainApplicationCmd => _StartMainApplicationCmd ?? (_StartMainApplicationCmd = new RelayCommand(param => StartMainApplication()));
        public ICommand StartInstanceCmd => _StartInstanceCmd ?? (_StartInstanceCmd = new RelayCommand(param => StartInstance(param)));

        public void StartMainApplication()
        {

            Process.Start(Assembly.GetAssembly(typeof(SignageApplicationInstantiator)).Location);

        }

        public void StartInstance(object param)
        {


            // The parameter is not used, so this does the same as StartMainApplication.
            Process.Start(Assembly.GetAssembly(typeof(SignageApplicationInstantiator)).Location);

        }
        #endregion
    }
}
