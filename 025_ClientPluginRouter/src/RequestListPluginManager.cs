/*
 * Turns every part exported under the "ImportExportRequestListPlugin" contract into a ClientPlugin
 * wrapper and keeps one of them selected. The class is exported as "RequestListPluginRouter". When
 * the container has set RequestListPlugins, OnImportsSatisfied runs InitPlugins to number the
 * wrappers and select the first. Changes to SelectedPlugin are raised through PropertyChanged.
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

    [Export("RequestListPluginRouter")]
    public class RequestListPluginManager : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged
    {
        #region Members
        private IRequestListPlugin _SelectedPlugin;
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region PublicProperties
        public List<ClientPlugin> Plugins { get; set; }
        public IRequestListPlugin SelectedPlugin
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
        /// NonShared gives this manager its own plugin instances instead of shared ones. The
        /// property remains null before composition.
        /// </summary>
        [ImportMany("ImportExportRequestListPlugin", typeof(IRequestListPlugin), RequiredCreationPolicy = CreationPolicy.NonShared)]
        private IEnumerable<IRequestListPlugin> RequestListPlugins { get; set; }
        #endregion Properties

        #region ctor
        public RequestListPluginManager()
        {
            logger.Info("RequestListPluginManager: instantiated");
            
            SelectedPlugin = null;
            Plugins = new List<ClientPlugin>();
        }
        #endregion

        public ClientPlugin ToPlugin(IRequestListPlugin source)
        {
            // Compares PluginObject with == and returns null when no wrapper holds the given
            // plugin.
            return Plugins.FirstOrDefault(p => p.PluginObject == source);
        }

        public int GetNumberOfPlugins()
        {
            // Counts by enumerating the imports, so it fails with ArgumentNullException if
            // composition has not yet set them.
            return RequestListPlugins.Count();
        }

        public void InitPlugins()
        {
            // Replacing the list discards wrappers and selection flags from any previous
            // initialisation.
            Plugins = new List<ClientPlugin>();

            logger.Debug("RequestListPluginManager: hosting " + GetNumberOfPlugins().ToString() + "request list plugins");

            int idNum = 0;
            foreach (IRequestListPlugin item in RequestListPlugins)
            {
                try
                {
                    ClientPlugin plugin = new ClientPlugin();
                    // Numbers wrappers 0, 1, 2 in import order. If the step after the increment
                    // throws, that number is skipped.
                    plugin.Id = idNum++;
                    plugin.PluginObject = item;
                    Plugins.Add(plugin);
                }
                catch (Exception e)
                {
                    logger.Error(e, "RequestListPluginManager: Request list plugin failed to load");
                }

                // Written for each import, even one that failed to be wrapped.
                logger.Debug("RequestListPluginManager: plugin -> " + item);
            }

            // With no wrappers, nothing is selected and any earlier SelectedPlugin stays in place.
            if (Plugins != null && Plugins.Count > 0)
            {
                ClientPlugin clientPlugin = Plugins.FirstOrDefault();
                SelectedPlugin = (IRequestListPlugin)clientPlugin.PluginObject;
                clientPlugin.IsSelected = true;
            }

            // A null selection adds nothing to the concatenated message.
            logger.Debug("RequestListPluginManager: selected plugin is: " + SelectedPlugin);
        }



        public void OnImportsSatisfied()
        {
            InitPlugins();
        }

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
