/*
 * Service contract for standby screen settings, plus an implementation that forwards each
 * operation with its argument to the StandbyScreenErsModule given to its constructor. The five set
 * operations return void as soon as the module's matching setter returns. The single get operation
 * awaits the module's all_settings query and hands back the StandbyScreenSettings it yields. The
 * contract name SetStandbyScreenDataTime maps to the module's SetDateTime, so renaming either side
 * does not change the other.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using CoCon.StandbyScreen.Data;

namespace CoCon.StandbyScreen
{
	[ServiceContract]
	public interface IStandbyScreenService
	{
		[OperationContract]
		void SetStandbyScreenColors(StandbyScreenColors colors);

		[OperationContract]
		void SetStandbyScreenVideo(StandbyScreenVideo video);

		[OperationContract]
		void SetStandbyScreenDataTime(StandbyScreenDateTime dataTime);

		[OperationContract]
		void SetStandbyScreenLogo(StandbyScreenLogoData logo);

		[OperationContract]
		void SetStandbyScreenShowDuringMeeting(StandbyScreenShowDuringMeeting standbyScreenShowDuringMeeting);

		[OperationContract]
		Task<StandbyScreenSettings> GetStandbyScreenSettings();
	}

	[ServiceBehavior]
	public class StandbyScreenService : IStandbyScreenService
	{
		/// <summary>
		/// Set by the constructor. It is protected and not readonly, so a subclass can read it or
		/// reassign it.
		/// </summary>
		protected StandbyScreenErsModule standbyScreenErsModule;

		public StandbyScreenService(StandbyScreenErsModule standbyScreenErsModule)
		{
			this.standbyScreenErsModule = standbyScreenErsModule;
		}

		public void SetStandbyScreenColors(StandbyScreenColors colors)
		{
			standbyScreenErsModule.SetColors(colors);
		}

		public void SetStandbyScreenDataTime(StandbyScreenDateTime dataTime)
		{
			standbyScreenErsModule.SetDateTime(dataTime);
		}

		public void SetStandbyScreenLogo(StandbyScreenLogoData logo)
		{
			standbyScreenErsModule.SetLogo(logo);
		}

		public void SetStandbyScreenVideo(StandbyScreenVideo video)
		{
			standbyScreenErsModule.SetVideo(video);
		}

		public async Task<StandbyScreenSettings> GetStandbyScreenSettings()
		{
			return await standbyScreenErsModule.GetStandbyScreenSettings();
		}

		public void SetStandbyScreenShowDuringMeeting(StandbyScreenShowDuringMeeting standbyScreenShowDuringMeeting)
		{
			standbyScreenErsModule.SetShowDuringMeeting(standbyScreenShowDuringMeeting);
		}
	}
}
