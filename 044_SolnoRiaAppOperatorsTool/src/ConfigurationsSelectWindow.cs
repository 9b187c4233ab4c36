/*
 * Builds a small window in code that lists the configurations of one kind as id and name pairs and
 * activates the one the operator picks. Each public constructor gives the private constructor
 * three delegates: one lists the configurations, one activates an id, and one has the adaptor read
 * the active configuration again. The list is read once, when the window is built. When an item is
 * selected, clicking Activate activates it, refreshes, and then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ErsViewModel;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Services.AudioRouting;
using SolnoRia.ClientFramework.Services.Interpretation;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>
    /// The three kinds. The chosen kind's name also becomes the window's title.
    /// </summary>
    public enum ConfigurationType
    {
        Audio,
        Interpreter,
        Video
    }

    /// <summary>
    /// The room's configurations of one kind (audio routing, interpretation or video), as the room service lists
    /// them; the chosen one becomes the room's active configuration. The room service offers the video
    /// configurations over REST only, so none are listed for video.
    /// </summary>
    public class ConfigurationsSelectWindow : Window
    {
        /// <summary>
        /// Each row shows the pair's Value, the configuration name. The Key, the id, is what gets
        /// activated.
        /// </summary>
        private readonly ListBox _configurations = new ListBox { DisplayMemberPath = "Value", MinHeight = 200 };

        public ConfigurationsSelectWindow(ClientCore clientCore, AudioRoutingVmAdaptor adaptor)
            : this(ConfigurationType.Audio, () => Service<IAudioRoutingService>.Use(s => s.GetAudioRoutingConfigurations()).ToDictionary(c => c.Id, c => c.Name),
                id => Service<IAudioRoutingService>.Use(s => s.ChangeActiveConfiguration(id)), adaptor.GetActiveConfiguration)
        {
        }

        public ConfigurationsSelectWindow(ClientCore clientCore, InterpretationVmAdaptor adaptor)
            : this(ConfigurationType.Interpreter, () => Service<IInterpretationService>.Use(s => s.GetInterpretationConfigurations()).ToDictionary(c => c.Id, c => c.Name),
                id => Service<IInterpretationService>.Use(s => s.ChangeActiveConfiguration(id)), adaptor.GetActiveConfiguration)
        {
        }

        /// <summary>
        /// Here the list is always empty, so nothing can be selected and Activate never reaches the
        /// activation delegate.
        /// </summary>
        public ConfigurationsSelectWindow(ClientCore clientCore, VideoVmAdaptor adaptor)
            : this(ConfigurationType.Video, () => new Dictionary<int, string>(), id => { }, adaptor.GetActiveConfiguration)
        {
        }

        private ConfigurationsSelectWindow(ConfigurationType type, Func<Dictionary<int, string>> list, Action<int> activate, Action refresh)
        {
            ViewModel = new SelectViewModel { CurrentConfiguration = type };
            Title = type.ToString();
            SizeToContent = SizeToContent.WidthAndHeight;
            _configurations.ItemsSource = list();
            var activateButton = new Button { Content = LocalTextHelper.GetLocText("Activate") };
            activateButton.Click += (s, e) =>
            {
                // With nothing selected, the click does nothing and the window stays open.
                if (_configurations.SelectedItem is KeyValuePair<int, string> configuration)
                {
                    activate(configuration.Key);
                    // The refresh runs after the activation, so the adaptor reads the
                    // configuration that was just made active.
                    refresh();
                    Close();
                }
            };
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(_configurations);
            panel.Children.Add(activateButton);
            Content = panel;
        }

        public SelectViewModel ViewModel { get; }

        public class SelectViewModel
        {
            public ConfigurationType CurrentConfiguration { get; set; }
        }
    }
}
