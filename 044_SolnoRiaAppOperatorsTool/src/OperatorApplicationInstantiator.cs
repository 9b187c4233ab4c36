/*
 * Presents the operator tool as a client application plugin that MEF can find through the export
 * below. It supplies a fixed name, category and order number, a localized description and start
 * text, and an icon taken from the application resources. Both commands are built lazily on first
 * read and then cached. Each command starts a new process from the file of the assembly that holds
 * this class, so the two start paths behave the same and the command parameter goes unused.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// MEF matches importers against both this contract name and the plugin interface type, so
    /// renaming either string or type hides the plugin from them.
    /// </summary>
    [System.ComponentModel.Composition.Export("ImportExportClientApplicationPlugin", typeof(ClientPluginShared.IClientApplicationPlugin))]
    public class OperatorApplicationInstantiator : ClientPluginShared.IClientApplicationPlugin
    {

        #region fields

        private RelayCommand _StartMainApplicationCmd;
        private RelayCommand _StartInstanceCmd;

        #endregion


        #region properties

        public string ApplicationName
        {
            get
            {
                return "Operator Application";
            }
        }

        public string Description
        {
            get
            {
                string prot;
                // The text is looked up again on every get instead of being cached, and it comes
                // back through the out parameter.
                new LocTextExtension("Localization:Clients:DescriptionOperatorTool").ResolveLocalizedValue(out prot);
                return prot;
            }
        }

        public string Category
        {
            get
            {
                return "Category";
            }
        }

        public int OrderNumber
        {
            get
            {
                return 30;
            }
        }

        public ImageSource ApplicationIcon
        {
            get
            {
                // FindResource throws when no resource with this key is reachable from the
                // application, so the key must exist in its resources.
                return (ImageSource)Application.Current.FindResource("OperatorsTool64");
            }
        }

        public List<string> Posibilities
        {
            get
            {
                string prot;
                new LocTextExtension("Localization:Clients:Start").ResolveLocalizedValue(out prot);
                // The list has one entry: the localized start word plus a fixed English suffix.
                // For example, if the key resolves to "Start", the entry is "Start Operator
                // Application".
                return new List<string>() { prot + " Operator Application" };
            }
        }

        public ICommand StartMainApplicationCmd
        {
            get
            {
                // Built once and reused, so every binding that reads this property gets the same
                // command instance.
                if (_StartMainApplicationCmd == null)
                    _StartMainApplicationCmd = new RelayCommand(
                        delegate (object param)
                        {
                            StartMainApplication();
                        });
                return _StartMainApplicationCmd;
            }
        }

        public ICommand StartInstanceCmd
        {
            get
            {
                if (_StartInstanceCmd == null)
                    _StartInstanceCmd = new RelayCommand(
                        delegate (object param)
                        {
                            StartInstance(param);
                        });
                return _StartInstanceCmd;
            }
        }

        #endregion


        #region functions

        public void StartMainApplication()
        {               
            // Each call launches another process from this assembly's file path and does not check
            // for one that is already running.
            Process.Start(Assembly.GetAssembly(typeof(OperatorApplicationInstantiator)).Location);
        }

        public void StartInstance(object param)
        {
            Process.Start(Assembly.GetAssembly(typeof(OperatorApplicationInstantiator)).Location);
        }

        #endregion
    }
}
