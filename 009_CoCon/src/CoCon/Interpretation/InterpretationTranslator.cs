/*
 * Converts interpretation configurations, desk states and microphone states between the Data types
 * exchanged with the ERS module and the Models types exposed by InterpretationService. Outgoing
 * enum values become lower-case names. Incoming strings are parsed case-insensitively by
 * CastEnumerationValue, which throws InvalidCastException on anything it cannot parse. Audio
 * routing is the exception: it uses short codes, and the Booths mode is written as "booth" or
 * "empty" depending on how many booths the channel lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoCon.Framework.Json;
using CoCon.Interpretation.Data;
using CoCon.Interpretation.Events;
using CoCon.Interpretation.Models;
using InterpretationConfiguration = CoCon.Interpretation.Models.InterpretationConfiguration;

namespace CoCon.Interpretation
{

    /// <summary>
    /// Holds no state, so one instance can serve every caller.
    /// </summary>
    public class InterpretationTranslator
    {
        /// <summary>
        /// Channels are sorted by Order here, while desk configurations keep the module's order;
        /// In_booth_mode, Inter_booth_mode and each channel's Routing are parsed and can throw
        /// InvalidCastException.
        /// </summary>
        public InterpretationConfiguration CreateInterpretationConfigurationDto(CoCon.Interpretation.Data.InterpretationConfiguration c)
        {
            return new InterpretationConfiguration
            {
                Id = c.Id,
                Name = c.Name,
                Description = c.Description,
                IsLocked = c.Locked,
                IsAudienceIndicationEnabled = c.Audience_indication,
                AudienceIndicationUpdateInterval = c.Audience_indication_upd_interval,
                IntraBoothConfiguration = new CoCon.Interpretation.Models.IntraBoothConfiguration
                {
                    InterpretationMode = CastEnumerationValue<Models.IntraBoothInterpretationMode>(c.In_booth_mode),
                    IsMultipleChannelActivationAllowed = c.Multi_channel_activation
                },
                InterBoothInterpretationMode = CastEnumerationValue<InterBoothInterpretationMode>(c.Inter_booth_mode),
                IsSlowdownEnabled = c.Slowdown,
                Channels = c.Channels.OrderBy(ch => ch.Order)
                    .Select(ch => new LanguageChannel
                    {
                        Order = ch.Order,
                        Language = ch.Language,
                        DisplayText = ch.Disp_txt,
                        RoutingMode = CreateLanguageChannelAudioRoutingMode(ch.Routing),
                        Booths = ch.Booths,
                        AutoFloor = ch.Autofloor,
                        IsRecorded = ch.Recording
                    }).ToList(),
                DeskConfigurations = c.Unit_config.Select(d => new CoCon.Interpretation.Models.InterpretationDeskConfiguration
                {
                    Booth = d.Desk.Booth,
                    Desk = d.Desk.Desk,
                    AllowedOutputChannels = d.Out_valid,
                    RelayChannelPresets = d.Relay_presets,
                    OutputChannelPresets = d.Out_presets
                }).ToList()
            };
        }

        /// <summary>
        /// Reverse of CreateInterpretationConfigurationDto: both interpretation modes are written
        /// as their lower-cased enum names. A null AllowedOutputChannels becomes an empty Out_valid
        /// list, and the booth count passed to routing is null when Booths is null.
        /// </summary>
        public CoCon.Interpretation.Data.InterpretationConfiguration CreateInterpretationConfigurationDao(InterpretationConfiguration c)
        {
            return new CoCon.Interpretation.Data.InterpretationConfiguration
            {
                Id = c.Id,
                Name = c.Name,
                Description = c.Description,
                Inter_booth_mode = Enum.GetName(typeof(InterBoothInterpretationMode), c.InterBoothInterpretationMode).ToLower(),
                In_booth_mode = Enum.GetName(typeof(CoCon.Interpretation.Models.IntraBoothInterpretationMode), c.IntraBoothConfiguration.InterpretationMode).ToLower(),
                Multi_channel_activation = c.IntraBoothConfiguration.IsMultipleChannelActivationAllowed,
                Locked = c.IsLocked,
                Audience_indication = c.IsAudienceIndicationEnabled,
                Audience_indication_upd_interval = c.AudienceIndicationUpdateInterval,
                Slowdown = c.IsSlowdownEnabled,
                Channels = c.Channels.Select(ch => new CoCon.Interpretation.Data.Channel
                {
                    Order = ch.Order,
                    Language = ch.Language,
                    Disp_txt = ch.DisplayText,
                    Routing = CreateRoutingDto(ch.RoutingMode, ch.Booths?.Length),
                    Booths = ch.Booths,
                    Autofloor = ch.AutoFloor,
                    Recording = ch.IsRecorded
                }).ToList(),
                Unit_config = c.DeskConfigurations.Select(d => new CoCon.Interpretation.Data.InterpretationDeskConfig()
                {
                    Desk = new InterpretationDeskSpecifier
                    {
                        Booth = d.Booth,
                        Desk = d.Desk
                    },
                    Out_valid = d.AllowedOutputChannels?.ToList() ?? new List<int>(),
                    Relay_presets = d.RelayChannelPresets.ToList(),
                    Out_presets = d.OutputChannelPresets.ToList()
                }).ToList()
            };
        }

        /// <summary>
        /// Parses a microphone state string case-insensitively into DeskMicrophoneState, throwing
        /// InvalidCastException when it matches no member.
        /// </summary>
        public DeskMicrophoneState CreateMicrophoneState(string state)
        {
            return CastEnumerationValue<DeskMicrophoneState>(state);
        }

        public DeskState CreateDeskState(InterpreterDeskState dto)
        {
            // Builds an anonymous object whose property names match DeskState, renaming
            // Active_out, Out_presets, Active_relay and Relay_presets, and converts it to
            // DeskState with Cast.
            return new
            {
                dto.Desk.Booth,
                dto.Desk.Desk,
                ActiveOutput = dto.Active_out,
                CurrentOutputChannelPresets = dto.Out_presets,
                ActiveRelay = dto.Active_relay,
                CurrentRelayChannelPresets = dto.Relay_presets,
                MicrophoneState = CreateMicrophoneState(dto.Mic)
            }.Cast<CoCon.Interpretation.Models.DeskState>();
        }

        /// <summary>
        /// Maps a routing mode to the module's short code; the booth count is used only for the
        /// Booths mode.
        /// </summary>
        private string CreateRoutingDto(LanguageChannelAudioRoutingMode mode, int? boothsNumber)
        {
            switch (mode)
            {
                case Models.LanguageChannelAudioRoutingMode.Disabled:
                    return "dis";
                case Models.LanguageChannelAudioRoutingMode.Booths:
                    // A null count compares as not greater than zero, so Booths with a null or
                    // empty booth array becomes "empty", while Booths with 2 booths becomes
                    // "booth".
                    return (boothsNumber > 0) ? "booth" : "empty";
                case Models.LanguageChannelAudioRoutingMode.External:
                    return "ext";
                default:
                    // Any other member is written as its lower-cased enum name.
                    return Enum.GetName(typeof(LanguageChannelAudioRoutingMode), mode).ToLower();
            }
        }

        /// <summary>
        /// Inverse of CreateRoutingDto: both "booth" and "empty" read back as Booths, and
        /// CreateRoutingDto rebuilds the distinction from the booth array on the next save.
        /// </summary>
        private LanguageChannelAudioRoutingMode CreateLanguageChannelAudioRoutingMode(string mode)
        {
            switch (mode)
            {
                case "dis":
                    return LanguageChannelAudioRoutingMode.Disabled;
                case "booth":
                case "empty":
                    return LanguageChannelAudioRoutingMode.Booths;
                case "ext":
                    return LanguageChannelAudioRoutingMode.External;
                default:
                    // Unknown codes fall back to case-insensitive parsing of the enum name, which
                    // throws InvalidCastException when nothing matches.
                    return CastEnumerationValue<LanguageChannelAudioRoutingMode>(mode);
            }
        }

        /// <summary>
        /// Enum.TryParse with ignoreCase set to true accepts any casing of a member name,
        /// comma-separated names and numeric strings; any value it rejects, including null, raises
        /// InvalidCastException naming the target type.
        /// </summary>
        private static T CastEnumerationValue<T>(string value) where T : struct
        {
            if (!Enum.TryParse(value, true, out T result))
                throw new InvalidCastException("Unable to parse enum value " + value + " to enum of type "+typeof(T).FullName);
            return result;
        }
    }
}
