using CoCon.Voting.Models;
using CoCon.Framework;
using System.Runtime.Serialization;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Events;
namespace CoCon.Voting.Events
{
	#pragma warning disable // Disable all warnings

	/// <summary>
	/// Event that is indicating that the timer state of a voting session has changed
	/// </summary>
	[DataContract]
	public class VotingSessionTimerStateChanged : CoCon.Framework.Events.Application.ApplicationEvent 
	{
		/// <summary>
		/// The Id of the meeting.
		/// </summary>
		[DataMember]
		public string MeetingId
		{
			get;
			set;
		}

		/// <summary>
		/// The Id of the voting session.
		/// </summary>
		[DataMember]
		public string VotingSessionId
		{
			get;
			set;
		}

		/// <summary>
		/// Only members marked DataMember travel with the event; renaming one changes the contract
		/// name that receivers see.
		/// </summary>
		[DataMember]
		public bool IsRunning
		{
			get;
			set;
		}

		[DataMember]
		public bool IsEnabled
		{
			get;
			set;
		}

		/// <summary>
		/// Held as an int, so the elapsed time is in whole seconds only.
		/// </summary>
		[DataMember]
		public int ElapsedTimeInSeconds
		{
			get;
			set;
		}

		[DataMember]
		public int TotalTime
		{
			get;
			set;
		}

		[DataMember]
		public bool CountDown
		{
			get;
			set;
		}

		[DataMember]
		public bool CanExceed
		{
			get;
			set;
		}

		[DataMember]
		public int WarningTime
		{
			get;
			set;
		}
		/// <summary>
		/// The empty constructor lets serializers and callers create the event first and fill its
		/// properties afterwards.
		/// </summary>
		public VotingSessionTimerStateChanged()
		{
		}
	}

	/// <summary>
	/// Event that gets published when the voting session timer ticks
	/// </summary>
	[DataContract]
	public class VotingSessionTimerTicked : CoCon.Framework.Events.Application.ApplicationEvent 
	{
		/// <summary>
		/// The Id of the meeting.
		/// </summary>
		[DataMember]
		public string MeetingId
		{
			get;
			set;
		}

		/// <summary>
		/// The Id of the voting session.
		/// </summary>
		[DataMember]
		public string VotingSessionId
		{
			get;
			set;
		}

		/// <summary>
		/// This tick carries only the elapsed count; the other timer fields exist only on
		/// VotingSessionTimerStateChanged.
		/// </summary>
		[DataMember]
		public int ElapsedTimeInSeconds
		{
			get;
			set;
		}
		public VotingSessionTimerTicked()
		{
		}
	}
}
