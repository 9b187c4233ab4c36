/*
 * Registers with an Autofac container three RouterTo types, the LegacyCoConRouter and
 * PlixusCoreRouter filter and handler types, and a set of legacy API endpoints. Each endpoint is
 * made of a concrete filter type, a concrete handler type and a Tuple<IRouterFilter,
 * ILegacyApiHandler> that binds one resolved filter to its handler. Autofac calls Load when the
 * module is added to a ContainerBuilder, and the tuple lambdas run only when a pair is resolved.
 * Every tuple shares one service type, so resolving IEnumerable of that tuple returns all 29 pairs
 * in the order written below. Two client types are container-wide singletons; everything else gets
 * a new instance per resolution.
 */
using Autofac;
using CoCon.Legacy.LegacyApiCoConCoreHandler;
using CoCon.Legacy.LegacyApiCoConCoreHandler.Video;
using CoCon.Legacy.LegacyApiHandler;
using CoCon.Legacy.LegacyApiRouter;
using System;

namespace CoCon.Legacy
{
	/// <summary>
	/// Derives from Autofac's Module so its registrations are applied through RegisterModule on a
	/// ContainerBuilder; it holds no state of its own.
	/// </summary>
	public class LegacyApiHandlerModel : Module
	{
		/// <summary>
		/// Only records registrations, and no type is constructed here. Every registration except
		/// the final two omits a lifetime, so Autofac's default applies and each resolution builds
		/// a fresh filter, handler or router.
		/// </summary>
		protected override void Load(ContainerBuilder builder)
		{
			// Registered by concrete class with no As clause, so these are resolvable by their own
			// class type and not through any interface they implement.
			builder.RegisterType<RouterToCoConCore>();
			builder.RegisterType<RouterToPlixusCore>();
			builder.RegisterType<RouterToCoConLegacy>();

			// This filter and handler are registered without a tuple, so they are absent from the
			// enumerated tuples and must be resolved by their class names.
			builder.RegisterType<LegacyCoConRouterFilter>();
			builder.RegisterType<LegacyCoConRouterHandler>();

			builder.RegisterType<PlixusCoreRouterFilter>();
			builder.RegisterType<PlixusCoreRouterHandler>();

			#region CoCon Legacy API



			#region Meeting Agenda API

			// Each endpoint follows the same three steps: register the filter, register the
			// handler, then register a tuple whose lambda resolves both from the context c. The
			// lambda looks both types up only when the tuple is resolved, so a missing
			// registration surfaces then and not when the container is built.
			builder.RegisterType<MeetingAgendaApiFilter>();
			builder.RegisterType<MeetingAgendaApiHandler>();
			// Item1 holds the filter and Item2 the handler. When the tuples are enumerated, this
			// pair comes first.
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<MeetingAgendaApiFilter>(), c.Resolve<MeetingAgendaApiHandler>()));

			#endregion // Meeting Agenda API

			#region Meeting Control API

