/*
 * Describes a cached unit: its id, serial, type, unit state and microphone priority, plus setters
 * for the state and for the priority, the latter given an INotifyToSystem.
 */
namespace SolnoRia.Processor.UnitCache
{
    public interface IUnit
    {
        int Id { get; set; }


        string Serial { get; set; }


        uint Type { get; set; }


        UnitState UnitState { get; set; }


        MicrophonePriorityLevel Priority { get; set; }


        void SetUnitState(UnitState unitState);


        void SetMicrophonePriorityLevel(INotifyToSystem notifyToSystemAccess, MicrophonePriorityLevel priorityLevel);
    }
}
