using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Web;
using SolnoRia;
using SolnoRia.ClientRouter;
using SolnoRia.DataAccess;
using SolnoRia.Processor;
using CoConAPIPlugin.ApiInterfaces;
using CoConAPIPlugin.APIPluginHelper;
using CoConAPIPlugin.JsonData;
using CoConAPIPlugin.JsonHelper;
using Newtonsoft.Json;

namespace CoConAPIPlugin.ApiImplementations
{
    /// <summary>
    /// Seat display commands for outside controllers. The screen setters return Success when the host
    /// accepts the command and Exception after logging any exception. The remaining methods go through
    /// ExecuteApiFunction and report Success/Failed or a JSON result.
    /// </summary>
    public class InteractiveApi : BaseApi, IInteractiveApi
    {
        public InteractiveApi(IClientMangerPluginHost host, APIClientConnection clientConnection) :
            base(host, clientConnection)
        {
        }

        /// <remarks>
        /// Sets the Control Screen Agenda
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// @parma select - Switch Sittzungsvorbereitung on or off<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetAgendaScreen(int seatId, bool isLocked, bool isGoto, bool isShow, bool select)
        {
            try
            {
                // The select flag is passed inside the AgendaControl, and the lock, go and show
                // flags go to SetScreen itself.
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Agenda,
                    new AgendaControl { select = select, seatId = seatId });

                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the Control Screen Configuration
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetConfigurationScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            try
            {
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Configuration, new ScreenControlOptions { seatId = seatId });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        public string SetCustomButtonOnRoom(int bid, string text, string fgColor, string bgColor, bool show, bool enableDown, bool enableUp)
        {
            // GetCurrentMethod runs here in the outer method, before the lambda, so the reported
            // name is "SetCustomButtonOnRoom". Moving it into the lambda would report the lambda
            // instead.
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var button = new UnicosCustomButton(bid, text, fgColor, bgColor, show);
                // Events are added only for true flags, Down before Up. With both flags false the
                // button gets no enabled events.
                if (enableDown)
                {
                    button.EnabledEvents.Add(ButtonEvent.Down);
                }
                if (enableUp)
                {
                    button.EnabledEvents.Add(ButtonEvent.Up);
                }
                return new NumberParams<bool>(PluginHost.SetCustomButtonOnRoom(button));
            });
        }

