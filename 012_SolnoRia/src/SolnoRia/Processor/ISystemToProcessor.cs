/*
 * Declares the events the system side raises to the processor. These include agenda activation, a
 * central unit version that is too low, volume updates, authentication requests, faults and their
 * fixes, and messages. They also include seat property and role changes, CoCon service state,
 * plug-in messages and state, and unit logins. All members return void.
 */
using ServerShared;
using SolnoRia;
using System;

namespace SolnoRia.Processor
{
    /// <summary>
    /// System router to processor: EventsFromSystemRouter (020) implements it; EventsFromSystemPlugin (040) calls it.
    /// </summary>
    public interface ISystemToProcessor
    {
        void ActivateAgendaItem(string agendaitemId);
        void CentralUnitVersionTooLow(bool upgradePossible, string requiredVersion);
        void CurrentVolumeUpdated(int volume);
        void DelegateAuthenticationRequest(int systemUnitId, LoginAuthenticationType authType, AuthenticationData authData);
        void FaultEvent(Fault f);
        void FaultFixedEvent(Guid faultId);
        void MessageEvent(Message msg);
        void SeatPropertyChanged(int seatNr, bool isChairman);
        void SeatRoleChanged(int seatNr, string role);
        void SetSeatCoConService(int unitId, int coConServiceID, CoConServiceState serviceState);
        void SystemPluginCustomMsg(Plugin plugin, string feedback);
        void SystemPluginState(PluginState state);
        void UnitLoginEvent(int unitId);
    }
}
