/*
 * Holds the connect, reply, accept and receive-finished timeouts, each defaulting to 3000.
 * Ftp.SetTimeout copies only the first three into its own instance, leaving
 * m_timeoutReceiveFinished at its default.
 */
namespace ftp
{
	/// <summary>
	/// Used for setting FTP timeout handling.
	/// </summary>
	public class FtpTimeout
	{
		#region Defaults values
		public const int FTP_WAIT_CONNECT				= 3000;
		public const int FTP_WAIT_REPLY				= 3000;
		public const int FTP_WAIT_ACCEPT				= 3000;
		public const int FTP_WAIT_RECEIVEFINISHED		= 3000;
		#endregion

		#region Variables
		public int m_timeoutConnect;
		public int m_timeoutReply;
		public int m_timeoutAccept;
		public int m_timeoutReceiveFinished;
		#endregion
        #region Constructor
		public FtpTimeout()
		{
			m_timeoutConnect	= FTP_WAIT_CONNECT;
			m_timeoutReply		= FTP_WAIT_REPLY;
			m_timeoutAccept		= FTP_WAIT_ACCEPT;
			m_timeoutReceiveFinished = FTP_WAIT_RECEIVEFINISHED;
		}
        #endregion
	}
}