			builder.RegisterType<MeetingAgendaStartMeetingViaXmlFilter>();
			builder.RegisterType<MeetingAgendaStartMeetingViaXmlHandler>();
			// Sits second in enumeration order; moving these three lines elsewhere changes the
			// position of this pair among the tuples.
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<MeetingAgendaStartMeetingViaXmlFilter>(), c.Resolve<MeetingAgendaStartMeetingViaXmlHandler>()));

			#endregion // Meeting Control API

			#region Connect API

			builder.RegisterType<ConnectApiFilter>();
			builder.RegisterType<ConnectApiHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<ConnectApiFilter>(), c.Resolve<ConnectApiHandler>()));

			#endregion // Connect API

			#region Disconnect API

			builder.RegisterType<DisconnectApiFilter>();
			builder.RegisterType<DisconnectApiHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<DisconnectApiFilter>(), c.Resolve<DisconnectApiHandler>()));

			#endregion // Disconnect API

			#region Subscribe API

			builder.RegisterType<SubscribeApiFilter>();
			builder.RegisterType<SubscribeApiHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<SubscribeApiFilter>(), c.Resolve<SubscribeApiHandler>()));

			#endregion // Subscribe API

			#region Notification API

			builder.RegisterType<NotificationApiFilter>();
			builder.RegisterType<NotificationApiHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<NotificationApiFilter>(), c.Resolve<NotificationApiHandler>()));

			#endregion // Notification API

			#region Unit control API

			builder.RegisterType<CuIpSettingFilter>();
			builder.RegisterType<CuIpSettingHandler>();
			// The unit control region holds a single pair. A new endpoint in any region needs all
			// three lines: without the tuple line its filter and handler are registered but never
			// enumerated with the others.
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<CuIpSettingFilter>(), c.Resolve<CuIpSettingHandler>()));
			#endregion // Unit control API

			#region Room Control API

			builder.RegisterType<RoomSetSeatPriorityFilter>();
			builder.RegisterType<RoomSetSeatPriorityHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<RoomSetSeatPriorityFilter>(), c.Resolve<RoomSetSeatPriorityHandler>()));

			#endregion // Room Control API

			#region Video Stream API 

			// Video API
			builder.RegisterType<VideoApiGetVideoConfigurationsFilter>();
			// The video region adds 20 pairs, positions 9 through 28 in enumeration order. None of
			// them are singletons, so each tuple resolution builds a new filter and handler, and
			// state set on one resolved handler is not seen by another.
			builder.RegisterType<VideoApiGetVideoConfigurationsHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiGetVideoConfigurationsFilter>(), c.Resolve<VideoApiGetVideoConfigurationsHandler>()));

			builder.RegisterType<VideoApiGetCurrentVideoConfigurationInDetailsFilter>();
			builder.RegisterType<VideoApiGetCurrentVideoConfigurationInDetailsHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiGetCurrentVideoConfigurationInDetailsFilter>(), c.Resolve<VideoApiGetCurrentVideoConfigurationInDetailsHandler>()));

			builder.RegisterType<VideoApiActivateVideoConfigurationByIdFilter>();
			builder.RegisterType<VideoApiActivateVideoConfigurationByIdHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiActivateVideoConfigurationByIdFilter>(), c.Resolve<VideoApiActivateVideoConfigurationByIdHandler>()));

			builder.RegisterType<VideoApiSetVideoStreamOutputGroupFilter>();
			builder.RegisterType<VideoApiSetVideoStreamOutputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiSetVideoStreamOutputGroupFilter>(), c.Resolve<VideoApiSetVideoStreamOutputGroupHandler>()));

			builder.RegisterType<VideoApiSetVideoStreamInputGroupFilter>();
			builder.RegisterType<VideoApiSetVideoStreamInputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiSetVideoStreamInputGroupFilter>(), c.Resolve<VideoApiSetVideoStreamInputGroupHandler>()));

			builder.RegisterType<VideoApiSetVideoStreamPropertiesFilter>();
			builder.RegisterType<VideoApiSetVideoStreamPropertiesHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiSetVideoStreamPropertiesFilter>(), c.Resolve<VideoApiSetVideoStreamPropertiesHandler>()));

			builder.RegisterType<VideoApiAddVideoPartToOutputGroupFilter>();
			builder.RegisterType<VideoApiAddVideoPartToOutputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiAddVideoPartToOutputGroupFilter>(), c.Resolve<VideoApiAddVideoPartToOutputGroupHandler>()));

			builder.RegisterType<VideoApiRemoveVideoPartFromOutputGroupFilter>();
			builder.RegisterType<VideoApiRemoveVideoPartFromOutputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiRemoveVideoPartFromOutputGroupFilter>(), c.Resolve<VideoApiRemoveVideoPartFromOutputGroupHandler>()));

			builder.RegisterType<VideoApiAddVideoPartToInputGroupFilter>();
			builder.RegisterType<VideoApiAddVideoPartToInputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiAddVideoPartToInputGroupFilter>(), c.Resolve<VideoApiAddVideoPartToInputGroupHandler>()));

			builder.RegisterType<VideoApiRemoveVideoPartFromInputGroupFilter>();
			builder.RegisterType<VideoApiRemoveVideoPartFromInputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiRemoveVideoPartFromInputGroupFilter>(), c.Resolve<VideoApiRemoveVideoPartFromInputGroupHandler>()));

			builder.RegisterType<VideoApiGetVideoInputsFilter>();
			builder.RegisterType<VideoApiGetVideoInputsHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiGetVideoInputsFilter>(), c.Resolve<VideoApiGetVideoInputsHandler>()));

			builder.RegisterType<VideoApiGetVideoSelectorsFilter>();
			builder.RegisterType<VideoApiGetVideoSelectorsHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiGetVideoSelectorsFilter>(), c.Resolve<VideoApiGetVideoSelectorsHandler>()));

			builder.RegisterType<VideoApiSaveActiveVideoConfigurationFilter>();
			builder.RegisterType<VideoApiSaveActiveVideoConfigurationHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiSaveActiveVideoConfigurationFilter>(), c.Resolve<VideoApiSaveActiveVideoConfigurationHandler>()));

			builder.RegisterType<VideoApiGetVideoConfigurationFilter>();
			builder.RegisterType<VideoApiGetVideoConfigurationHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiGetVideoConfigurationFilter>(), c.Resolve<VideoApiGetVideoConfigurationHandler>()));

			builder.RegisterType<VideoApiDeleteVideoConfigurationFilter>();
			builder.RegisterType<VideoApiDeleteVideoConfigurationHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiDeleteVideoConfigurationFilter>(), c.Resolve<VideoApiDeleteVideoConfigurationHandler>()));

			builder.RegisterType<VideoApiDeleteVideoInputGroupFilter>();
			builder.RegisterType<VideoApiDeleteVideoInputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiDeleteVideoInputGroupFilter>(), c.Resolve<VideoApiDeleteVideoInputGroupHandler>()));

			builder.RegisterType<VideoApiDeleteVideoOutputGroupFilter>();
			builder.RegisterType<VideoApiDeleteVideoOutputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiDeleteVideoOutputGroupFilter>(), c.Resolve<VideoApiDeleteVideoOutputGroupHandler>()));

			builder.RegisterType<VideoApiAddVideoInputGroupFilter>();
			builder.RegisterType<VideoApiAddVideoInputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiAddVideoInputGroupFilter>(), c.Resolve<VideoApiAddVideoInputGroupHandler>()));

			builder.RegisterType<VideoApiAddVideoOutputGroupFilter>();
			builder.RegisterType<VideoApiAddVideoOutputGroupHandler>();
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiAddVideoOutputGroupFilter>(), c.Resolve<VideoApiAddVideoOutputGroupHandler>()));

			builder.RegisterType<VideoApiAddVideoConfigurationFilter>();
			builder.RegisterType<VideoApiAddVideoConfigurationHandler>();
			// Last of the video pairs; anything registered after it, such as the mic LED pair,
			// follows it in enumeration order.
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<VideoApiAddVideoConfigurationFilter>(), c.Resolve<VideoApiAddVideoConfigurationHandler>()));
			#endregion // Video Stream API 

			#region Mic Led API

			builder.RegisterType<SetMicLedApiFilter>();
			builder.RegisterType<SetMicLedApiHandler>();
			// Registered last among the tuples, so it is the final element when enumerated. Under
			// Autofac's last-registration-wins rule, it is also the pair returned when a single
			// tuple is resolved instead of a collection.
			builder.Register(c => new Tuple<IRouterFilter, ILegacyApiHandler>(c.Resolve<SetMicLedApiFilter>(), c.Resolve<SetMicLedApiHandler>()));
			#endregion // Mic Led API

			#endregion // CoCon Legacy API

			// SingleInstance makes the container create one ApiClientAggregate on first resolution
			// and hand that same object to every later consumer. Any state it holds is therefore
			// shared by all components that depend on it, and if it is disposable it is disposed
			// with the container.
			builder.RegisterType<ApiClientAggregate>().SingleInstance();
			// Also a container-wide singleton, created once and shared; its lifetime is
			// independent of the per-resolution filters and handlers registered above.
			builder.RegisterType<ApiClientNotificationModule>().SingleInstance();
		}
	}
}
