/*
 * View model for one output group header in the routing grid, backed either by an AudioOutputGroup
 * or by a name-only placeholder. Clicks go out through static events shared by every instance, and
 * two clicks within 0.4 seconds also raise a double click.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing
{
    public class OutputGroupViewModel : PropertyChangedBase
    {
        public static event Action<string> OutputGroupSelected;
        public static event Action<string> OutputGroupDoubleClicked;

        private string _outputGroupName;
        public string OutputGroupDisplayName { get
            {
                return OutputGroupLangName ?? _outputGroupName;
            }
        }
        public string OutputGroupName
        {
            get => _outputGroupName;
            set
            {
                // A set language name blocks renames; only the display name's change is raised.
                if (OutputGroupLangName == null)
                {
                    _outputGroupName = value;
                    NotifyOfPropertyChange(() => OutputGroupDisplayName);
                }
            }
        }
        public string OutputGroupLangName { get; set; }
        public bool IsEmptyGroup { get; private set; }

        private bool _isSelected =false;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange(() => IsSelected);
            }
        }
        public ICollection<AudioOutput> AudioOutputs { get; set; }
        public AudioOutputGroupType AudioOutputGroupType { get; set; }

        public OutputGroupViewModel(AudioOutputGroup group)
        {
            _outputGroupName = group.Name;
            // The outputs are copied into a new list; a placeholder group leaves AudioOutputs
            // null.
            AudioOutputs = new List<AudioOutput>(group.Outputs);
            AudioOutputGroupType = group.Type;
        }

        public OutputGroupViewModel(string groupName)
        {
            _outputGroupName = groupName;
            IsEmptyGroup = true;
        }

        public void OnOutputGroupMouseLeftButtonDown()
        {
            // 4,000,000 ticks of 100 ns is 0.4 s. A quick second click raises the double click and
            // resets the timer, and the selected event follows every click.
            if (DateTime.Now.Ticks - _lastTicks < 4000000)
            {
                _lastTicks = 0;
                OutputGroupDoubleClicked.Invoke(OutputGroupName);
            }
            else
            {
                _lastTicks = DateTime.Now.Ticks;
            }
            OutputGroupSelected?.Invoke(OutputGroupName);
        }

        private long _lastTicks = 0;
    }
}