        public string SetCustomButtonOnSeat(int seatId, int bid, string text, string fgColor, string bgColor, bool show, bool enableDown, bool enableUp)
        {
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var button = new UnicosCustomButton(bid, text, fgColor, bgColor, show);
                if (enableDown)
                {
                    button.EnabledEvents.Add(ButtonEvent.Down);
                }
                if (enableUp)
                {
                    button.EnabledEvents.Add(ButtonEvent.Up);
                }
                return new NumberParams<bool>(PluginHost.SetCustomButtonOnSeat(seatId, button));
            });
        }

        public string SetCustomLabelOnRoom(int lid, string text, string fgColor, string bgColor, bool show)
        {
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var label = new UnicosCustomLabel(lid, text, fgColor, bgColor, show);
                
                // The room label result is returned as text in a Command<string>. The seat variant
                // returns a NumberParams<bool>, so the two give different JSON shapes.
                return new Command<string>(PluginHost.SetCustomLabelOnRoom(label).ToString());
            });
        }

        public string SetCustomLabelOnSeat(int seatId, int lid, string text, string fgColor, string bgColor, bool show)
        {
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var label = new UnicosCustomLabel(lid, text, fgColor, bgColor, show);
                return new NumberParams<bool>(PluginHost.SetCustomLabelOnSeat(seatId, label));
            });
        }

        public string SetCustomScreenOnRoom(int screenId, string title, string content, bool show, bool go, bool Lock, bool fullscreen)
        {
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var label = new CustomScreen(screenId, title, content, show, go, Lock, fullscreen);
                // As with the room label, the host result is returned as its string form.
                return new Command<string>(PluginHost.SetCustomScreenOnRoom(label).ToString());
            });
  
        }

        public string SetCustomScreenOnSeat(int seatId, int screenId, string title, string content, bool show, bool go, bool Lock, bool fullscreen)
        {
            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var label = new CustomScreen(screenId, title, content, show, go, Lock, fullscreen);
                return new Command<string>(PluginHost.SetCustomScreenOnSeat(seatId, label).ToString());
            });
        }

        /// <remarks>
        /// Sets the Control Screen Delegates
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetDelegatesScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            try
            {
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Delegates, new ScreenControlOptions { seatId = seatId });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the Control Screen Discussion
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// @parma video - Id of Media Unit of Camera<br/>
        /// @parma videoStream - Id of Stream on Camera<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetDiscussionScreen(bool isLocked, bool isGoto, bool isShow, int video, int videoStream, int seatId)
        {
            try
            {
                int? stream = null;
                // The stream is set only when the query string actually names "VideoStream". An
                // omitted parameter therefore leaves the stream null instead of passing the bound
                // default. The key match is case-sensitive on the key as sent.
                if (WebOperationContext.Current.IncomingRequest.UriTemplateMatch.QueryParameters.AllKeys.Contains(
                        "VideoStream"))
                {
                    // With video 0 the stream stays null even if VideoStream is given.
                    if (video != 0)
                    {
                        // The caller's stream number is one-based and the host's is zero-based, so
                        // VideoStream=1 becomes stream 0.
                        stream = videoStream - 1;
                    }
                }

                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Discussion,
                    new DiscussionControl
                    {
                        video = video,
                        videoStream = stream,
                        seatId = seatId
                    });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the Control Screen Documents
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// @parma doc - document Id<br/>
        /// @parma isLock - Lock Screen<br/>
        /// @parma page - Page Id of document<br/>
        /// @parma isFullScreen - SetFullscreen<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetDocumentsScreen(int seatId, bool isLocked, bool isGoto, bool isShow, string doc, bool isLock,
            int page, bool isFullScreen)
        {
            try
            {
                // isLocked goes to SetScreen and locks the screen switch, while isLock is carried
                // inside the documents control. The two are independent.
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Documents, new DocumentsControl(doc, isLock, page, isFullScreen, true) { seatId = seatId });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the Control Screen Home
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetHomeScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            try
            {
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Home, new ScreenControlOptions { seatId = seatId });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the Control Screen Messages
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetMessagesScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            try
            {
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Messages, new ScreenControlOptions { seatId = seatId });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the Control Screen Services
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetServicesScreen(int seatId, bool isLocked, bool isGoto, bool isShow)
        {
            try
            {
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Services, new ScreenControlOptions { seatId = seatId });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// @parma id - Language Id
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetUnicosInterfaceLanguage(int id)
        {
            try
            {
                // Any exception from the host is logged and reported as Exception.
                PluginHost.SetUnicosInterfaceLanguage(id);
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the Control Screen Voting
        /// 
        ///     <br></br>
        /// @parma seatId - Delegate Media Unit Id<br/>
        /// @parma isLocked - Lock Screen to show on part of user<br/>
        /// @parma isGoto - Force Display to change to new screen immediately<br/>
        /// @parma isShow - The display will show (Delegate Screen)<br/>
        /// </remarks>
        /// <returns>Command State<returns/>
        public int SetVotingScreen(int seatId, bool isLocked, bool isGoto, bool isShow, bool res, bool graph)
        {
            try
            {
                // res and graph are passed to VotingControl as they are given.
                PluginHost.SetScreen(isLocked, isGoto, isShow, CoConScreen.Voting, new VotingControl(res, graph) { seatId = seatId });
                return Success;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        public string GetServiceList()
        {
            // Both service list calls use the result name "ServiceList", so callers see the same
            // envelope with or without a meeting filter.
            return ExecuteApiFunction("ServiceList",
                () => new APIParamList("Services",
                    PluginHost.GetAllCoConService()
                        .Select(s => new APICoConService(s))
                        .ToList()));
        }
        
        public string GetServiceListByMeetingId(int meetingId)
        {
            return ExecuteApiFunction("ServiceList",
                () => new APIParamList("Services",
                    PluginHost.GetServicesByMeeting(meetingId)
                        .Select(s => new APICoConService(s))
                        .ToList()));
        }

        public string GetServiceRequestStates()
        {
            return ExecuteApiFunction("ServiceRequestEvent", () =>
            {
                List<ServiceRequest> sreqs = PluginHost.GetServiceRequests();

                var seats = new List<APIParamList>();

                // Seats are listed once each in ascending id order, each with all its requests in
                // source order. For example, requests (3,1), (1,2) and (3,5) give seat 1 with
                // service 2, then seat 3 with services 1 and 5. With no requests, "Seats" is an
                // empty list.
                foreach (int seatId in sreqs.Select(r => r.SeatId).Distinct().OrderBy(s => s))
                    seats.Add(new APIParamList("SeatId", seatId,
                        "Services", sreqs.Where(r => r.SeatId == seatId)
                            .Select(r => new APIParamList("ServiceId", r.ServiceId,
                                "ServiceState", (int)r.Status)).ToList()));

                return new APIParamList("Seats", seats);
            });
        }

        public int SetServiceRequestState(int seatId, int serviceId, int status)
        {
            try
            {
                Seat seat = PluginHost.GetSeatBySeatId(seatId);

                if (seat != null)
                {
                    if (status == (int)CoConServiceState.InProgress)
                    {
                        // Activating is refused when this seat already has the same service
                        // active, so a second identical request is never created.
                        if (PluginHost.GetServiceRequests().Any(o =>
                                o.SeatId == seatId && o.ServiceId == serviceId &&
                                o.Status == CoConServiceState.InProgress))
                            return Failed;

                        // The seat is looked up by seat id, but the host is addressed by the
                        // seat's MulticosUnitId.
                        PluginHost.SetSeatCoConService(seat.MulticosUnitId, serviceId, (CoConServiceState)status);
                    }
                    else
                    {
                        // Any state other than Active may only be applied to a seat/service pair
                        // that already has a request, whatever that request's current state is.
                        if (!PluginHost.GetServiceRequests().Any(o =>
                                o.SeatId == seatId && o.ServiceId == serviceId))
                            return Failed;

                        PluginHost.SetSeatCoConService(seat.MulticosUnitId, serviceId, (CoConServiceState)status);
                    }

                    return Success;
                }

                // An unknown seat id returns Failed without touching any service request.
                return Failed;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return Exception;
            }
        }

        /// <remarks>
        /// Sets the delegate screen disabled value
        /// </remarks>
        public int DisableDelegateScreen(bool isDisabled)
        {
            return ExecuteApiFunction(() =>
            {
                // This call carries no seat id, so the disabled value is not scoped to one seat.
                PluginHost.DisableDelegateScreen(isDisabled);
                return Success;
            });
        }

        public int ResetScreen(int seatNumber)
        {
            return ExecuteApiFunction(() =>
            {
                // seatNumber is resolved as a seat id. An unknown id returns Failed and no display
                // is reset.
                var seat = PluginHost.GetSeatBySeatId(seatNumber);
                if (seat == null)
                    return Failed;

                // The reset is addressed by the seat's MulticosUnitId, not by the seat id the
                // caller passed.
                PluginHost.ResetDisplay(seat.MulticosUnitId);
                return Success;
            });
        }
    }
}
