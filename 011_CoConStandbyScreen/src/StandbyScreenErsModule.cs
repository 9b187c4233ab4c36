/*
 * Turns each standby screen setting into a named command on the ErsModule base, which is built
 * from the injected IErsClient and settings provider. Each setter passes its data object to
 * Execute with its command string and returns void, so the caller gets no result or error value
 * from these methods. Reading goes the other way: one all_settings request goes through Get, which
 * yields the whole StandbyScreenSettings at once rather than one group at a time.
 */
using System.Threading.Tasks;
using CoCon.Framework;
using CoCon.Framework.Connection;
using CoCon.Framework.Legacy;
using CoCon.StandbyScreen.Data;

namespace CoCon.StandbyScreen
{
	public class StandbyScreenErsModule : ErsModule
	{
		/// <summary>
		/// Command strings. The date/time command is spelled set_dattim, matching the Dattim
		/// property in the read-back settings.
		/// </summary>
		private const string SET_COLORS = "set_colors";
		private const string SET_VIDEO = "set_video";
		private const string SET_DATETIME = "set_dattim";
		private const string SET_LOGO = "set_logo";
		private const string SET_SHOW_DURING_MEETING = "set_show_during_meeting";
		private const string All_SETTINGS = "all_settings";

		protected override string Name => "standbyscreen";

		public StandbyScreenErsModule(
			IErsClient client,
			ISettingsProvider settingsProvider)
			: base(client, settingsProvider)
		{
		}

		public void SetColors(StandbyScreenColors colors)
		{
			Execute(SET_COLORS, colors);
		}

		public void SetVideo(StandbyScreenVideo video)
		{
			Execute(SET_VIDEO, video);
		}

		public void SetDateTime(StandbyScreenDateTime dateTime)
		{
			Execute(SET_DATETIME, dateTime);
		}

		public void SetLogo(StandbyScreenLogoData logo)
		{
			Execute(SET_LOGO, logo);
		}

		public void SetShowDuringMeeting(StandbyScreenShowDuringMeeting standbyScreenShowDuringMeeting)
		{
			Execute(SET_SHOW_DURING_MEETING, standbyScreenShowDuringMeeting);
		}

		public async Task<StandbyScreenSettings> GetStandbyScreenSettings()
		{
			return await Get<StandbyScreenSettings>(All_SETTINGS);
		}
	}
}
