/*
 * Builds a vertical channel of the routing grid: one routing node per input group for a single
 * output group, optionally filled from a channel's connection data. The node constructor
 * subscribes to the static RoutingNodeViewModel events and forwards, through this class's own
 * static events, only those that come from nodes of its output group.
 * UnloadVerticalChannelViewModel removes those handlers. Until then the static events keep the
 * instance reachable. The empty-channel constructor only creates placeholder nodes and subscribes
 * to nothing.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Services.AudioRouting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoCon.AudioApplication.Configuration.Routing
{
    public class VerticalChannelViewModel : PropertyChangedBase
    {
        #region Fields

        private IObservableCollection<RoutingNodeViewModel> _routingNodes;

        #endregion Fields

        #region Events
        /// <summary>
        /// Static, so one handler hears forwarded events from every instance. Each instance raises
        /// them only for nodes whose OutputGroupName equals its own.
        /// </summary>
        public static event Action<RoutingNodeViewModel> RoutingNodeOfVerticalChannelSelected;
        public static event Action<RoutingNodeViewModel> RoutingNodeOfVerticalChannelDoubleClicked;
        #endregion Events

        #region Properties

        public string ChannelName { get; private set; }
        public string OutputGroupName { get; set; }
        public bool IsEmpty { get; private set; }

        public IObservableCollection<RoutingNodeViewModel> RoutingNodes
        {
            get { return _routingNodes; }
            set
            {
                _routingNodes = value;
                NotifyOfPropertyChange(() => RoutingNodes);
            }
        }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Constructor for Nodes
        /// </summary>
        /// <param name="inputGroups"></param>
        /// <param name="outputGroup"></param>
        /// <param name="channel"></param>
        public VerticalChannelViewModel(IEnumerable<InputGroupViewModel> inputGroups, OutputGroupViewModel outputGroup, Channel channel)
        {
            RoutingNodes = new BindableCollection<RoutingNodeViewModel>();
            OutputGroupName = outputGroup.OutputGroupName;

            // One node is added per input group, empty groups included, in the order of
            // inputGroups, so node positions follow the input group order.
            foreach (var inputGroup in inputGroups)
            {
                if (inputGroup.IsEmptyGroup)
                {
                    // Empty input groups get a node built from the bool constructor with false,
                    // while the empty-channel constructor passes true. Real groups get a node that
                    // carries both the input group name and the output group name.
                    var emptyNode = new RoutingNodeViewModel(false);
                    emptyNode.IsShown = inputGroup.IsShown;
                    RoutingNodes.Add(emptyNode);
                }
                else
                {
                    var routingNode = new RoutingNodeViewModel(inputGroup.InputGroupName, OutputGroupName);
                    routingNode.IsShown = inputGroup.IsShown;
                    RoutingNodes.Add(routingNode);
                }
            }

            // A null channel leaves ChannelName null and every node at the values set above.
            if (channel != null)
            {
                ChannelName = channel.Name;

                foreach (var connectionNode in channel.InputNodes)
                {
                    // Nodes are matched by input group name, and the first match wins. Connection
                    // nodes with no matching group are ignored. Each property is assigned only
                    // when it differs, so its setter runs only for real changes.
                    var routingNode = RoutingNodes.FirstOrDefault(x => x.InputGroupName == connectionNode.AudioInputGroupName);
                    if (routingNode != null)
                    {
                        if (routingNode.State != connectionNode.State)
                        {
                            routingNode.State = connectionNode.State;
                        }
                        if (routingNode.IsLocked != connectionNode.IsLocked)
                        {
                            routingNode.IsLocked = connectionNode.IsLocked;
                        }
                        if (routingNode.MixValue != connectionNode.MixValue)
                        {
                            routingNode.MixValue = connectionNode.MixValue;
                        }
                    }
                }
            }
            // Each subscription here needs exactly one matching removal in
            // UnloadVerticalChannelViewModel.
            RoutingNodeViewModel.RoutingNodeSelected += RoutingNodeSelected;
            RoutingNodeViewModel.RoutingNodeDoubleClicked += RoutingNodeDoubleClicked;
        }

        /// <summary>
        /// Constructor for empty channel
        /// </summary>
        /// <param name="inputGroups"></param>
        public VerticalChannelViewModel(ICollection<InputGroupViewModel> inputGroups)
        {
            // Marks a placeholder column. OutputGroupName stays null and no event handlers are
            // attached.
            IsEmpty = true;

            RoutingNodes = new BindableCollection<RoutingNodeViewModel>();

            foreach (var inputGroup in inputGroups)
            {
                var emptyNode = new RoutingNodeViewModel(true);
                // Placeholder nodes are hidden for empty input groups as well as hidden ones,
                // while the other constructor copies IsShown unchanged.
                emptyNode.IsShown = inputGroup.IsShown && !inputGroup.IsEmptyGroup;
                RoutingNodes.Add(emptyNode);
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Pairs with the node constructor. Calling it on an empty channel has no effect, because
        /// removing a handler that was never added does nothing in C#.
        /// </summary>
        public void UnloadVerticalChannelViewModel()
        {
            RoutingNodeViewModel.RoutingNodeSelected -= RoutingNodeSelected;
            RoutingNodeViewModel.RoutingNodeDoubleClicked -= RoutingNodeDoubleClicked;
        }

        /// <summary>
        /// Writes only nodes that have the flag set, so other nodes get no setter call. The two
        /// methods below follow the same pattern.
        /// </summary>
        public void ResetRoutingNodeHorizontalCrossingInCurrentVerticalChannel()
        {
            foreach (var node in RoutingNodes)
            {
                if(node.IsHorizontalCrossing)
                {
                    node.IsHorizontalCrossing = false;
                }
            }
        }

        public void ResetRoutingNodeVerticalCrossingInCurrentVerticalChannel()
        {
            foreach (var node in RoutingNodes)
            {
                if (node.IsVerticalCrossing)
                {
                    node.IsVerticalCrossing = false;
                }
            }
        }

        public void ResetRoutingNodeSelectionInCurrentVerticalChannel()
        {
            foreach (var node in RoutingNodes)
            {
                if (node.IsSelected)
                {
                    node.IsSelected = false;
                }
            }
        }

        #endregion Methods

        #region Private Methods

        /// <summary>
        /// Every instance receives every node's event, so the output group check lets each one
        /// forward only its own nodes. The outer null check skips the comparison when nobody
        /// listens.
        /// </summary>
        private void RoutingNodeSelected(RoutingNodeViewModel node)
        {
            if (RoutingNodeOfVerticalChannelSelected != null)
            {
                if (node.OutputGroupName.Equals(OutputGroupName))
                {
                    RoutingNodeOfVerticalChannelSelected(node);
                }
            }
        }

        /// <summary>
        /// Uses the same filtering as RoutingNodeSelected, applied to double clicks.
        /// </summary>
        private void RoutingNodeDoubleClicked(RoutingNodeViewModel node)
        {
            if (RoutingNodeOfVerticalChannelDoubleClicked != null)
            {
                if (node.OutputGroupName.Equals(OutputGroupName))
                {
                    RoutingNodeOfVerticalChannelDoubleClicked(node);
                }
            }
        }

        #endregion Private Methods
    }
}
