/*
 * Keeps the client-application plugin state: a list of ClientPlugin wrappers, a selected plugin
 * whose changes are reported through PropertyChanged, and a lookup from a plugin object back to
 * its wrapper. The class exports itself under the contract name "ClientApplicationPluginManager".
 * RecursivePluginSearch builds directory catalogs over a whole folder tree, which a composition
 * container can read parts from.
 */
using ClientPluginShared;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;

namespace ClientPluginRouter
{
    [Export("ClientApplicationPluginManager")]
    public class ClientApplicationPluginManager : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged
    {
        #region Members
        private IClientApplicationPlugin _SelectedPlugin;
        public CompositionContainer _container;
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region PublicProperties
        public List<ClientPlugin> Plugins { get; set; }
        public IClientApplicationPlugin SelectedPlugin
        {
            get
            {
                return _SelectedPlugin;
            }

            set
            {
                // Assigning the current non-null plugin again returns without notifying. When the
                // current value is null, even setting null again raises the event, because the
                // check needs a current value to compare.
                if (_SelectedPlugin != null && _SelectedPlugin.Equals(value))
                {
                    return;
                }

                _SelectedPlugin = value;
                RaisePropertyChanged("SelectedPlugin");
            }
        }
        #endregion Properties

        #region ctor
        public ClientApplicationPluginManager()
        {
            logger.Info("ClientApplicationPluginManager: instantiated");

            SelectedPlugin = null;
            Plugins = new List<ClientPlugin>();
        }
        #endregion

        #region Methods
        public ClientPlugin ToPlugin(IClientApplicationPlugin source)
        {
            // Finds the wrapper by comparing PluginObject with ==. With no match or an empty list
            // the result is null.
            return Plugins.FirstOrDefault(p => p.PluginObject == source);
        }

        public void InitPlugins()
        {
        }

        public void OnImportsSatisfied()
        {
        }

        private void RecursivePluginSearch(DirectoryInfo dirInfo, AggregateCatalog catalog)
        {
            // Each folder's catalog is added before those of its children, so catalogs arrive in
            // depth-first, parent-first order. For example, a root with two subfolders, one of
            // which holds a further folder, yields four catalogs.
            catalog.Catalogs.Add(new DirectoryCatalog(dirInfo.FullName));

            DirectoryInfo[] subDirs = dirInfo.GetDirectories();
            if (subDirs != null && subDirs.Count() > 0)
            {
                foreach (DirectoryInfo sub in subDirs)
                {
                    RecursivePluginSearch(sub, catalog);
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            // The local copy means that a handler unsubscribing between the check and the call
            // cannot leave a null delegate to invoke.
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
