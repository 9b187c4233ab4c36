/// <summary>
/// Inner exception state constants used throughout all Ftp classes.
/// </summary>
public enum FTP_ERR
{
	/// <summary>
	/// Ftp.Error stores the latest value in m_err and returns it.
	/// </summary>
	OK							= 0,
	UNKNOWN						= 1,
	SOCKET						= 2,
	SYNC						= 3,
	TIMEOUT						= 4,
	NO_SERVER_CONFIRMATION		= 5,
	DISCONNECTED				= 6,
	ALREADY_LISTENING			= 7,
	NEGATIVE_REPLY				= 8,
	FILEOPEN					= 9,
	INVALID_CONNECTION			= 10,
	// the names the client (ftpclient) uses for the same codes
	INTERNAL					= UNKNOWN,
	NOT_CONNECTED				= DISCONNECTED,
	REPLY_NOK					= NEGATIVE_REPLY,
	CONNECT_TIMEOUT				= TIMEOUT,
	ACCEPT_TIMEOUT				= TIMEOUT,
	NO_CONFIRMATION				= NO_SERVER_CONFIRMATION,
	FILE						= FILEOPEN,
	// the name prideren uses
	FTP_OK						= OK,
}
