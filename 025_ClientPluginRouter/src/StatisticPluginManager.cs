/*
 * Imports every part under the "ImportExportStatisticPlugin" contract, wraps each as a
 * ClientPlugin and selects the first. The class is exported as "StatisticPluginRouter".
 * GetStatisticPlugin looks a plugin up by ExportType directly in the imports, independent of the
 * selection. InitPlugins is private, so only OnImportsSatisfied, called once composition fills
 * StatisticPlugins, builds the wrapper list.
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
	[Export("StatisticPluginRouter")]
	public class StatisticPluginManager : IPartImportsSatisfiedNotification, System.ComponentModel.INotifyPropertyChanged
	{
		private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			var propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#region PublicProperties

		public List<ClientPlugin> Plugins { get; set; }

		private IStatisticPlugin _SelectedPlugin;

		public IStatisticPlugin SelectedPlugin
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
		/// NonShared gives this manager new plugin instances, and the property is null until
		/// composition sets it.
		/// </summary>
		[ImportMany("ImportExportStatisticPlugin", typeof(IStatisticPlugin), RequiredCreationPolicy = CreationPolicy.NonShared)]
		private IEnumerable<IStatisticPlugin> StatisticPlugins { get; set; }
		#endregion Properties

		public StatisticPluginManager()
		{
			logger.Info("StatisticPluginManager instantiated");

			SelectedPlugin = null;
			Plugins = new List<ClientPlugin>();
		}

		public IStatisticPlugin GetStatisticPlugin(ExportType type)
		{
			// Returns null when the imports are unset or empty. Otherwise the result is the first
			// plugin, in import order, whose Type equals the argument, or null if none does.
			if (StatisticPlugins != null && StatisticPlugins.Count() > 0)
			{
				return StatisticPlugins.FirstOrDefault(y => y.Type == type);
			}
			return null;
		}

		public ClientPlugin ToPlugin(IStatisticPlugin source)
		{
			return Plugins.FirstOrDefault(p => p.PluginObject == source);
		}

		public int GetNumberOfPlugins()
		{
			return StatisticPlugins.Count();
		}

		private void InitPlugins()
		{
			// Earlier wrappers and their IsSelected flags are dropped by the new list.
			Plugins = new List<ClientPlugin>();

			logger.Debug("StatisticManager: hosting "+GetNumberOfPlugins().ToString()+" statistic plugins");

			int idNum = 0;
			foreach (IStatisticPlugin item in StatisticPlugins)
			{
				try
				{
					ClientPlugin plugin = new ClientPlugin();
					// Ids run 0, 1, 2 in import order. A throw after the increment leaves a gap.
					plugin.Id = idNum++;
					plugin.PluginObject = item;
					Plugins.Add(plugin);
				}
				catch (Exception e)
				{
					logger.Error(e, "StatisticPluginManager: statistic export plugin fail to load");
				}

				logger.Debug("StatisticPluginManager: plugin -> " + item);
			}

			// Without any wrapper no selection is made, so SelectedPlugin keeps its earlier value,
			// which is null after construction.
			if (Plugins != null && Plugins.Count > 0)
			{
				ClientPlugin clientPlugin = Plugins.FirstOrDefault();
				SelectedPlugin = (IStatisticPlugin)clientPlugin.PluginObject;
				clientPlugin.IsSelected = true;
			}

			logger.Debug("StatisticPluginManager: selected plugin is：" + SelectedPlugin);
		}

		public void OnImportsSatisfied()
		{
			InitPlugins();
		}
	}
}
