/*
 * Gathers every part exported under the "ImportExportDelegateListPlugin" contract and exposes the
 * parts as ClientPlugin wrappers, one of which is selected. The class is itself exported as
 * "DelegateListPluginRouter". Once the container sets DelegateListPlugins, OnImportsSatisfied runs
 * InitPlugins, which rebuilds the wrapper list and selects the first entry. Listeners learn of
 * selection changes through PropertyChanged.
 */
using ClientPluginShared;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;

namespace ClientPluginRouter
{
    [Export("DelegateListPluginRouter")]
    public class DelegateListPluginManager : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged
    {
        #region Members
        private IDelegateListPlugin _SelectedPlugin;
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region PublicProperties
        public List<ClientPlugin> Plugins { get; set; }
        public IDelegateListPlugin SelectedPlugin
        {
            get
            {
                return _SelectedPlugin;
            }

            set
            {
                if (_SelectedPlugin != null && _SelectedPlugin.Equals(value))
                {
                    return;
                }

                _SelectedPlugin = value;
                RaisePropertyChanged("SelectedPlugin");
            }
        }
        /// <summary>
        /// NonShared makes the container create new plugin instances for this importer rather than
        /// reuse shared ones. The property stays null until composition sets it.
        /// </summary>
        [ImportMany("ImportExportDelegateListPlugin", typeof(IDelegateListPlugin), RequiredCreationPolicy = CreationPolicy.NonShared)]
        private IEnumerable<IDelegateListPlugin> DelegateListPlugins { get; set; }
        #endregion Properties

        #region ctor
        public DelegateListPluginManager()
        {
            logger.Info("DelegateListPluginManager: instantiated");

            SelectedPlugin = null;
            Plugins = new List<ClientPlugin>();
        }
        #endregion

        #region methods
        public ClientPlugin ToPlugin(IDelegateListPlugin source)
        {
            return Plugins.FirstOrDefault(p => p.PluginObject == source);
        }

        public int GetNumberOfPlugins()
        {
            // Count() enumerates the imported sequence, so composition must already have set
            // DelegateListPlugins; on null it throws ArgumentNullException.
            return DelegateListPlugins.Count();
        }

        public void InitPlugins()
        {
            // A new list replaces the old one, which drops wrappers and IsSelected flags from any
            // earlier run. Callers still holding the previous list keep seeing it.
            Plugins = new List<ClientPlugin>();

            logger.Debug("DelegateListPluginManager: hosting "+GetNumberOfPlugins().ToString()+" delegatelist plugins");

            int idNum = 0;
            foreach (IDelegateListPlugin item in DelegateListPlugins)
            {
                try
                {
                    ClientPlugin plugin = new ClientPlugin();
                    
                    // Ids follow enumeration order, so three plugins get 0, 1 and 2. A failure
                    // after the increment still uses up its number and leaves a gap.
                    plugin.Id = idNum++;
                    plugin.PluginObject = item;
                    Plugins.Add(plugin);
                }
                catch (Exception e)
                {
                    logger.Error(e, "DelegateListPluginManager: delegatelist plugin failed to load");
                }

                // Runs for every import, including one whose wrapper failed above.
                logger.Debug("DelegateListPluginManager: plugin -> " + item);
            }

            var sel = Plugins.FirstOrDefault();
            if (sel != null)
            {
                // Casts back to the imported interface. The setter raises PropertyChanged unless
                // this plugin already was the selection.
                SelectedPlugin = (IDelegateListPlugin)sel.PluginObject;
                sel.IsSelected = true;
                logger.Debug("DelegateListPluginManager: selected plugin is: " + SelectedPlugin);
            }
            else
            {
                // SelectedPlugin is left unchanged here, so an earlier selection survives an empty
                // import.
                logger.Warn("Not found any plugin for IDelegateListPlugin");
            }
        }


        public void OnImportsSatisfied()
        {
            InitPlugins();
        }
        #endregion

        #region EventStuff
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
