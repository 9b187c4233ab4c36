/*
 * Exposes interpretation operations as an async service over the interpretation ERS module, and
 * republishes that module's hardware events as application events. The constructor attaches twelve
 * handlers to module and Interactio events. Each handler copies the event arguments into an event
 * object, usually tagged with Module.RoomId, and hands it to the publisher. Query and update
 * methods await module calls and convert between Data and Models types, either through
 * InterpretationTranslator or through inline Select mappings. Messages to booths go through the
 * separate messaging module after booth ids are resolved to seat ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CoCon.Interpretation.Data;
using CoCon.Interpretation.Events;
using CoCon.Interpretation.Models;
using CoCon.Framework.Events.Application;
using ChannelQuality = CoCon.Interpretation.Data.ChannelQuality;
using InterpretationConfiguration = CoCon.Interpretation.Models.InterpretationConfiguration;
using InterpretationConfigurationDescription = CoCon.Interpretation.Models.InterpretationConfigurationDescription;
using Language = CoCon.Interpretation.Models.Language;
namespace CoCon.Interpretation
{
    /// <summary>
    /// WCF service class; the ServiceBehavior attribute carries no settings, so WCF defaults apply
    /// to instancing and concurrency.
    /// </summary>
    [System.ServiceModel.ServiceBehavior]
    public class InterpretationService : IInterpretationService
    {
        /// <summary>
        /// Supplies both the data and the events for rooms, booths, desks and configurations; most
        /// handlers read its RoomId at the moment they publish.
        /// </summary>
        protected InterpretationErsModule Module { get; private set; }

        protected InterpretationTranslator Translator { get; private set; }

        protected IApplicationEventPublisher Publisher { get; private set; }

        protected MessagingErsModule Messaging { get; private set; }

        protected InteractioErsModule InteractioModule { get; private set; }

        /// <summary>
        /// The properties are assigned before the handlers are attached, because every handler
        /// reads Publisher and most also read Module or Translator.
        /// </summary>
        public InterpretationService(InterpretationErsModule module, InterpretationTranslator translator,
            MessagingErsModule messaging, IApplicationEventPublisher publisher, InteractioErsModule interactioErsModule)
        {
            Module = module;
            Translator = translator;
            Messaging = messaging;
            Publisher = publisher;
            InteractioModule = interactioErsModule;

            // Each subscription maps one module event to one handler below, and every handler
            // calls Publish with default(CancellationToken), which cannot be cancelled.
            Module.ActiveOutputChannelChanged += ModuleOnActiveOutputChannelChanged;
            Module.ActiveRelayChannelChanged += ModuleOnActiveRelayChannelChanged;
            Module.ChannelQualityChanged += ModuleOnChannelQualityChanged;
            Module.MicrophoneStateChanged += ModuleOnMicrophoneStateChanged;
            Module.SlowdownEnded += ModuleOnSlowdownEnded;
            Module.SlowdownRequested += ModuleOnSlowdownRequested;
            Module.CurrentConfigurationChanged += ModuleOnCurrentConfigurationChanged;
            Module.AudienceUpdated += ModuleOnAudienceUpdated;
            Module.FloorNameChanged += ModuleOnFloorNameChanged;
            Module.AutoFloorStateChanged += ModuleAutoFloorStateChanged;
            // Interactio events are forwarded the same way but carry no RoomId.
            InteractioModule.InteractioConnectionStatusChanged += InteractioConnectionStatusChanged;
            InteractioModule.InteractioChannelStatusChanged += InteractioChannelStatusChanged;
        }

        /// <summary>
        /// Renames the underscore-style fields Dest_ch and Relay_ch to DestinationChannel and
        /// RelayChannel; Status is passed through unchanged.
        /// </summary>
        private void InteractioChannelStatusChanged(object sender, InteractioChannelStatus e)
        {
            Publisher.Publish(new InteractioChannelStatusChanged
            {
                DestinationChannel = e.Dest_ch,
                RelayChannel = e.Relay_ch,
                Status = e.Status
            }, default(System.Threading.CancellationToken));
        }

        private void InteractioConnectionStatusChanged(object sender, InteractioConnectionStatus e)
        {
            Publisher.Publish(new InteractioConnectionStatusChanged
            {
                Status = e.Status
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// Af_src is published as Booth and the Autofloor flag as IsActive; GetAutoFloorState below
        /// uses the same mapping.
        /// </summary>
        private void ModuleAutoFloorStateChanged(object sender, AutofloorStateSpecifier autofloorSpecifier)
        {
            Publisher.Publish(new AutoFloorStateChanged
            {
                RoomId = Module.RoomId,
                Booth = autofloorSpecifier.Af_src,
                Channel = autofloorSpecifier.Channel,
                IsActive = autofloorSpecifier.Autofloor
            }, default(System.Threading.CancellationToken));
        }

        private void ModuleOnFloorNameChanged(object sender, string name)
        {
            Publisher.Publish(new FloorNameChanged
            {
                RoomId = Module.RoomId,
                FloorName = name
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// Each indicator's Order becomes the channel number in the published list, and the list is
        /// built eagerly with ToList before publishing.
        /// </summary>
        private void ModuleOnAudienceUpdated(object sender, List<AudienceIndicator> audienceIndicators)
        {
            Publisher.Publish(new ChannelListenersUpdated
            {
                RoomId = Module.RoomId,
                Listeners = audienceIndicators.Select(a => new ChannelListeners {Channel = a.Order, Listeners = a.Listeners}).ToList()
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// The module reports the configuration id as an int, while the event carries it as a
        /// string, so id 7 is published as "7".
        /// </summary>
        private void ModuleOnCurrentConfigurationChanged(object sender, int id)
        {
            Publisher.Publish(new ActiveConfigurationChanged
            {
                RoomId = Module.RoomId,
                ConfigurationId = id.ToString()
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// Booth and Desk are copied as they are; the slowdown-ended handler below mirrors this
        /// with a different event type.
        /// </summary>
        private void ModuleOnSlowdownRequested(object sender, InterpretationDeskSpecifier interpretationDeskSpecifier)
        {
            Publisher.Publish(new DeskSlowndownRequested
            {
                RoomId = Module.RoomId,
                Booth = interpretationDeskSpecifier.Booth,
                Desk = interpretationDeskSpecifier.Desk
            }, default(System.Threading.CancellationToken));
        }

        private void ModuleOnSlowdownEnded(object sender, InterpretationDeskSpecifier interpretationDeskSpecifier)
        {
            Publisher.Publish(new DeskSlowdownEnded
            {
                RoomId = Module.RoomId,
                Booth = interpretationDeskSpecifier.Booth,
                Desk = interpretationDeskSpecifier.Desk
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// The microphone state arrives as a string and is parsed case-insensitively by the
        /// translator; an unknown value throws InvalidCastException inside this handler, and then
        /// nothing is published.
        /// </summary>
        private void ModuleOnMicrophoneStateChanged(object sender, DeskMicState deskMicState)
        {
            Publisher.Publish(new DeskMicrophoneStateChanged
            {
                RoomId = Module.RoomId,
                Booth = deskMicState.Desk.Booth,
                Desk = deskMicState.Desk.Desk,
                NewMicrophoneState = Translator.CreateMicrophoneState(deskMicState.State)
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// The event type is fully qualified because the ChannelQuality alias at the top of the
        /// file names the Data type that this handler receives.
        /// </summary>
        private void ModuleOnChannelQualityChanged(object sender, ChannelQuality channelQuality)
        {
            Publisher.Publish(new CoCon.Interpretation.Events.ChannelQualityChanged
            {
                RoomId = Module.RoomId,
                Channel = channelQuality.Order,
                Quality = channelQuality.Quality
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// Relay changes and output changes share RelayStateSpecifier and copy the same five
        /// fields; only the published event type differs.
        /// </summary>
        private void ModuleOnActiveRelayChannelChanged(object sender, RelayStateSpecifier relayStateSpecifier)
        {
            Publisher.Publish(new DeskActiveRelayChannelChanged
            {
                RoomId = Module.RoomId,
                Booth = relayStateSpecifier.Desk.Booth,
                Desk = relayStateSpecifier.Desk.Desk,
                Channel = relayStateSpecifier.Channel,
                Relay = relayStateSpecifier.Relay
            }, default(System.Threading.CancellationToken));
        }

        private void ModuleOnActiveOutputChannelChanged(object sender, RelayStateSpecifier relayStateSpecifier)
        {
            Publisher.Publish(new DeskActiveOutputChannelChanged
            {
                RoomId = Module.RoomId,
                Booth = relayStateSpecifier.Desk.Booth,
                Desk = relayStateSpecifier.Desk.Desk,
                Channel = relayStateSpecifier.Channel,
                Relay = relayStateSpecifier.Relay
            }, default(System.Threading.CancellationToken));
        }

        /// <summary>
        /// Projects full configuration records down to Id, Name and Description for listing.
        /// </summary>
        public async Task<ICollection<InterpretationConfigurationDescription>> GetInterpretationConfigurations()
        {
            var configs = await Module.GetInterpretationConfigurations();
            return configs.Select(c => new InterpretationConfigurationDescription
                {
                    Id = c.Id,
                    Name = c.Name,
                    Description = c.Description
                })
                .ToList();
        }

        /// <summary>
        /// Fetches one configuration by id and converts it with the translator, whose enum parsing
        /// throws InvalidCastException on mode strings it cannot parse.
        /// </summary>
        public async Task<InterpretationConfiguration> GetInterpretationConfiguration(int id)
        {
            return Translator.CreateInterpretationConfigurationDto(await Module.GetInterpretationConfiguration(id));
        }

        /// <summary>
        /// Saving returns the full list of configuration descriptions rather than the new id, so
        /// the id is recovered by comparing the list before and after the save.
        /// </summary>
        public async Task<InterpretationConfiguration> CreateInterpretationConfiguration(
            InterpretationConfiguration config)
        {
            // The list must be read before saving, because a read taken afterwards would already
            // contain the new entry.
            var oldDescriptions = await Module.GetInterpretationConfigurations();
            var configInterpreter = Translator.CreateInterpretationConfigurationDao(config);
            // Any Id sent by the caller is replaced with -1 before the save.
            configInterpreter.Id = -1;
            var newDescriptions = await Module.SaveInterpretationConfiguration(configInterpreter);

            // Except keeps the entries of the new list that have no equal in the old one, using
            // the description type's equality; First picks the first such entry and throws
            // InvalidOperationException if none remain.
            var newDescription = newDescriptions.Except(oldDescriptions).First();

            // Re-reading returns the configuration as the module stored it, not the caller's
            // input.
            return await GetInterpretationConfiguration(newDescription.Id);
        }

        /// <summary>
        /// Saves under the caller's Id, then re-reads that Id so the result reflects what the
        /// module stored.
        /// </summary>
        public async Task<InterpretationConfiguration> UpdateInterpretationConfiguration(
            InterpretationConfiguration config)
        {
            await Module.SaveInterpretationConfiguration(Translator.CreateInterpretationConfigurationDao(config));
            return await GetInterpretationConfiguration(config.Id);
        }

        public async Task DeleteInterpretationConfiguration(int id)
        {
            await Module.DeleteConfiguration(id);
        }

        /// <summary>
        /// Makes two dependent module calls: first the current configuration id, then the full
        /// configuration for that id.
        /// </summary>
        public async Task<InterpretationConfiguration> GetActiveConfiguration()
        {
            return Translator.CreateInterpretationConfigurationDto(
                await Module.GetInterpretationConfiguration(await Module.GetCurrentInterpretationConfiguration()));
        }

        public async Task ChangeActiveConfiguration(int id)
        {
            await Module.SetCurrentInterpretationConfiguration(id);
        }

        /// <summary>
        /// Each desk state is converted by the translator, which parses its microphone string and
        /// throws on unknown values.
        /// </summary>
        public async Task<ICollection<DeskState>> GetDeskStates()
        {
            return (await Module.GetAllDeskStates()).Select(d => Translator.CreateDeskState(d)).ToList();
        }

        /// <summary>
        /// Qualified to select the Models ChannelQuality, since the file alias maps the short name
        /// to the Data type; each quality's Order becomes Channel.
        /// </summary>
        public async Task<ICollection<CoCon.Interpretation.Models.ChannelQuality>> GetChannelQualities()
        {
            var res = (await Module.GetChannelQualities()).Select(q => new CoCon.Interpretation.Models.ChannelQuality
            {
                Channel = q.Order,
                Quality = q.Quality
            }).ToList();
            return res;
        }

        public async Task<ICollection<Language>> GetLanguages()
        {
            return (await Module.GetLanguageList()).Select(l => new Language
            {
                Name = l.Name,
                Iso = l.Iso
            }).ToList();
        }

        /// <summary>
        /// The converted languages are passed as a deferred Select sequence, so the mapping runs
        /// only when the module enumerates it.
        /// </summary>
        public async Task SaveLanguages(IEnumerable<Language> languages)
        {
            await Module.SaveLanguageList(languages.Select(l =>
                new CoCon.Interpretation.Data.Language() { Name = l.Name, Iso = l.Iso }));
        }

        public async Task<ICollection<ChannelListeners>> GetChannelListeners()
        {
            return (await Module.GetAudience()).Select(a => new ChannelListeners
            {
                Channel = a.Order,
                Listeners = a.Listeners
            }).ToList();
        }

        /// <summary>
        /// Booth ids are resolved to seat ids because the messaging module addresses seats, not
        /// booths.
        /// </summary>
        public async Task SendMessage(string message, bool beep, IEnumerable<int> booths)
        {
            // Every desk of each matching booth contributes its Seat_id, so for booths {1, 3},
            // where booth 1 has seats 10 and 11 and booth 3 has seat 12, seats is [10, 11, 12];
            // booths.Contains runs once per module booth, so booths is enumerated repeatedly.
            var seats = (await Module.GetBooths())
                .FindAll(b => booths.Contains(b.Booth_id))
                .SelectMany(b => b.Desks)
                .Select(d => d.Seat_id).ToList();

            // Nothing is sent when no seat matches; the messaging call returns void and is not
            // awaited.
            if (seats.Any())
                Messaging.SendMessage(new CoCon.Interpretation.Data.Message
                    {
                        Text = message, Beep = beep, Seats = seats
                    }
                );
        }

        public async Task<string> GetFloorName()
        {
            return await Module.GetFloorName();
        }

        /// <summary>
        /// Returns the string the module reports after setting the name, not the argument itself.
        /// </summary>
        public async Task<string> SetFloorName(string name)
        {
            return await Module.SetFloorName(name);
        }

        /// <summary>
        /// Af_src becomes Booth and Autofloor becomes IsActive, matching the AutoFloorStateChanged
        /// event.
        /// </summary>
        public async Task<AutoFloorState> GetAutoFloorState()
        {
            var autoFloorState = await Module.GetAutoFloorState();

            return new AutoFloorState { Channel = autoFloorState.Channel, IsActive = autoFloorState.Autofloor, Booth = autoFloorState.Af_src };
        }

        /// <summary>
        /// The preset id is wrapped in InterpreterPresetId, and the module call runs through
        /// Task.Run, which is awaited before this method returns.
        /// </summary>
        public async Task ResetInterpretationConfiguration(int id)
        {
            await Task.Run(() => Module.ResetInterpretationConfiguration(new InterpreterPresetId { Id = id }));
        }
    }
}
