/// <summary>
/// Generic type of FTP-event
/// </summary>
public enum FTP_EVENT_TYPE
{
	/// <summary>
	/// Ftp.Log writes only SEND, RECEIVE, MESSAGE and ERROR; other types are dropped.
	/// </summary>
	LISTEN_ABORT			= 0,
	SEND					= 1,
	RECEIVE					= 2,
	MESSAGE					= 3,
	LIST					= 4,
	ERROR					= 5,
	UNKNOWN_COMMAND			= 6,
	// the names the client (ftpclient) uses for the same types
	DEBUG_INFO				= MESSAGE,
	SND_COMMAND				= SEND,
	LISTED					= LIST,
	// the names prideren uses
	FTP_LOG					= ERROR,
	FTP_DISCONNECTED		= MESSAGE,
	FTP_RECV_DATA			= RECEIVE,
}
