using SolnoRia;

namespace ServerShared.MicStateSharedNs {
	#region AUDIO_INPUT_STATE

	/// <summary>
	/// <para>The state of the microphone at Delegate level or the AudioInput at roleMan level.</para>
	/// <para>Remark that it differs from <see cref="MicrophoneState"/>, which is the state shown on the keypad.</para>
	/// <para>
	/// The priority levels <see cref="MicrophonePriorityLevel"/> don't exist here, there is only
	/// ON, REQUEST and OFF. The rolemans are responsible to translate the mic priority levels into
	/// this simpler concept.
	/// </para>
	/// <para>
	/// Since a T800 can be configured to turn on a channel with a single button press (SH-VU5.5-44 serie),
	/// there are more steps needed: REPLY, REPLY_REQUEST, OFF, REQUEST and ON.
	/// </para>
	/// </summary>
	public enum AudioInputState {
		/// <summary>
		/// On (0) and Off (2) share their numbers with MicrophoneState, but 1 there is OnMuted, not
		/// Request. Translate by name, never by casting the number.
		/// </summary>
		On = 0,//The delegate wants to speak. Done by means of a button pressed.
		Request = 1,//Only priority delegates that doesn't have the right to speak now will jump in status REQUEST
		Off = 2,
		RequestOn = 3,
		Reply = 4,
		ReplyRequest = 5,
		CompaqOpened,
		Error,
		MutedByDevice,
		MutedBySystem,
		NotSet,
		OtherExclusiveInputAvailable,
		ReOpenMicrophone,
	}

	#endregion
}
