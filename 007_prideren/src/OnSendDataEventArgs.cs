using System;

namespace prideren
{
	/// <summary>
	/// Summary description for OnSendDataEventArgs.
	/// </summary>
	public class OnSendDataEventArgs : EventArgs
	{
		private String m_data;
		public String Data
		{
			get { return m_data; }
		}
		/// <summary>
		/// Wraps the text handed to a send event; the value is stored as given, including null.
		/// </summary>
		public OnSendDataEventArgs(String data)
		{
			m_data = data;
		}
	}
}
