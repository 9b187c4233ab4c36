/*
 * View model for one cell of the routing grid where an input group meets an output group, holding
 * its state, mix value and lock, or else an empty spacer cell. Clicks go out through static events
 * shared by every node. GetAudioRoutingNode turns a cell back into the AudioRoutingNode used by
 * the service model.
 */
using System;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing
{
    public class RoutingNodeViewModel : PropertyChangedBase
    {
        public static event Action<RoutingNodeViewModel> RoutingNodeSelected;
        public static event Action<RoutingNodeViewModel> RoutingNodeDoubleClicked;

        public string InputGroupName { get; set; }
        public string OutputGroupName { get; set; }

        /// <summary>
        /// Set only by the spacer constructor, which makes exactly one of the two orientation flags
        /// true.
        /// </summary>
        public bool IsEmptyNode { get; private set; }
        public bool IsVerticalEmpty { get; private set; }
        public bool IsHorizontalEmpty { get; private set; }

        public bool IsLocked { get; set; }

        private AudioRoutingNodeState _state;
        public AudioRoutingNodeState State
        {
            get => _state;
            set
            {
                _state = value;
                NotifyOfPropertyChange(() => State);
            }
        }

        private int _mixValue;
        public int MixValue
        {
            get => _mixValue;
            set
            {
                _mixValue = value;
                NotifyOfPropertyChange(() => MixValue);
            }
        }

        private bool _isSelected = false;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }

        private bool _isShown = true;
        public bool IsShown
        {
            get => _isShown;
            set
            {
                _isShown = value;
                NotifyOfPropertyChange(() => IsShown);
            }
        }

        private bool _isHorizontalCrossing = false;
        public bool IsHorizontalCrossing
        {
            get => _isHorizontalCrossing;
            set
            {
                _isHorizontalCrossing = value;
                NotifyOfPropertyChange(() => IsHorizontalCrossing);
            }
        }

        private bool _isVerticalCrossing = false;
        public bool IsVerticalCrossing
        {
            get => _isVerticalCrossing;
            set
            {
                _isVerticalCrossing = value;
                NotifyOfPropertyChange(() => IsVerticalCrossing);
            }
        }

        /// <summary>
        /// A real cell starts Off, unlocked, with mix value 0.
        /// </summary>
        public RoutingNodeViewModel(string inputGroupName, string outputGroupName)
        {
            InputGroupName = inputGroupName;
            OutputGroupName = outputGroupName;
            State = AudioRoutingNodeState.Off;
            IsLocked = false;
            MixValue = 0;
        }

        /// <summary>
        /// Spacer cell: it has no group names, and State keeps its default.
        /// </summary>
        public RoutingNodeViewModel(bool isVerticalEmpty)
        {
            IsEmptyNode = true;
            IsVerticalEmpty = isVerticalEmpty;
            IsHorizontalEmpty = !IsVerticalEmpty;
        }

        public void OnRoutingNodeMouseLeftButtonDown()
        {
            // Selection is raised only for an unselected, non-empty node, so clicking a node that
            // is already selected raises nothing here.
            if(!IsSelected && !IsEmptyNode)
            {
                RoutingNodeSelected?.Invoke(this);
            }
            // Within 0.4 s (4,000,000 ticks of 100 ns) of the previous click, the double click
            // fires only if the node is selected by then. The timer resets to zero either way, so
            // a third quick click starts over.
            if (DateTime.Now.Ticks - _lastTicks < 4000000)
            {
                _lastTicks = 0;
                if (IsSelected)
                {
                    RoutingNodeDoubleClicked?.Invoke(this);
                }
            }
            else
            {
                _lastTicks = DateTime.Now.Ticks;
            }
        }

        private long _lastTicks = 0;

        /// <summary>
        /// Only the input group name, lock, mix value and state are copied; OutputGroupName and the
        /// display flags are left out.
        /// </summary>
        public AudioRoutingNode GetAudioRoutingNode()
        {
            var retval = new AudioRoutingNode()
            {
                AudioInputGroupName = InputGroupName,
                IsLocked = IsLocked,
                MixValue = MixValue,
                State = State
            };
            return retval;
        }
    }
}
