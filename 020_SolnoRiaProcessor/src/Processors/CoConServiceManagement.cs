/*
 * Stores and edits conference service records, and keeps an in-memory list of open per-seat
 * service requests. The same ConferenceService entities are handled by both the service methods
 * and the catering methods. Each database method opens its own CoCoSEntities context, logs any
 * exception and returns a fallback (an empty list, null, false or an error result) instead of
 * throwing. The service add, edit and delete methods notify clients through the DataDealer after
 * saving; AddCatering and UpdateCatering do not. Seat state changes update the request list, tell
 * clients and forward a state to the system on background tasks; the list is emptied on meeting
 * end or pause and on system disconnect.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using SolnoRia.DataAccess;
using SolnoRia.Processor.Caliburn.Micro;
using SolnoRia.Processor.InternalEventShared;
using SolnoRia.Processor.InternalEventShared.MeetingEvents;
using CodeProject.Data.Entity;
using NLog;

namespace SolnoRia.Processor.Processors
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class CoConServiceManagement : IHandle<MeetingStateChanged>, IHandle<SystemDisconnected>
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public DataDealer Dealer { get; private set; }
        /// <summary>
        /// Holds only open requests, meaning Requested or InProgress. At most one entry per service
        /// and unit pair is expected, because SetSeatCoConService looks entries up with
        /// SingleOrDefault, which throws if two match.
        /// </summary>
        public List<ServiceRequest> ServiceRequests { get; private set; }

        public CoConServiceManagement(DataDealer dataDealer)
        {
            Dealer = dataDealer;
            ServiceRequests = new List<ServiceRequest>();
            // Subscribing during construction is what routes MeetingStateChanged and
            // SystemDisconnected messages to the two Handle methods below.
            EventAggregatorUtility.GetInstance().Subscribe(this);
        }

        public List<ConferenceService> GetAllCoConService()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // Include eagerly loads the icon, so it is still readable after the context is
                    // disposed at the end of the using block.
                    var list = ctx.ConferenceServiceSet
                       .Include("IconData")
                        .ToList();
                    return list;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
            // Reached only after an exception, so a caller cannot tell a failed query from an
            // empty table.
            return new List<ConferenceService>();
        }

        public ConferenceService GetCoConService(int id)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // Returns null when no record has the Id; more than one match throws, which is
                    // caught and also yields null.
                    var coConService = ctx.ConferenceServiceSet
                        .Include("IconData")
                        .SingleOrDefault(o => o.Id == id);
                    return coConService;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
            return null;
        }

        public bool AddCoConService(ConferenceService coConService)
        {
            if (coConService == null)
            {
                return false;
            }

            // Avoid ambiguity
            if (coConService.IconResourceId == null)
                coConService.IconResourceId = string.Empty;

            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ConferenceServiceSet.AddObject(coConService);
                    ctx.SaveChanges();
                    // Read after SaveChanges, so clients receive the Id of the newly stored
                    // record.
                    Dealer.NotifyToClients.CoConServiceAdded(coConService.Id);

                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }

            return false;
        }

        public bool EditCoConService(ConferenceService coConService)
        {
            if (coConService == null)
            {
                return false;
            }

            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // First throws when no record has the Id; the catch then returns false and
                    // clients are not notified.
                    var dataInDB = ctx.ConferenceServiceSet.First(s => s.Id == coConService.Id);
                    dataInDB.Name = coConService.Name;

                    // Loads the stored icon reference so its Id is known before deciding whether
                    // to delete that row.
                    dataInDB.IconDataReference.LoadWithRetry(3);

                    // was icon removed
                    if (coConService.IconData == null || coConService.IconData.Id <= 0)
                    {
                        if (dataInDB.IconDataReference.Value != null)
                        {
                            var iconData = ctx.BinaryDataSet.FirstOrDefault(x => x.Id == dataInDB.IconDataReference.Value.Id);
                            if (iconData != null)
                                ctx.BinaryDataSet.DeleteObject(iconData);
                        }
                        // A null incoming icon is replaced by an empty BinaryData rather than left
                        // null; an incoming icon with Id <= 0 is attached as it is.
                        dataInDB.IconData = coConService.IconData ?? new BinaryData();
                    }

                    ctx.SaveChanges();
                    Dealer.NotifyToClients.CoConServiceEdited(coConService.Id);

                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }

            return false;
        }


        public bool DeleteCoConServices(List<int> coConServiceIDs)
        {
            // A null or empty list returns false without opening a context or notifying anyone.
            if (coConServiceIDs == null || coConServiceIDs.Count < 1)
            {
                return false;
            }
            
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // With lazy loading off, only the Meetings fetched by the Include below are
                    // available to the unlinking loop.
                    ctx.ContextOptions.LazyLoadingEnabled = false;
                    ctx.ConferenceServiceSet
                        .Include(s => s.Meetings)
                        .Where(s => coConServiceIDs.Contains(s.Id))
                        .ToList()
                        .ForEach(s =>
                        {
                            // Removes the many-to-many link from both sides before the service is
                            // deleted. The first item is taken on each pass because the collection
                            // shrinks as it is emptied; enumerating it with foreach would throw
                            // once it changed.
                            while (s.Meetings.Count > 0)
                            {
                                var meeting = s.Meetings.FirstOrDefault();
                                if (meeting != null)
                                {
                                    meeting.Services.Remove(s);
                                }
                                s.Meetings.Remove(meeting);
                            }
                            ctx.ConferenceServiceSet.DeleteObject(s);
                        });

                    ctx.SaveChanges();
                    // Clients receive the ids exactly as requested, including any id that matched
                    // no record.
                    Dealer.NotifyToClients.CoConServicesDeleted(coConServiceIDs);
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                return false;
            }
        }

        public void SetSeatCoConService(int unitId, int coconServiceId, CoConServiceState serviceState)
        {
            var serviceRequest = ServiceRequests.SingleOrDefault(o =>
                o.ServiceId == coconServiceId &&
                o.SystemUnitId == unitId);
            if (serviceRequest != null)
                serviceRequest.Status = serviceState;
            else
            {
                // try to find a seat based on matching number with system unit id
                var seat = Dealer.Data.Rooms.GetSeatBySystemUnitId(unitId);
                serviceRequest = new ServiceRequest
                {
                    ServiceId = coconServiceId,
                    SystemUnitId = unitId,
                    SeatId = seat != null ? seat.Number.Value : unitId,
                    Status = serviceState
                };
                ServiceRequests.Add(serviceRequest);
            }

            // remove cancelled requests/completed requests from list
            if (serviceRequest.Status == CoConServiceState.NotActive ||
                serviceRequest.Status == CoConServiceState.Confirmed)
            {
                ServiceRequests.Remove(serviceRequest);
            }

            // Clients get the state as passed in, even when the system is sent InProgress instead.
            Dealer.NotifyToClients.CoConServiceSeatSeted(unitId, coconServiceId, serviceState);
            
            // confirm requested on system side only if needed
            switch (serviceState)
            {
                case CoConServiceState.NotActive:
                case CoConServiceState.Confirmed:
                    // The call is not awaited, so the caller returns before the system is updated,
                    // and nothing here observes an exception from the task.
                    Task.Run(() => Dealer.NotifyToSystem.SetSeatCoConService(unitId, coconServiceId, serviceState));
                    break;

                case CoConServiceState.InProgress:
                case CoConServiceState.Requested:
                    // Both Requested and InProgress are sent on to the system as InProgress, so the
                    // system side only ever sees InProgress, NotActive or Confirmed.
                    Task.Run(() => Dealer.NotifyToSystem.SetSeatCoConService(unitId, coconServiceId, CoConServiceState.InProgress));
                    // States other than these four are sent to clients but not forwarded to the
                    // system.
                    break;
            }

            // send completed request status change after 30seconds
            if (serviceState == CoConServiceState.Confirmed)
            {
                // Runs in the background so the caller is not blocked; after 30000 ms (30 seconds)
                // the system and clients are sent NotActive for the same unit and service,
                // whatever the state is by then.
                Task.Run(() =>
                {
                    Thread.Sleep(30000);
                    Dealer.NotifyToSystem.SetSeatCoConService(unitId, coconServiceId, CoConServiceState.NotActive);
                    Dealer.NotifyToClients.CoConServiceSeatSeted(unitId, coconServiceId, CoConServiceState.NotActive);
                });
            }
        }

        public List<ConferenceService> GetCaterings()
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // Unlike GetAllCoConService, IconData is not included; lazy loading is enabled
                    // instead before the result passes through DetachObjectGraph inside the
                    // context's lifetime.
                    ctx.ContextOptions.LazyLoadingEnabled = true;
                    return ctx.DetachObjectGraph(ctx.ConferenceServiceSet.ToList());
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }

            return new List<ConferenceService>();
        }

        public ConferenceService GetCatering(int id)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ContextOptions.LazyLoadingEnabled = true;
                    // Single throws when no record or several records have the Id; the catch turns
                    // that into null.
                    return ctx.DetachObjectGraph(ctx.ConferenceServiceSet.Single(o => o.Id == id));
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }

            return null;
        }

        /// <summary>
        /// Unlike AddCoConService, there is no null check, no IconResourceId defaulting and no
        /// client notification; on success, the result carries the stored record's Id.
        /// </summary>
        public ProcessorResult AddCatering(ConferenceService catering)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    ctx.ConferenceServiceSet.AddObject(catering);
                    ctx.SaveChanges();
                    return new ProcessorResult {State = ProcessorState.Ok, Id = catering.Id };
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            return new ProcessorResult { State = ProcessorState.ExecutionError };
        }

        public bool UpdateCatering(ConferenceService catering)
        {
            try
            {
                using (var ctx = new CoCoSEntities())
                {
                    // Single throws for an unknown Id, which is caught and returns false.
                    var databaseCatering = ctx.ConferenceServiceSet.Single(o => o.Id == catering.Id);
                    databaseCatering.Name = catering.Name;


                    // clear logo if empty value is there
                    if(string.IsNullOrEmpty(catering.IconResourceId))
                    {
                        // Loads the icon reference so an existing BinaryData row can be deleted
                        // rather than left unlinked.
                        databaseCatering.IconDataReference.Load();
                        if (databaseCatering.IconData != null)
                            ctx.BinaryDataSet.DeleteObject(databaseCatering.IconData);
                        databaseCatering.IconData = null;
                    }
                    // otherwise check for other changes
                    // if the resource Id is not the same, a new logo was set
                    else if (!catering.IconResourceId.Equals(databaseCatering.IconResourceId))
                    {
                        // An existing BinaryData row is reused and its contents overwritten; a new
                        // one is created only when none is linked. The incoming IconData must be
                        // set here; a null one throws, which is caught and returns false.
                        databaseCatering.IconDataReference.Load();
                        if (databaseCatering.IconData == null)
                        {
                            databaseCatering.IconData = new BinaryData();
                        }
                        databaseCatering.IconData.Data = catering.IconData.Data;
                        databaseCatering.IconData.Type = catering.IconData.Type;
                    }
                    // Assigned after the comparison above, so that comparison still sees the
                    // previously stored value.
                    databaseCatering.IconResourceId = catering.IconResourceId;

                    ctx.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            return false;
        }

        public bool RemoveCatering(int id)
        {
            try
            {
                // Delegates to the service delete, so clients are notified here, unlike in
                // AddCatering and UpdateCatering.
                return DeleteCoConServices(new List<int>{id});
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            return false;
        }

        public void Handle(MeetingStateChanged message)
        {
            // ServiceRequests list contanis all concerning meetings via messages. No messages for conference term of validity. - periodical meetings
            // The range of application, is not limited to these status. Single instances.
            if (message.MeetingState == MeetingStatus.Ended || message.MeetingState == MeetingStatus.Paused)
            {
                ServiceRequests.Clear();
                return;
            }
        }

        public void Handle(SystemDisconnected message)
        {
            // Open requests are dropped without sending any state to clients or to the system.
            ServiceRequests.Clear();
        }
    } 
}
