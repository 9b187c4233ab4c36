/*
 * Declares conference-service management for client routers: adding, editing, listing and deleting
 * ConferenceService entries, reading service requests, and setting per-seat buttons, LEDs and
 * service state.
 */
using SolnoRia.DataAccess;
using SolnoRia;
using System.Collections.Generic;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface ICoConServiceSet
    {
        bool AddCoConService(ConferenceService coConService);
        bool DeleteCoConServices(List<int> coConServiceIDs);
        bool EditCoConService(ConferenceService coConService);
        List<ConferenceService> GetAllCoConService();
        ConferenceService GetCoConService(int id);
        List<ServiceRequest> GetServiceRequests();
        List<ConferenceService> GetServicesByMeeting(int meetingId);
        bool SetButtonsEnabled(int seatNr, int buttonNr, VoteButtonState enabled);
        bool SetLED(int seatNr, int ledNr, VoteLedState state);
        /// <summary>
        /// Addressed by unitId, whereas the button and LED setters above take a seat number, and
        /// returns no result.
        /// </summary>
        void SetSeatCoConService(int unitId, int coConServiceID, CoConServiceState serviceState);
    }
}
