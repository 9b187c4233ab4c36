/*
 * Keeps a list of agenda items for statistics and updates their counters from meeting events. When
 * the opened meeting or its agenda changes, the list is rebuilt from the meeting data on the
 * statistics UI dispatcher. Microphone activations and requests are credited to the agenda item
 * whose last session contains the event time. Pause updates stop or restart the active item's
 * duration. The microphone and pause handlers run on whichever thread raises their events.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SolnoRia.ClientFramework.Extensions;
using SolnoRia.ClientFramework.Service;
using SolnoRia.ClientFramework.ViewModel;
using Microsoft.Win32;
using MicrophoneSpeakBehavior = SolnoRia.DataAccess.MicrophoneSpeakBehavior;
using TimeStamp = SolnoRia.DataAccess.TimeStamp;
using MicrophoneRequest = SolnoRia.DataAccess.MicrophoneRequest;
using AgendaItemSession = SolnoRia.DataAccess.AgendaItemSession;

namespace SolnoRia.ClientFramework.Model {
    using SolnoRia.ClientFramework.Service;
    public class AgendaStatistics:StatisticsBase {
        public AgendaStatistics( ClientViewModel viewModel ) : base( viewModel ) {
            // Meeting property changes are posted to the statistics dispatcher, so MeetingChanged
            // and the list rebuild run on the UI thread that owns ItemSource.
            viewModel.MeetingData.PropertyChanged += ( object s, PropertyChangedEventArgs e ) => {
                viewModel.StatisticsVm.UIDispatcher.BeginInvoke( (Action)( () => { MeetingChanged( s, e ); } ) ); };

            viewModel.MeetingData.AgendaItemChangeEnd += InitialAgendaItemList;
            viewModel.MeetingData.MeetingMicrophoneSpeakBehaviorEvent += MeetingData_MeetingMicrophoneSpeakBehaviorEvent;
            viewModel.MeetingData.MeetingMicrophoneRequestEvent += MeetingData_MeetingMicrophoneRequestEvent;
            viewModel.MeetingData.MeetingPauedTimeUpdateEvent += MeetingPauseTimeUpdated;
        }



        private void MeetingData_MeetingMicrophoneSpeakBehaviorEvent( int meetingId, MicrophoneSpeakBehavior behavior) {
            // Pairs each item's Id with its last session, skips items without one, and treats an
            // open session as ending now; e.g. a session from 10:00 with no end, checked at 10:30,
            // catches a 10:05 activation. If sessions overlap, the first match wins.
            var agendaItem = ItemSource.Select(x=>new Tuple<int,AgendaItemSession>(x.Id,x.LastSession)).Where(x => x.Item2 != null).FirstOrDefault(x => behavior.StartTime.IsBetween(x.Item2.StartTime, x.Item2.EndTime.HasValue ? x.Item2.EndTime.Value : DateTime.Now));
            if( agendaItem != null ) {
                // Looks the item up again by Id; Single throws unless exactly one item has that
                // Id.
                ItemSource.Single( x => x.Id == agendaItem.Item1 ).NrMicActivation++;
            }
        }

        private void MeetingPauseTimeUpdated( int mid, TimeStamp pausedtime) {
            AgendaItem curDuration = ItemSource.FirstOrDefault(s=>s.IsActive);
            if (curDuration == null || curDuration.Duration == null) return;
            else {
                // A pause timestamp in the Running state stops the active item's duration ticking,
                // and any other state restarts it; nothing happens without an active item that has
                // a duration.
                if (pausedtime.State == TimeStampState.Running.ToString()) {
                    curDuration.Duration.StopTick();
                } else {
                    curDuration.Duration.StartTick();
                }
            }
        }

        private void MeetingData_MeetingMicrophoneRequestEvent( int meetingId, MicrophoneRequest request ) {
            // Same session matching as for activations, keyed on the request's timestamp.
            var agendaItem = ItemSource.Select( x => new Tuple<int, AgendaItemSession>( x.Id, x.LastSession ) ).Where( x => x.Item2 != null ).FirstOrDefault( x => request.TimeStamp.IsBetween( x.Item2.StartTime, x.Item2.EndTime.HasValue ? x.Item2.EndTime.Value : DateTime.Now ) );
            if( agendaItem != null ) {
                ItemSource.Single( x => x.Id == agendaItem.Item1 ).NrMicRequest++;
            }
        }

        ObservableCollection<AgendaItem> _itemSource;
        public ObservableCollection<AgendaItem> ItemSource {
            get {
                // Created lazily, so readers get an empty collection rather than null before the
                // first rebuild.
                return _itemSource ?? ( _itemSource = new ObservableCollection<AgendaItem>() );
            }
            set {
                // Only the same instance is skipped; each rebuild passes a new collection, so
                // bindings are always notified.
                if( _itemSource != null && _itemSource.Equals( value ) ) return;
                _itemSource=value;
                RaisePropertyChanged( "ItemSource" );
            }
        }
        /// <summary>
        /// Replaces the item with the same Id in place, then recurses into its children; an unknown
        /// Id, at any level, is skipped.
        /// </summary>
        private void ReplaceAgendaItem(AgendaItem agendaItem ) {
            AgendaItem old = ItemSource.FirstOrDefault( s => s.Id==agendaItem.Id );
            if( old == null ) return;
            int index = ItemSource.IndexOf( old );
            ItemSource[ index ] = agendaItem;
            if( agendaItem.Children == null || agendaItem.Children.Count<1 ) {
                return;
            }
            foreach( var item in agendaItem.Children ) {
                ReplaceAgendaItem(item);
            }
        }
        private void MeetingChanged( object sender, PropertyChangedEventArgs e ) {
            if( e.PropertyName == "OpenedMeeting" ) {
                Meeting meeting = ViewModel.MeetingData.OpenedMeeting;
                if( meeting == null || meeting.Agenda == null ) return;

                // Rebuilds at once, then again whenever the agenda's AgendaItems property changes.
                InitialAgendaItemList();
                meeting.Agenda.PropertyChanged += (s, a) => {
                    if( a.PropertyName.Equals( "AgendaItems" ) ) {
                        InitialAgendaItemList();
                    }
                };
                meeting.PropertyChanged += (a, b) => {
                    // Any property change on an ended meeting stamps the current time on durations
                    // still open; the EndTime filter leaves already closed ones untouched.
                    if( meeting.State == "Ended" ) {
                        var data = ItemSource.Where( s => (s.Duration != null && !s.Duration.EndTime.HasValue) );
                        foreach( var item in data ) {
                            item.Duration.EndTime = DateTime.Now;
                        }
                    }
                };
            }
        }

        private void InitialAgendaItemList() {
            ViewModel.StatisticsVm.UIDispatcher.BeginInvoke( (Action)( () => {
                // Always posted to the dispatcher, whatever thread calls it, so the whole
                // collection is replaced on the UI thread rather than edited.
                ItemSource = new ObservableCollection<AgendaItem>( ViewModel.MeetingData.GetAllAgendaItems( (Meeting)null ) );
            } ) );
        }
    }
}
