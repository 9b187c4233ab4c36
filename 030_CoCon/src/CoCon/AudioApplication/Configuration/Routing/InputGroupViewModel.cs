/*
 * View model for one input group header in the routing grid, backed either by an AudioInputGroup
 * or by a placeholder built from a name. Clicks are reported through static events shared by every
 * instance and carry the group name. A second click within 0.4 seconds also counts as a double
 * click.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing
{
    public class InputGroupViewModel : PropertyChangedBase
    {
        public static event Action<string> InputGroupSelected;
        public static event Action<string> InputGroupDoubleClicked;

        private string _inputGroupName;        
        public string InputGroupDisplayName { get
            {
                // A language name, when set, wins over the group name.
                return InputGroupLangName ?? _inputGroupName;
            }
        }
        public string InputGroupName
        {
            get => _inputGroupName;
            set
            {
                // Once a language name is set, renames are ignored. Only the display name's change
                // is raised, not InputGroupName's.
                if (InputGroupLangName == null)
                {
                    _inputGroupName = value;
                    NotifyOfPropertyChange(() => InputGroupDisplayName);
                }
            }
        }
        public string InputGroupLangName { get; set; }
        public bool IsEmptyGroup { get; private set; }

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

        public ICollection<AudioInput> AudioInputs { get; set; }
        public AudioInputGroupType AudioInputGroupType {get;set;}

        public InputGroupViewModel(AudioInputGroup group)
        {
            _inputGroupName = group.Name;
            // The inputs are copied into a new list, so adding or removing inputs here leaves
            // group.Inputs unchanged.
            AudioInputs = new List<AudioInput>(group.Inputs);
            AudioInputGroupType = group.Type;
        }

        public InputGroupViewModel(string groupName)
        {
            _inputGroupName = groupName;
            // Placeholder group: AudioInputs stays null.
            IsEmptyGroup = true;
        }

        public void OnInputGroupMouseLeftButtonDown()
        {
            // Ticks are 100 ns each, so 4,000,000 ticks is 0.4 s. Clicks at 0 s and 0.3 s raise a
            // double click and reset the timer to zero, so a third quick click starts a new pair.
            // The selected event follows every click.
            if(DateTime.Now.Ticks - _lastTicks < 4000000)
            {
                _lastTicks = 0;
                InputGroupDoubleClicked.Invoke(InputGroupName);
            }
            else
            {
                _lastTicks = DateTime.Now.Ticks;
            }
            InputGroupSelected?.Invoke(InputGroupName);
        }
        private long _lastTicks = 0;
    }
}
