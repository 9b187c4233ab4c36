/// <summary>
/// Control state 
/// </summary>
public enum FTP_STATE_CTRL
{
	/// <summary>
	/// Set through Ftp.StateCtrlChange, which also logs the new state.
	/// </summary>
	DISCONNECTED			= 0,
	CONNECTED				= 1,
	LOGGED_IN				= 2,
	// the names prideren uses
	FTP_DISCONNECTED		= DISCONNECTED,
	FTP_CONNECTED			= CONNECTED,
}
