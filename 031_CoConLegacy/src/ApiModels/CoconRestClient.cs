/*
 * Wraps HttpClient with a fixed client Guid and base URL, and formats the notification address
 * from them.
 */
namespace CoCon.Legacy.ApiModels
{
	using System;
	using System.Net.Http;

	public class CoconRestClient : HttpClient
	{
		public CoconRestClient(Guid clientId, String url)
		{
			this.ClientId = clientId;
			this.Url = url;
		}

		public Guid ClientId { get; private set; }

		public Boolean IsPulling { get; set; }

		public String Url { get; private set; }

		public String NotificationRequest
		{
			get
			{
				// Url is inserted unchanged, so a trailing slash on it yields a double slash.
				return string.Format("{0}/Notification/id={1}", this.Url, this.ClientId);
			}
		}
	}
}
