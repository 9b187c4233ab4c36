/*
 * Declares the room-side requests a client router can make of the processor: reading rooms, seats
 * and synoptic layouts, placing and removing meeting users on seats, and changing custom buttons
 * and labels through request objects.
 */
using ServerShared.Dto;
using ServerShared.Room;
using SolnoRia.DataAccess;
using System.Collections.Generic;
using System;

namespace SolnoRia.Processor.ClientsToProcessor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface IRoomSet
    {
        ProcessorResult AllocateMeetingUserToSeat(int meetingId, int delegateId, int seatNumber);
        void ChangeCustomButtonProperty(ChangeCustomButtonPropertyRequest request);
        void ChangeCustomButtonState(ChangeCustomButtonStateRequest request);
        void ChangeCustomLabelProperty(ChangeCustomLabelRequest request);
        ICollection<SeatAuthenticationStatus> GetAllDelegateOnSeatStatus();
        List<Room> GetAllRooms();
        List<RoomSynoptic> GetAllSynoptics(int roomId);
        bool GetDelegateUnitSynchronization();
        /// <summary>
        /// Returns a jagged array, so each inner Guid array can have its own length.
        /// </summary>
        Guid[][] GetErsSeatStates();
        Room GetRoom(int roomId);
        Seat GetSeatBySeatId(int seatId);
        RoomSynoptic GetSynoptic(int roomId, int synopticId, SynopticOptions options);
        ProcessorResult RemoveMeetingUserFromSeat(int meetingId, int seatNumber);
        ProcessorResult ResetUnitAssignment(int roomSynopticId);
        /// <summary>
        /// Pairs with GetDelegateUnitSynchronization; the flag is one bool with no room or meeting
        /// argument to scope it.
        /// </summary>
        void SetDelegateUnitSynchronization(bool isSync);
        void UpdateRoom(Room room);
    }
}
