/*
 * Bridges a legacy REST notification service into the application's event publisher. Subscribe
 * first fills cached meeting and agenda ids from the meeting currently in the Running state. It
 * then starts a background loop that connects, repeatedly requests the next event for the returned
 * client id, and reconnects five seconds after any exception that escapes. GetNextEvent turns each
 * JSON payload into at most one published event, chosen by the first matching top-level key.
 * Several branches overwrite the cached ids, and later branches use them for ids the payload does
 * not carry, so the order in which events arrive decides the ids that get published.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using CoCon.Framework.Legacy;
using Common.Logging;
using CoCon.Framework.Events.Application;
using CoCon.Meeting;
using CoCon.Meeting.Models;
using Newtonsoft.Json.Linq;
using CoA = CoCon.Meeting.Agenda;
using CoM = CoCon.Meeting;
using CoD = CoCon.Meeting.Delegates;
using CoT = CoCon.Meeting.Timing;
using CoV = CoCon.Voting.Events;
using CoMM = CoCon.Meeting.Models;
using CoCon.Voting.Models;
using CoCon.Framework.Extensions;
using SolnoRia.ClientFramework.Service;
using System.Net.Http;

namespace CoCon.Legacy
{
	/// <summary>
	/// Passes "Notification" to the base module. Connect and Request, used below, come from that
	/// base class.
	/// </summary>
	public class LegacyNotificationModule : LegacyRestModule
	{
		private readonly ILog _log;
		/// <summary>
		/// Set by Subscribe and cleared by Unsubscribe. It stops a second Subscribe from starting
		/// another loop, and both polling loops check it to know when to stop.
		/// </summary>
		private bool _isSubscribed;
		private readonly IApplicationEventPublisher _eventPublisher;
		private readonly MeetingTranslator _meetingTranslator;
		private readonly IContainer _container;
		/// <summary>
		/// Each read resolves the controller from the container again, so GetRunningMeetingDetails
		/// resolves it twice.
		/// </summary>
		private MeetingsController MeetingsController { get { return _container.Resolve<MeetingsController>(); } }
		/// <summary>
		/// Shared between startup and the event loop. activeAgendaIdCache holds a composite
		/// "&lt;meetingId&gt;_&lt;id&gt;" string. Agenda and voting events both overwrite it, and
		/// it later fills the SequenceNumber of agenda timer events and the VotingSessionId of
		/// voting timer events.
		/// </summary>
		private string activeMeetingIdCache = null, activeAgendaSequenceNumberCache = null, activeAgendaIdCache = null;

		public LegacyNotificationModule(ILog log, IApplicationEventPublisher eventPublisher, MeetingTranslator meetingTranslator, IContainer container) : base("Notification")
		{
			this._log = log;
			this._eventPublisher = eventPublisher;
			_meetingTranslator = meetingTranslator;
			this._container = container;
		}

		/// <summary>
		/// Does nothing while already subscribed. A failed startup lookup only logs a warning, and
		/// polling still starts.
		/// </summary>
		public void Subscribe()
		{
			if (_isSubscribed)
			{
				return;
			}
			MeetingInfo meeting = null;
            MeetingDetails meetingDetails = null;
            // The two lookups each query Running meetings on their own. If either throws, the
            // warning is logged and the caches stay null until events refill them.
            try
			{
				meeting = GetRunningMeeting();
                meetingDetails = GetRunningMeetingDetails();
			}
			catch (Exception)
			{
				_log.Warn("Get runinng meeting failed when LegacyNotificationModule start");
			}
			// Both results are needed, because the meeting id comes from one and the agenda items
			// from the other.
			if (meeting != null && meetingDetails != null)
			{
				activeMeetingIdCache = meeting.Id;
				if (meetingDetails.AgendaItems.Count > 0)
				{
					// Only the first Active item is used. When no item is Active, both agenda
					// caches stay null even though the meeting id is cached.
					var activeAgendaItem = meetingDetails.AgendaItems.FirstOrDefault(t => t.State == CoA.AgendaItemState.Active);
					if (activeAgendaItem != null)
					{
						activeAgendaIdCache = activeAgendaItem.AgendaItemId;
						activeAgendaSequenceNumberCache = activeAgendaItem.Sequence;
					}
                }
				_log.Info("Get runinng meeting success when LegacyNotificationModule start, meetingId: " + activeMeetingIdCache);
			}
			// The flag is set before Task.Run, so the loop condition is already true when the task
			// starts.
			_isSubscribed = true;
			// The task is not stored or awaited. Errors inside it are handled only by its own
			// catch.
			Task.Run(async () =>
			{
				// The outer loop reconnects and the inner loop reuses one client id. GetNextEvent
				// catches timeouts and JSON reader errors itself, so those keep the same id. Any
				// other exception, such as a missing key or a failed int.Parse, leaves the inner
				// loop and leads to a new Connect after five seconds.
				while (_isSubscribed)
				{
					try
					{
						var id = Connect();
						while (_isSubscribed)
						{
							// Unsubscribe takes effect only after the request in progress returns,
							// or after the current five-second delay.
							GetNextEvent(id);
						}
					}
					catch (Exception exception)
					{
						_log.Warn("Problem while connecting to legacy rest api, trying again in 5 seconds..., " + exception.Message);
						await Task.Delay(5000);
                    }
				}
			});
		}

		/// <summary>
		/// Handles a single request. Only the first key matched in the else-if chain is handled,
		/// and any other keys in the same payload are ignored.
		/// </summary>
		private void GetNextEvent(string clientId)
		{
			try
			{
				// The client id from Connect is sent as the query. The full payload is logged at
				// Info level for every event.
				var data = Request("id=" + clientId, null);
				_log.Info(data.ToString(Newtonsoft.Json.Formatting.None));
				// Branch order matters. A payload with both "MeetingStatus" and another key is
				// treated as a meeting status change only.
				if (data["MeetingStatus"] != null)
				{
					// The cache is updated before publishing, so every later event that reads the
					// meeting id from the cache uses this meeting.
					activeMeetingIdCache = data["MeetingStatus"]["MeetingId"].ToString();
					_eventPublisher.Publish(new CoM.Events.MeetingStateChanged
					{
						MeetingId = activeMeetingIdCache,
						State = _meetingTranslator.CreateMeetingState(data["MeetingStatus"]["State"].ToString()),
					});

				}
				else if (data["MeetingTitleChanged"] != null)
				{
					_eventPublisher.Publish(new CoM.Events.MeetingTitleChanged
					{
						MeetingId = data["MeetingTitleChanged"]["MeetingId"].ToString(),
						Title = data["MeetingTitleChanged"]["Title"].ToString(),
					});

				}
				else if (data["MeetingAgendaChanged"] != null)
				{
					_eventPublisher.Publish(new CoM.Events.MeetingAgendaChanged
					{
						MeetingId = data["MeetingAgendaChanged"]["MeetingId"].ToString(),
					});

				}
				else if (data["Agenda_ItemChanged"] != null)
				{
					// The sequence number comes from "Id" and the agenda id from "IdInDb". For
					// example, cached meeting "12" with IdInDb 7 gives "12_7". The event's own
					// MeetingId is read from the top-level "MeetingId", not from the cache.
					activeAgendaSequenceNumberCache = data["Agenda_ItemChanged"]["Id"].ToString();
					activeAgendaIdCache = $"{activeMeetingIdCache}_{data["Agenda_ItemChanged"]["IdInDb"]}";
					_eventPublisher.Publish(new CoA.MeetingAgendaItemStateChanged
					{
						MeetingId = data["MeetingId"].ToString(),
						SequenceNumber = activeAgendaSequenceNumberCache,
						State = _meetingTranslator.ToAgendaItemState(data["Agenda_ItemChanged"]["State"].ToString()),
					});

				}
				else if (data["AgendaItemActived"] != null)
				{
					// Leaves the caches unchanged and always publishes the Active state, whatever
					// else the payload holds.
					_eventPublisher.Publish(new CoA.ActiveAgendaItemsChanged
					{
						MeetingId = data["MeetingId"].ToString(),
						SequenceNumber = data["AgendaItemActived"]["Id"].ToString(),
						State = CoA.AgendaItemState.Active
					});

				}
				else if (data["VotingState"] != null)
				{
					// The voting id replaces the agenda id in the shared cache. For example,
					// meeting "12" and voting Id 3 give "12_3", which later voting and agenda
					// timer events reuse.
					activeAgendaIdCache = $"{activeMeetingIdCache}_{data["VotingState"]["Id"]}";
					_eventPublisher.Publish(new CoV.VotingSessionStateChanged
					{
						VotingSessionId = activeAgendaIdCache,
						State = CreateVotingSessionState(data["VotingState"]["State"].ToString())
					});

				}
				else if (data["HungVotingOccured"] != null)
				{
					activeAgendaIdCache = $"{activeMeetingIdCache}_{data["HungVotingOccured"]["Id"]}";
					// The hung-voting flag is converted with Convert.ToBoolean. This event and the
					// quorum and signage events below also overwrite activeAgendaIdCache.
					_eventPublisher.Publish(new CoV.HungVotingSessionState
					{
						VotingSessionId = activeAgendaIdCache,
						State = Convert.ToBoolean(data["HungVotingOccured"]["State"])
					});

				}
				else if (data["QuorumVotingOccured"] != null)
				{
					activeAgendaIdCache = $"{activeMeetingIdCache}_{data["QuorumVotingOccured"]["Id"]}";
					_eventPublisher.Publish(new CoV.QuorumVotingSession
					{
						VotingSessionId = activeAgendaIdCache,
					});

				}
				else if (data["QuorumResult"] != null)
				{
					activeAgendaIdCache = $"{activeMeetingIdCache}_{data["QuorumResult"]["Id"]}";
					_eventPublisher.Publish(new CoV.QuorumSessionStopped
					{
						VotingSessionId = activeAgendaIdCache,
						IsReached = Convert.ToBoolean(data["QuorumResult"]["IsReached"])
					});
				}
				else if (data["ClearMessageOnSignageEvent"] != null)
				{
					activeAgendaIdCache = $"{activeMeetingIdCache}_{data["ClearMessageOnSignageEvent"]["Id"]}";
					_eventPublisher.Publish(new CoV.ClearMessageOnSignageSession
					{
						VotingSessionId = activeAgendaIdCache,
					});

				}
				else if (data["WebSignageGeneralVotingResults"] != null)
				{
					// Unlike the voting branches above, this builds the session id only for this
					// event and leaves the cache unchanged.
					_eventPublisher.Publish(new CoV.VotingParticipantVoteCast
					{
						VotingSessionId = $"{activeMeetingIdCache}_{data["WebSignageGeneralVotingResults"]["Id"]}",
					});
				}
				else if (data["MeetingTimerPauseResumed"] != null)
				{
					// Timer values use the invariant "c" TimeSpan format, and the int cast
					// truncates. For example, "00:01:30" gives 90 and "00:00:05.9" gives 5.
					// IsRunning is the negation of the payload's Paused flag.
					_eventPublisher.Publish(new CoT.MeetingTimerStateChanged
					{
						MeetingId = activeMeetingIdCache,
						IsRunning = !(bool)data["MeetingTimerPauseResumed"]["Paused"],
						IsEnabled = (bool)data["MeetingTimerPauseResumed"]["Enabled"],
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["MeetingTimerPauseResumed"]["MeetingTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
					});

				}
				else if (data["MeetingTimerEvent"] != null)
				{
					// A tick carries only the elapsed time, and its meeting id comes from the
					// cache.
					_eventPublisher.Publish(new CoT.MeetingTimerTicked
					{
						MeetingId = activeMeetingIdCache,
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["MeetingTimerEvent"]["MeetingTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
					});

				}
				else if (data["DelegateOnSeat"] != null)
				{
                    // HasValues is false for an empty or null Delegate, so only the seat number
                    // and on-seat flag are published. If the Delegate key is missing altogether,
                    // indexing into it throws before HasValues is checked.
                    if (!data["DelegateOnSeat"]["Delegate"].HasValues)
                    {
                        _eventPublisher.Publish(new CoD.DelegateSeatingChanged
                        {
                            MeetingId = activeMeetingIdCache,
                            SeatNr = data["DelegateOnSeat"]["SeatNr"].ToString(),
                            OnSeat = (bool)data["DelegateOnSeat"]["OnSeat"],
                        });
                    }
                    else
                    {
                        // An absent or empty Groups token becomes an empty list, so subscribers
                        // never receive null groups.
                        JToken groups = data["DelegateOnSeat"]["Delegate"]["Groups"];
                        _eventPublisher.Publish(new CoD.DelegateSeatingChanged
                        {
                            MeetingId = activeMeetingIdCache,
                            SeatNr = data["DelegateOnSeat"]["SeatNr"].ToString(),
                            OnSeat = (bool)data["DelegateOnSeat"]["OnSeat"],
                            DelegateId = data["DelegateOnSeat"]["Delegate"]["Id"].ToString(),
                            MeetingDelegateId = data["DelegateOnSeat"]["Delegate"]["MeetingUserId"].ToString(),
                            FirstName = data["DelegateOnSeat"]["Delegate"]["FirstName"]?.ToString(),
                            LastName = data["DelegateOnSeat"]["Delegate"]["Name"]?.ToString(),
                            MiddleName = data["DelegateOnSeat"]["Delegate"]["MiddleName"]?.ToString(),
                            Groups = groups != null && groups.Count() > 0
                                ? groups.ToObject<List<CoD.MeetingGroup>>()
                                : new List<CoD.MeetingGroup>(),
                        });
                    }
                }
				else if (data["DelegatesInMeetingUpdated"] != null)
				{
					// Publishes only the cached meeting id. Subscribers must reload the
					// participants themselves.
					_eventPublisher.Publish(new CoD.MeetingParticipantsChanged
					{
						MeetingId = activeMeetingIdCache,
					});
				}
				else if (data["DelegateAdded"] != null)
				{
					// Added and updated delegates publish the same event type. The payload's
					// "Name" becomes LastName.
					_eventPublisher.Publish(new CoD.DelegateInfoUpdated
					{
						MeetingId = activeMeetingIdCache,
						DelegateId = data["DelegateAdded"]["DelegateId"].ToString(),
						FirstName = data["DelegateAdded"]["FirstName"].ToString(),
						LastName = data["DelegateAdded"]["Name"].ToString(),
					});
				}
				else if (data["DelegateUpdated"] != null)
				{
					_eventPublisher.Publish(new CoD.DelegateInfoUpdated
					{
						MeetingId = activeMeetingIdCache,
						DelegateId = data["DelegateUpdated"]["DelegateId"].ToString(),
						FirstName = data["DelegateUpdated"]["FirstName"].ToString(),
						LastName = data["DelegateUpdated"]["Name"].ToString(),
					});
				}
				else if (data["DelegateTimerPauseResumed"] != null)
				{
					// The delegate id here is read from the outer "DelegateIdInDb". The tick
					// branch below reads it from DelegateTimer.DelegateId instead.
					_eventPublisher.Publish(new CoT.DelegateTimerStateChanged
					{
						MeetingId = activeMeetingIdCache,
						DelegateId = data["DelegateTimerPauseResumed"]["DelegateIdInDb"].ToString(),
						IsRunning = !(bool)data["DelegateTimerPauseResumed"]["Paused"],
						IsEnabled = (bool)data["DelegateTimerPauseResumed"]["Enabled"],
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["DelegateTimerPauseResumed"]["DelegateTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						TotalTime = (int)TimeSpan.ParseExact(data["DelegateTimerPauseResumed"]["DelegateTimer"]["Timer"]["TotalTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						WarningTime = (int)TimeSpan.ParseExact(data["DelegateTimerPauseResumed"]["DelegateTimer"]["Timer"]["WarningTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						CountDown = (bool)data["DelegateTimerPauseResumed"]["DelegateTimer"]["Timer"]["CountingDown"],
						CanExceed = (bool)data["DelegateTimerPauseResumed"]["DelegateTimer"]["Timer"]["CanExceed"],
					});

				}
				else if (data["DelegateTimerUpdate"] != null)
				{
					// Carries only the IncludeChairmen setting for the cached meeting.
					_eventPublisher.Publish(new CoT.DelegateTimerSettingUpdate
					{
						MeetingId = activeMeetingIdCache,
						IncludeChairmen = (bool)data["DelegateTimerUpdate"]["IncludeChairmen"],
					});

				}
				else if (data["SeatTimerPauseResumed"] != null)
				{
					// The seat number and timer values are nested under SeatTimer, while Paused
					// and Enabled sit on the outer object.
					_eventPublisher.Publish(new CoT.SeatTimerStateChanged
					{
						MeetingId = activeMeetingIdCache,
						SeatNr = data["SeatTimerPauseResumed"]["SeatTimer"]["SeatNr"].ToString(),
						IsRunning = !(bool)data["SeatTimerPauseResumed"]["Paused"],
						IsEnabled = (bool)data["SeatTimerPauseResumed"]["Enabled"],
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["SeatTimerPauseResumed"]["SeatTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						TotalTime = (int)TimeSpan.ParseExact(data["SeatTimerPauseResumed"]["SeatTimer"]["Timer"]["TotalTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						WarningTime = (int)TimeSpan.ParseExact(data["SeatTimerPauseResumed"]["SeatTimer"]["Timer"]["WarningTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						CountDown = (bool)data["SeatTimerPauseResumed"]["SeatTimer"]["Timer"]["CountingDown"],
						CanExceed = (bool)data["SeatTimerPauseResumed"]["SeatTimer"]["Timer"]["CanExceed"],
					});
				}
				else if (data["DelegateTimerEvent"] != null)
				{
					// A delegate tick carries total, warning, count-down and exceed values as well
					// as elapsed time, using the same "c" parsing as above.
					_eventPublisher.Publish(new CoT.DelegateTimerTicked
					{
						MeetingId = activeMeetingIdCache,
						DelegateId = data["DelegateTimerEvent"]["DelegateTimer"]["DelegateId"].ToString(),
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["DelegateTimerEvent"]["DelegateTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						TotalTime = (int)TimeSpan.ParseExact(data["DelegateTimerEvent"]["DelegateTimer"]["Timer"]["TotalTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						WarningTime = (int)TimeSpan.ParseExact(data["DelegateTimerEvent"]["DelegateTimer"]["Timer"]["WarningTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						CountDown = (bool)data["DelegateTimerEvent"]["DelegateTimer"]["Timer"]["CountingDown"],
						CanExceed = (bool)data["DelegateTimerEvent"]["DelegateTimer"]["Timer"]["CanExceed"],
					});

				}
				else if (data["SeatTimerEvent"] != null)
				{
					// A seat tick carries only the elapsed seconds.
					_eventPublisher.Publish(new CoT.SeatTimerTicked
					{
						MeetingId = activeMeetingIdCache,
						SeatNr = data["SeatTimerEvent"]["SeatTimer"]["SeatNr"].ToString(),
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["SeatTimerEvent"]["SeatTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
					});
				}
				else if (data["GroupTimerPauseResumed"] != null)
				{
					// IncludeChairman and CountForEverySpeaker are read from the outer object, not
					// from GroupTimer.
					_eventPublisher.Publish(new CoT.GroupTimerStateChanged
					{
						MeetingId = activeMeetingIdCache,
						GroupId = data["GroupTimerPauseResumed"]["GroupTimer"]["GroupId"].ToString(),
						IsRunning = !(bool)data["GroupTimerPauseResumed"]["Paused"],
						IsEnabled = (bool)data["GroupTimerPauseResumed"]["Enabled"],
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["GroupTimerPauseResumed"]["GroupTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						TotalTime = (int)TimeSpan.ParseExact(data["GroupTimerPauseResumed"]["GroupTimer"]["Timer"]["TotalTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						WarningTime = (int)TimeSpan.ParseExact(data["GroupTimerPauseResumed"]["GroupTimer"]["Timer"]["WarningTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						CountDown = (bool)data["GroupTimerPauseResumed"]["GroupTimer"]["Timer"]["CountingDown"],
						CanExceed = (bool)data["GroupTimerPauseResumed"]["GroupTimer"]["Timer"]["CanExceed"],
						IncludeChairman = (bool)data["GroupTimerPauseResumed"]["IncludeChairmen"],
						CountForEverySpeaker = (bool)data["GroupTimerPauseResumed"]["CountForEverySpeaker"]
					});

				}
				else if (data["GroupTimerEvent"] != null)
				{
					_eventPublisher.Publish(new CoT.GroupTimerTicked
					{
						MeetingId = activeMeetingIdCache,
						GroupId = data["GroupTimerEvent"]["GroupTimer"]["GroupId"].ToString(),
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["GroupTimerEvent"]["GroupTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						TotalTime = (int)TimeSpan.ParseExact(data["GroupTimerEvent"]["GroupTimer"]["Timer"]["TotalTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						WarningTime = (int)TimeSpan.ParseExact(data["GroupTimerEvent"]["GroupTimer"]["Timer"]["WarningTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						CountDown = (bool)data["GroupTimerEvent"]["GroupTimer"]["Timer"]["CountingDown"],
						CanExceed = (bool)data["GroupTimerEvent"]["GroupTimer"]["Timer"]["CanExceed"],
                        IncludeChairman = ((bool)data["GroupTimerEvent"]["IncludeChairmen"]),
                        CountForEverySpeaker = ((bool)data["GroupTimerEvent"]["CountForEverySpeaker"])
                    });

				}
				else if (data["ActiveAgendaItemTimerPauseResumed"] != null)
				{
					// SequenceNumber is filled from activeAgendaIdCache, the composite id last
					// written by any agenda or voting branch or at startup. It is null if none of
					// them has run.
					_eventPublisher.Publish(new CoT.MeetingAgendaItemTimerStateChanged
					{
						MeetingId = activeMeetingIdCache,
						SequenceNumber = activeAgendaIdCache,
						IsRunning = !(bool)data["ActiveAgendaItemTimerPauseResumed"]["Paused"],
						IsEnabled = (bool)data["ActiveAgendaItemTimerPauseResumed"]["Enabled"],
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["ActiveAgendaItemTimerPauseResumed"]["ActiveAgendaItemTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						TotalTime = (int)TimeSpan.ParseExact(data["ActiveAgendaItemTimerPauseResumed"]["ActiveAgendaItemTimer"]["Timer"]["TotalTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						WarningTime = (int)TimeSpan.ParseExact(data["ActiveAgendaItemTimerPauseResumed"]["ActiveAgendaItemTimer"]["Timer"]["WarningTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						CountDown = (bool)data["ActiveAgendaItemTimerPauseResumed"]["ActiveAgendaItemTimer"]["Timer"]["CountingDown"],
						CanExceed = (bool)data["ActiveAgendaItemTimerPauseResumed"]["ActiveAgendaItemTimer"]["Timer"]["CanExceed"]
					});

				}
				else if (data["ActiveAgendaItemTimerEvent"] != null)
				{
					_eventPublisher.Publish(new CoT.MeetingAgendaItemTimerTicked
					{
						MeetingId = activeMeetingIdCache,
						SequenceNumber = activeAgendaIdCache,
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["ActiveAgendaItemTimerEvent"]["ActiveAgendaItemTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
					});

				}
				else if (data["VotingTimerPauseResumed"] != null)
				{
					// VotingSessionId comes from the cache, so it matches the most recent
					// VotingState, quorum or agenda event rather than anything in this payload.
					_eventPublisher.Publish(new CoV.VotingSessionTimerStateChanged
					{
						MeetingId = activeMeetingIdCache,
						VotingSessionId = activeAgendaIdCache,
						IsRunning = !(bool)data["VotingTimerPauseResumed"]["Paused"],
						IsEnabled = (bool)data["VotingTimerPauseResumed"]["Enabled"],
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["VotingTimerPauseResumed"]["VotingTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						TotalTime = (int)TimeSpan.ParseExact(data["VotingTimerPauseResumed"]["VotingTimer"]["Timer"]["TotalTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						WarningTime = (int)TimeSpan.ParseExact(data["VotingTimerPauseResumed"]["VotingTimer"]["Timer"]["WarningTime"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
						CountDown = (bool)data["VotingTimerPauseResumed"]["VotingTimer"]["Timer"]["CountingDown"],
						CanExceed = (bool)data["VotingTimerPauseResumed"]["VotingTimer"]["Timer"]["CanExceed"],
					});

				}
				else if (data["VotingTimerEvent"] != null)
				{
					_eventPublisher.Publish(new CoV.VotingSessionTimerTicked()
					{
						MeetingId = activeMeetingIdCache,
						VotingSessionId = activeAgendaIdCache,
						ElapsedTimeInSeconds = (int)TimeSpan.ParseExact(data["VotingTimerEvent"]["VotingTimer"]["Timer"]["TimeUsed"].ToString(), "c", CultureInfo.InvariantCulture).TotalSeconds,
					});
				}
				else if (data["BadgeStateChanged"] != null)
				{
					// int.Parse throws on a non-numeric seat number. That exception is not caught
					// here and leads to a reconnect.
					_eventPublisher.Publish(new CoCon.Meeting.Events.BadgeStateChanged()
					{
						SeatNumber = int.Parse(data["BadgeStateChanged"]["SeatNr"].ToString()),
						State = data["BadgeStateChanged"]["BadgeState"].ToString().CastEnumerationValue<CoCon.Meeting.Events.BadgeState>()
					});
				}
				else if (data["SignageSynchronizationEvent"] != null)
				{
					// A JSON true prints as "True", so only a true status reads DocId, Page and
					// Scale. Any other status publishes the flag alone.
					if (data["SignageSynchronizationEvent"]["Status"].ToString().Equals("True"))
					{
						_eventPublisher.Publish(new CoCon.Meeting.Events.SignageSynchronizationEvent()
						{
							Status = (bool)data["SignageSynchronizationEvent"]["Status"],
							DocId = data["SignageSynchronizationEvent"]["DocId"].ToString(),
							Page = int.Parse(data["SignageSynchronizationEvent"]["Page"].ToString()),
							Scale = (data["SignageSynchronizationEvent"]["Scale"].ToString())
						});

					}
					else
					{
						_eventPublisher.Publish(new CoCon.Meeting.Events.SignageSynchronizationEvent()
						{
							Status = (bool)data["SignageSynchronizationEvent"]["Status"],
						});
					}
				}
				else if (data["InstantTimerEvent"] != null)
				{
					// This event's MeetingId is an int parsed from the payload, not the cached
					// string.
					_eventPublisher.Publish(new CoCon.Meeting.Events.InstantTimerEvent()
					{
						MeetingId = (int.Parse(data["InstantTimerEvent"]["MeetingId"].ToString())),
						IsInstantStatus = (bool)data["InstantTimerEvent"]["IsInstantStatus"],
					});
				}
				else if (data["DocumentsUpdated"] != null)
				{
					// A missing or empty Documents token publishes an empty list. Otherwise
					// FileName maps to ResourceId. The Select is lazy, so the mapping runs when a
					// subscriber enumerates it.
					var reqDocuments = data["DocumentsUpdated"]["Documents"];
					IEnumerable<CoMM.MeetingDocument> documents = new List<CoCon.Meeting.Models.MeetingDocument>();
					if (reqDocuments != null && reqDocuments.Count() > 0)
						documents = reqDocuments.ToObject<List<Document>>().Select(x => new CoMM.MeetingDocument() { ResourceId = x.FileName, Name = x.Name });

					_eventPublisher.Publish(new CoCon.Meeting.Events.DocumentsUpdated()
					{
						MeetingId = (int.Parse(data["DocumentsUpdated"]["MeetingId"].ToString())),
						Documents = documents,
					});
				}
				else if (data["DocumentAdded"] != null)
				{
					// The document is required. Its FileName and Name are copied into the
					// published document.
					var reqDocument = data["DocumentAdded"]["Document"];
					var addedDocument = new CoMM.MeetingDocument();
					var document = reqDocument.ToObject<Document>();
					addedDocument = new CoMM.MeetingDocument() { ResourceId = document.FileName, Name = document.Name };
					_meetingTranslator.ToMeetingDocument(document);
					// The meeting id is parsed from the cache. A null or non-numeric cached id
					// throws here, and the loop then reconnects.
					_eventPublisher.Publish(new CoCon.Meeting.Events.DocumentAdded()
					{
						MeetingId = (int.Parse(activeMeetingIdCache)),
						Document = addedDocument
					});
				}
			}
			catch (System.TimeoutException)
			{
				// Returning normally lets the inner loop issue a new request with the same client
				// id.
				_log.Warn("Timeout while requesting events, initiating new request...");

				// request timed out
			}
			catch (Newtonsoft.Json.JsonReaderException ex)
			{
				// The malformed payload is logged and dropped, and polling continues without
				// reconnecting.
				_log.Error(ex);
			}
        }

		/// <summary>
		/// This maps the service's voting state text to a session state. Any unrecognised text,
		/// including an empty string, is treated as Scheduled.
		/// </summary>
		private VotingSessionState CreateVotingSessionState(string state)
		{
			// Matching is exact and case-sensitive. For example, "Pause" gives Paused, but "start"
			// falls through to Scheduled.
			switch (state)
			{
				case "Start":
					return VotingSessionState.Running;
				case "Pause":
					return VotingSessionState.Paused;
				case "Stop":
					return VotingSessionState.Ended;
				default:
					return VotingSessionState.Scheduled;
			}
		}

		/// <summary>
		/// The running meeting is the first one in the Running state. The result is null
		/// when no meeting is in that state.
		/// </summary>
		private MeetingInfo GetRunningMeeting()
		{
			var meetings = MeetingsController.GetMeetingsByState(MeetingState.Running);
			return meetings.FirstOrDefault();
		}

		/// <summary>
		/// This repeats the state query, then loads details for the first Running meeting.
		/// It returns null when there is none.
		/// </summary>
		private MeetingDetails GetRunningMeetingDetails()
		{
			// This query runs apart from GetRunningMeeting, so if meeting states change between
			// the two calls, the details may belong to a different meeting than the one Subscribe
			// caches.
			var meetings = MeetingsController.GetMeetingsByState(MeetingState.Running);
			var meetingInfo = meetings.FirstOrDefault();
			if (meetingInfo != null)
				return MeetingsController.GetMeetingDetails(meetingInfo.Id);
			return null;
		}

        /// <summary>
        /// Only clears the flag. No request is cancelled, and the loop exits the next time it
        /// checks the flag.
        /// </summary>
        public void Unsubscribe()
        {
            _isSubscribed = false;
        }
    }
}
