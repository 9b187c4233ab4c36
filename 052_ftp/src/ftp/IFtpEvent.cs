namespace ftp
{
	/// <summary>
	/// Receives Ftp events, control and data state changes and raw received data.
	/// </summary>
	public interface IFtpEvent
	{
        void FtpEvent(Ftp ftp, FtpConnection connection, FTP_EVENT_TYPE type, string info, bool b_concat);
        void FtpCtrlStateChange(Ftp ftp, FtpConnection connection);
        void FtpDataStateChange(Ftp ftp, FtpConnection connection);

        /// <summary>
        /// Return true to consume the received bytes so they are not parsed as commands.
        /// </summary>
        bool FtpReceivedDataHook(Ftp ftp, FtpConnection connection, byte[] data, int size);
	}
}
