/*
 * Holds one named group of put view models as a bindable collection and copies a list control's
 * selection into their IsSelected flags. The constructor copies the given items into a new
 * BindableCollection. OnAudioPutsSelectionChanged takes the control's SelectionChangedEventArgs.
 * It first clears IsSelected on removed items and then sets it on added ones.
 */
using Caliburn.Micro;
using CoCon.Client.Framework.Services.AudioRouting;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    public class AudioPutsViewModel<TPutViewModel, TPut> : PropertyChangedBase where TPutViewModel : AudioPutViewModel<TPut>
    {
        private IObservableCollection<TPutViewModel> _audioPuts;

        public string TypeName { get; set; }

        public bool NeedToHide { get; set; }

        public IObservableCollection<TPutViewModel> AudioPuts
        {
            get { return _audioPuts; }
            set
            {
                _audioPuts = value;
                NotifyOfPropertyChange(() => AudioPuts);
            }
        }

        public AudioPutsViewModel(string typeName, ICollection<TPutViewModel> audioPuts)
        {
            AudioPuts = new BindableCollection<TPutViewModel>(audioPuts);
            TypeName = typeName;
        }

        public void OnAudioPutsSelectionChanged(SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                foreach (var item in e.RemovedItems)
                {
                    // Items are matched by Name rather than by reference. If several items share a
                    // name, only the first is updated, and items with no match are ignored. An
                    // item that is not a TPutViewModel makes the cast throw.
                    var itemOfOwnListViewModel = AudioPuts.FirstOrDefault(x => x.Name == ((TPutViewModel)item).Name);
                    if (itemOfOwnListViewModel != null)
                    {
                        itemOfOwnListViewModel.IsSelected = false;
                    }
                }
            }

            // Added items are handled after removed ones, so an item named in both lists ends up
            // selected.
            if (e.AddedItems.Count > 0)
            {
                foreach (var item in e.AddedItems)
                {
                    var itemOfOwnListViewModel = AudioPuts.FirstOrDefault(x => x.Name == ((TPutViewModel)item).Name);
                    if (itemOfOwnListViewModel != null)
                    {
                        itemOfOwnListViewModel.IsSelected = true;
                    }
                }
            }
        }
    }
}
