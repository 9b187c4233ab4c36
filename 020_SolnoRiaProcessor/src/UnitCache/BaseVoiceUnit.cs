/*
 * Models voice units in a unit cache and builds them from data-access units. CreateNewUnit is the
 * factory: it builds a MicUnit only for microphone units and then sets its priority from the
 * unit's first seat or its chairman capability. The mic-state, unit-state and priority setters do
 * nothing when the value is unchanged, and the mic-state setter also stamps StateDateTime on a
 * real change. MicUnit fills its identity from the source unit and exposes a MicUnitInfo snapshot
 * through GetUnitInfo.
 */
using System;
using SolnoRia;
using System.Linq;
using NLog;

namespace SolnoRia.Processor.UnitCache
{
	public abstract class BaseVoiceUnit : IVoiceUnit, IUnit
	{
		#region Public IVoiceUnit Implementation
		public int Id { get; set; }
		public String Serial { get; set; }
		private MicrophoneState _micState;
		public UInt32 Type { get; set; }
		public UInt32 Volume { get; set; }
		public DateTime StateDateTime { get; set; }
		private UnitState _unitState;
		private MicrophonePriorityLevel _priorityLevel;
		#endregion //Public IVoiceUnit Implementation
		protected BaseVoiceUnit()
		{

		}
		object microphoneLock = new object();
		#region Protected Internal
		/// <summary>
		/// One logger is shared by every instance and subclass, because the field is static.
		/// </summary>
		protected static Logger logger = LogManager.GetCurrentClassLogger();
		#endregion // Protected Internal

		public abstract UnitInfo GetUnitInfo();

		#region Public Properties
		/// <summary>
		/// StateDateTime moves only when the microphone state really changes, so setting Off on a
		/// unit that is already Off keeps the old timestamp.
		/// </summary>
		public virtual MicrophoneState MicState
		{
			get { return _micState; }
			set
			{
				//Check if state is different from old
				if (_micState == value)
					return;

				_micState = value;
				StateDateTime = DateTime.Now;
			}
		}
		public virtual UnitState UnitState
		{
			get
			{
				return _unitState;
			}
			set
			{
				if (_unitState == value) return;

				_unitState = value;
			}
		}
		public virtual MicrophonePriorityLevel Priority
		{
			get { return _priorityLevel; }
			set
			{
				if (_priorityLevel == value) return;

				_priorityLevel = value;
			}
		}
		public bool IsReplyState { get; set; }
		public bool IsDuplexState { get; set; }
		public DateTime DuplexStateTimestamp { get; set; }
		#endregion // Public Properties

		#region Public Static Methods
		/// <summary>
		/// Any unit that is not a DataAccess.MicrophoneUnit yields null, so callers must handle a
		/// null result. Only the first seat is used; for example, a unit with seats "A" and "B"
		/// gets Seat "A".
		/// </summary>
		public static BaseVoiceUnit CreateNewUnit(DataAccess.Unit voiceUnit)
		{
			BaseVoiceUnit newSpeaker = null;

			var seat = voiceUnit.Seats.FirstOrDefault();
			
			if (voiceUnit is DataAccess.MicrophoneUnit)
			{
				newSpeaker = new MicUnit(voiceUnit);
				if (seat != null)
				{
					((MicUnit)newSpeaker).Seat = seat.Name;
				}
				else
				{
					((MicUnit)newSpeaker).Seat = "";
				}
			}


			if (newSpeaker != null)
			{
				// Without a seat, chairman capability decides the priority; with a seat, only a
				// SpeakPriority equal to the chairman's gives chairman priority, and any other value
				// gives delegate level 1.
				if (seat == null)
					newSpeaker.Priority = voiceUnit.CanChairmanCapability ? MicrophonePriorityLevel.Chairman : MicrophonePriorityLevel.DelegateLevel1;
				else
					newSpeaker.Priority = seat.SpeakPriority == (int)MicrophonePriorityLevel.Chairman ? MicrophonePriorityLevel.Chairman : MicrophonePriorityLevel.DelegateLevel1;

			}
				


			return newSpeaker;
		}
		#endregion //Public Static Methods

		/// <summary>
		/// Set mic priority level
		/// </summary>
		public void SetMicrophonePriorityLevel(INotifyToSystem notifyToSystemAccess, MicrophonePriorityLevel priorityLevel)
		{
			_priorityLevel = priorityLevel;
			notifyToSystemAccess.SetMicrophonePriority(Id, priorityLevel);
		}		

		/// <summary>
		/// Goes through the UnitState property, so an unchanged state is ignored.
		/// </summary>
		public void SetUnitState(UnitState unitState)
		{
			this.UnitState = unitState;
		}


	}

	public class MicUnit : BaseVoiceUnit
	{
		#region Public properties

		public string Seat { get; set; }

		#endregion Public properties
		public MicUnit(DataAccess.Unit voiceUnit)
		{
			Id = voiceUnit.SystemUnitId;
			Serial = voiceUnit.SerialNumber;
			// Uses the setter, which leaves StateDateTime untouched if the state already matches;
			// the next assignment makes sure a timestamp is always set.
			MicState = MicrophoneState.Off;
			UnitState = voiceUnit.State;
			StateDateTime = System.DateTime.Now;
		}

		/// <summary>
		/// Returns a new snapshot each call; later state changes do not reach an info object that
		/// was already returned. The unit type and intercom type are fixed values for every
		/// MicUnit.
		/// </summary>
		public override UnitInfo GetUnitInfo()
		{
			MicUnitInfo info = new MicUnitInfo();
			info.Id = Id;
			info.Serial = Serial;
			info.MicState = MicState;
			info.UnitType = VoiceUnitType.MicUnit;
			info.IntercomUnitType = IntercomUnitType.Interpreter;
			return info;
		}
	}
	
}
