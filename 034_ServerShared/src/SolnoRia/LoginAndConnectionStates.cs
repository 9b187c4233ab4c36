/*
 * Declares login results, a snapshot of connection states, and microphone request options.
 */
namespace SolnoRia
{
	#region ENUMS

	public enum LoginState
	{
		Ok,
		LoginFail,
		LoginNotAllowed,
		Error,
		WrongVersion
	}

	public struct ConnectionStates
	{
		public bool DbConnection;
		public bool IsErsConnection;
		public PluginState SystemConnection;
	}

	#endregion

	public enum MicOption
	{
		None,
		RequestAllowed = 1 << 0,
		CancelRequestAllowed = 1 << 1,
		/// <summary>
		/// Combines both request bits into value 3. None stays 0 and Override is 4.
		/// </summary>
		RequestAndCancelRequestAllowed = RequestAllowed | CancelRequestAllowed,
		Override = 1 << 2,
	}
}
