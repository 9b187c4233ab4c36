/// <summary>
/// data state
/// </summary>
public enum FTP_STATE_DATA
{
	/// <summary>
	/// Set through Ftp.StateDataChange, which notifies but writes no log.
	/// </summary>
	DISCONNECTED			= 0,
	CONNECTED				= 1,
	LISTENING				= 2,
	FILE_RECEIVE_BEGIN		= 3,
	FILE_RECEIVE_END		= 4,
	FILE_SEND_BEGIN			= 5,
	FILE_SEND_END			= 6,
	LIST_RECEIVE_BEGIN		= 7,
	LIST_RECEIVE_END		= 8,
	// the names the client (ftpclient) uses for the same states
	UNKNOWN					= DISCONNECTED,
	WAITING_TRANSFER		= LISTENING,
	SENDING					= FILE_SEND_BEGIN,
	SENT					= FILE_SEND_END,
	WAITING_RECEIVE			= FILE_RECEIVE_BEGIN,
	RECEIVED				= FILE_RECEIVE_END,
	RECEIVING				= LIST_RECEIVE_BEGIN,
	LISTED					= LIST_RECEIVE_END
}
