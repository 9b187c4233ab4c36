/*
 * Wraps every part exported under the "ImportExportMeetingPlugin" contract as a ClientPlugin and
 * tracks one of them as the selected meeting plugin. The class is exported as
 * "MeetingPluginRouter". After the container fills MeetingPlugins, OnImportsSatisfied calls
 * InitPlugins, which builds the wrappers and selects the first one. Selection changes are
 * announced through PropertyChanged.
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

    [Export("MeetingPluginRouter")]
    public class MeetingPluginManager : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged
    {
        #region Members
        private IMeetingPlugin _SelectedPlugin;
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        #region PublicProperties
        public List<ClientPlugin> Plugins { get; set; }
        public IMeetingPlugin SelectedPlugin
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
        /// NonShared asks the container for fresh instances for this manager. The sequence is null
        /// until composition assigns it.
        /// </summary>
        [ImportMany("ImportExportMeetingPlugin", typeof(IMeetingPlugin), RequiredCreationPolicy = CreationPolicy.NonShared)]
        private IEnumerable<IMeetingPlugin> MeetingPlugins { get; set; }
        #endregion Properties

        #region ctor
        public MeetingPluginManager()
        {
            logger.Info("MeetingPluginManager: instantiated");

            SelectedPlugin = null;
            Plugins = new List<ClientPlugin>();
        }
        #endregion

        #region Methods
        public ClientPlugin ToPlugin(IMeetingPlugin source)
        {
            return Plugins.FirstOrDefault(p => p.PluginObject == source);
        }

        public int GetNumberOfPlugins()
        {
            // Enumerates the imports on each call. It needs MeetingPlugins to have been set, since
            // Count() on null throws ArgumentNullException.
            return MeetingPlugins.Count();
        }

        public void InitPlugins()
        {
            // Rebuilds from scratch, so wrappers from an earlier call and their IsSelected flags
            // are discarded.
            Plugins = new List<ClientPlugin>();

            logger.Debug("MeetingPluginManager: hosting " + GetNumberOfPlugins().ToString() + " meeting plugins");

            int idNum = 0;
            foreach (IMeetingPlugin item in MeetingPlugins)
            {
                try
                {
                    ClientPlugin plugin = new ClientPlugin();
                    // Ids run 0, 1, 2 and so on in import order. The increment happens before
                    // anything that could throw, so a failed wrapper still consumes its number.
                    plugin.Id = idNum++;
                    plugin.PluginObject = item;
                    Plugins.Add(plugin);
                }
                catch (Exception e)
                {
                    logger.Error(e, "MeetingPluginManager: meeting plugin failed to load");
                }
                // Logged for every import, whether or not its wrapper was added.
                logger.Debug("MeetingPluginManager: plugin -> " + item);
            }

            // Selects only when at least one wrapper exists. Otherwise SelectedPlugin keeps
            // whatever value it had before.
            if (Plugins != null && Plugins.Count > 0)
            {
                ClientPlugin clientPlugin = Plugins.FirstOrDefault();
                SelectedPlugin = (IMeetingPlugin)clientPlugin.PluginObject;
                clientPlugin.IsSelected = true;
            }

            // With no selection, concatenating null adds nothing, so the message ends right after
            // the colon.
            logger.Debug("MeetingPluginManager: selected plugin is: " + SelectedPlugin);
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
