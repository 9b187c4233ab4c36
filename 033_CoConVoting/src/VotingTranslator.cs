/*
 * Converts voting agenda items between the legacy SolnoRia.ClientFramework.Service types, which
 * store choices as small integer codes and nullable fields, and the CoCon.Voting.Models types.
 * CreateVotingAgendaItem reads a legacy item into a new VotingAgendaItem, filling absent codes
 * with defaults, and UpdateLegacyVotingAgendaItem writes a VotingAgendaItemData back onto an
 * existing legacy item. Both rely on paired private helpers: the code-to-enum ones throw
 * ArgumentException on unknown codes, the enum-to-code ones return null. The class keeps no state,
 * and two string helpers split combined meeting and agenda item keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CoCon.Voting.Models;

namespace CoCon.Voting
{
    public class VotingTranslator
    {
        /// <summary>
        /// Returns null for a null item; otherwise builds the model in one object initializer. An
        /// unknown code in any field with a code-to-enum helper throws ArgumentException out of
        /// this call, and an option without OptionChoice fails in CreateVotingOptions, so no
        /// partial item is returned, though the legacy item's options have already been reordered
        /// in place by then.
        /// </summary>
        public VotingAgendaItem CreateVotingAgendaItem(string id, SolnoRia.ClientFramework.Service.VotingAgendaItem agendaItem)
        {
            if (agendaItem == null)
                return null;

            // ToList takes a sorted copy before Clear empties the source; a lazy OrderBy would be
            // enumerated only after Clear and yield nothing. Re-adding into the same
            // ObservableCollection keeps the caller's instance, which raises its change
            // notifications. Example: choices 3, 1, 2 end as 1, 2, 3.
            var optionsSortedByChoice = agendaItem.VotingOptions.OrderBy(x => x.OptionChoice).ToList();
            agendaItem.VotingOptions.Clear();
            foreach (var option in optionsSortedByChoice)
            {
                agendaItem.VotingOptions.Add(option);
            }

            // Missing legacy codes default to 1, which maps to AbstainVoteType.None,
            // DelegatesAuthenticated, NoneEver, OverallVotingResultVisibility.None and, since the
            // hang scale starts at 0, ActiveUntillChairmanStopsIt rather than its first entry.
            return new VotingAgendaItem
            {
                Id = id,
                Title = agendaItem.Title,
                Description = agendaItem.Description,
                VotingOptions = CreateVotingOptions(agendaItem.VotingOptions),
                AbstainVoteType = ToAbstainVoteType(agendaItem.AllocateAbstainOption ?? 1),
                AbstainVotingOption = agendaItem.AllocateAbstainVoteIndex,
                ParticipationType = CreateParticipationType(agendaItem.BadgeOption ?? 1),
                IndividualVotingResultVisibility =
                    CreateIndividualVotingResultVisibility(agendaItem.SeeIndividualVoteResultOption ?? 1),
                OverallVotingResultVisibility =
                    CreateOverallVotingResultVisibility(agendaItem.SeeOverallVoteResultOption ?? 1),
                IndicationSettings = CreateVotingIndicationSettings(agendaItem),
                QuorumSettings = CreateQuorumSettings(agendaItem),
                MajoritySettings = CreateMajoritySettings(agendaItem),
                PrintWhenVotingFinished = agendaItem.IsPrint ?? false,
                IsVotingCorrectionEnabled = agendaItem.IsCorrection ?? false,
                IsWeightIncluded = agendaItem.IsIncludingVotingWeight,
                IsMultipleVoting = agendaItem.IsMultipleSelectionEnabled,
                MaxOfMultipleVote = agendaItem.MultipleSelectionNumber,
                HangVoteSetting = ToHangVoteSetting(agendaItem.HungVoteSetting ?? 1)
            };
        }
      
        /// <summary>
        /// Overwrites the voting fields of the given legacy item from data and returns that same
        /// instance typed as its AgendaItem base. Both arguments must be non-null. Enum values
        /// outside the known sets are written as null codes, and options are renumbered from 1.
        /// </summary>
        public SolnoRia.ClientFramework.Service.AgendaItem UpdateLegacyVotingAgendaItem(SolnoRia.ClientFramework.Service.VotingAgendaItem agendaItem, VotingAgendaItemData data)
        {
            agendaItem.Title = data.Title;
            agendaItem.Description = data.Description;
            agendaItem.VotingOptions = CreateLegacyVotingOptions(data.VotingOptions);
            agendaItem.AllocateAbstainOption = CreateAllocateAbstainOption(data.AbstainVoteType);
            agendaItem.AllocateAbstainVoteIndex = data.AbstainVotingOption;
            agendaItem.BadgeOption = CreateBadgeOption(data.ParticipationType);
            agendaItem.SeeIndividualVoteResultOption = CreateSeeIndividualVoteResultOption(data.IndividualVotingResultVisibility);
            agendaItem.SeeOverallVoteResultOption = CreateSeeOverallVoteResultOption(data.OverallVotingResultVisibility);
            agendaItem.IsPrint = data.PrintWhenVotingFinished;
            agendaItem.IsCorrection = data.IsVotingCorrectionEnabled;
            agendaItem.IsIncludingVotingWeight = data.IsWeightIncluded;
            agendaItem.IsMultipleSelectionEnabled = data.IsMultipleVoting;
            agendaItem.MultipleSelectionNumber = data.MaxOfMultipleVote;
            // A null IndicationSettings, QuorumSettings or MajoritySettings leaves the matching
            // legacy fields null; a null QuorumSettings or MajoritySettings also clears its enable flag.
            agendaItem.IsOperatorIndicate = data.IndicationSettings?.IsEnabledForOperator ?? null;
            agendaItem.IsSignageIndicate = data.IndicationSettings?.IsEnabledForSignage ?? null;
            agendaItem.VotePanelIndicateChoice = CreateVotePanelIndicateChoice(data.IndicationSettings?.Type ?? null);
            // An enable flag is true exactly when the settings object exists; CreateQuorumSettings
            // and CreateMajoritySettings read false back as null settings, so a round trip keeps
            // the feature off.
            agendaItem.IsQuorumEnable = data.QuorumSettings != null;
            agendaItem.QuorumValue = data.QuorumSettings?.Quorum ?? null;
            agendaItem.IsQuorumAbsolute = data.QuorumSettings?.IsQuorumAbsolute ?? null;
            agendaItem.QuorumFailedMsg = data.QuorumSettings?.QuorumMessage ?? null;
            agendaItem.IsEnableQuorumMsg = data.QuorumSettings?.IsQuorumMessageEnabled ?? null;
            agendaItem.QuorumDeterminedBy = CreateQuorumDeterminedBy(data.QuorumSettings?.Type ?? null);
            agendaItem.IsMajorityEnable = data.MajoritySettings != null;
            agendaItem.MajorityValue = data.MajoritySettings?.Majority ?? null;
            agendaItem.IsMajorityAbsolute = data.MajoritySettings?.IsMajorityAbsolute ?? null;
            // Unlike its neighbours this flag becomes false, not null, when MajoritySettings is
            // missing; CreateMajoritySettings reads it without a null fallback.
            agendaItem.IsMajorityAchievedDetailsEnabled = data.MajoritySettings?.IsOutcomeMessageEnabled ?? false;
            agendaItem.FailMsg = data.MajoritySettings?.NotAchievedMessage ?? null;
            agendaItem.HungMsg = data.MajoritySettings?.HungVoteMessage ?? null;
            agendaItem.PassMsg = data.MajoritySettings?.PassMessage ?? null;
            agendaItem.MajorityOption = CreateMajorityOption(data.MajoritySettings?.Type ?? null);
            return agendaItem;
        }
        /// <summary>
        /// Always returns settings, unlike the quorum and majority builders; null flags become
        /// false and a null VotePanelIndicateChoice becomes 1, which is Indication, not None (0).
        /// </summary>
        private VotingIndicationSettings CreateVotingIndicationSettings(SolnoRia.ClientFramework.Service.VotingAgendaItem agendaItem)
        {
            return new VotingIndicationSettings
            {
              IsEnabledForOperator = agendaItem.IsOperatorIndicate ?? false,
              IsEnabledForSignage = agendaItem.IsSignageIndicate ?? false,
              Type = CreateIndicationType(agendaItem.VotePanelIndicateChoice ?? 1)
            };
        }

        private VotingMajoritySettings CreateMajoritySettings(SolnoRia.ClientFramework.Service.VotingAgendaItem agendaItem)
        {
            // A null IsMajorityEnable counts as enabled, so only an explicit false yields null
            // settings. Enabled items with null fields get a majority of 0, a non-absolute rule
            // and code 1, NumberOfDelegatesEntitled.
            if (!(agendaItem.IsMajorityEnable ?? true))
                return null;

            return new VotingMajoritySettings
            {
                Majority = agendaItem.MajorityValue ?? 0
                , IsMajorityAbsolute = agendaItem.IsMajorityAbsolute ?? false
                , IsOutcomeMessageEnabled = agendaItem.IsMajorityAchievedDetailsEnabled
                , NotAchievedMessage = agendaItem.FailMsg
                , HungVoteMessage = agendaItem.HungMsg
                , PassMessage = agendaItem.PassMsg
                , Type = CreateMajorityType(agendaItem.MajorityOption ?? 1)
            };
        }

        private VotingQuorumSettings CreateQuorumSettings(SolnoRia.ClientFramework.Service.VotingAgendaItem agendaItem)
        {
            // Same rule as for majority: only an explicit false disables; a null QuorumValue
            // becomes 0 and a null QuorumDeterminedBy becomes 1, DelegatesAuthenticated.
            if (!(agendaItem.IsQuorumEnable ?? true))
                return null;

            return new VotingQuorumSettings
            {
                Quorum = agendaItem.QuorumValue ?? 0
                ,IsQuorumAbsolute = agendaItem.IsQuorumAbsolute ?? false
                ,QuorumMessage = agendaItem.QuorumFailedMsg
                ,IsQuorumMessageEnabled = agendaItem.IsEnableQuorumMsg ?? false
                ,Type = CreateQuorumType(agendaItem.QuorumDeterminedBy ?? 1)
            };
        }

        /// <summary>
        /// Codes 1 and 2; any other code throws. CreateMajorityOption is the inverse, so both
        /// tables must change together or saved items reload with a different type.
        /// </summary>
        private VotingMajorityType CreateMajorityType(int i)
        {
            switch (i)
            {
                case 1:
                    return VotingMajorityType.NumberOfDelegatesEntitled;
                case 2:
                    return VotingMajorityType.NumberOfVotesCast;
               default:
                    throw new ArgumentException("Unknown voting Majority type", nameof(i));
            }
        }

        /// <summary>
        /// Inverse of CreateMajorityType: null for a missing type or a value outside the two
        /// members, leaving MajorityOption null, which reads back as code 1.
        /// </summary>
        private int? CreateMajorityOption(VotingMajorityType? majoritySettingsType)
        {
            if (majoritySettingsType != null)
            {
                switch (majoritySettingsType)
                {
                    case VotingMajorityType.NumberOfDelegatesEntitled:
                        return 1;
                    case VotingMajorityType.NumberOfVotesCast:
                        return 2;
                }
            }

            return null;
        }

        /// <summary>
        /// Codes 1 to 5 in declaration order here; CreateQuorumDeterminedBy must return the same
        /// numbers.
        /// </summary>
        private VotingQuorumType CreateQuorumType(int i)
        {
            switch (i)
            {
                case 1:
                    return VotingQuorumType.DelegatesAuthenticated;
                case 2:
                    return VotingQuorumType.DelegatesAnnouncedPresence;
                case 3:
                    return VotingQuorumType.DelegatesOnSeat;
                case 4:
                    return VotingQuorumType.ManuallyEntered;
                case 5:
                    return VotingQuorumType.TotalNumberOfVotes;
                default:
                    throw new ArgumentException("Unknown voting Quorum type", nameof(i));
            }
        }

        /// <summary>
        /// Inverse of CreateQuorumType; null input or an unlisted value gives null.
        /// </summary>
        private int? CreateQuorumDeterminedBy(VotingQuorumType? quorumSettingsType)
        {
            if (quorumSettingsType != null)
            {
                switch (quorumSettingsType)
                {
                    case VotingQuorumType.DelegatesAuthenticated:
                        return 1;
                    case VotingQuorumType.DelegatesAnnouncedPresence:
                        return 2;
                    case VotingQuorumType.DelegatesOnSeat:
                        return 3;
                    case VotingQuorumType.ManuallyEntered:
                        return 4;
                    case VotingQuorumType.TotalNumberOfVotes:
                        return 5;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike most tables here this one starts at 0: 0 None, 1 Indication, 2 RealVote; other
        /// codes throw.
        /// </summary>
        private VotingIndicationType CreateIndicationType(int i)
        {
            switch (i)
            {
                case 0:
                    return VotingIndicationType.None;
                case 1:
                    return VotingIndicationType.Indication;
                case 2:
                    return VotingIndicationType.RealVote;
                default:
                    throw new ArgumentException("Unknown voting indication type", nameof(i));
            }
        }

        /// <summary>
        /// Inverse of CreateIndicationType, null for a null or unlisted type.
        /// </summary>
        private int? CreateVotePanelIndicateChoice(VotingIndicationType? indicationSettingsType)
        {
            if (indicationSettingsType != null)
            {
                switch (indicationSettingsType)
                {
                    case VotingIndicationType.None:
                        return 0;
                    case VotingIndicationType.Indication:
                        return 1;
                    case VotingIndicationType.RealVote:
                        return 2;
                }
            }

            return null;
        }

        /// <summary>
        /// Codes 1 to 4; anything else throws.
        /// </summary>
        private OverallVotingResultVisibility CreateOverallVotingResultVisibility(int i)
        {
            switch (i)
            {
                case 1:
                    return OverallVotingResultVisibility.None;
                case 2:
                    return OverallVotingResultVisibility.VoteMaster;
                case 3:
                    return OverallVotingResultVisibility.Operators;
                case 4:
                    return OverallVotingResultVisibility.Delegates;
                default:
                    throw new ArgumentException("Unknown Overall VotingResult Visibility type", nameof(i));
            }
        }

        /// <summary>
        /// Inverse of CreateOverallVotingResultVisibility. The parameter is non-nullable, so null
        /// comes back only for an integer cast to the enum that names no member.
        /// </summary>
        private int? CreateSeeOverallVoteResultOption(OverallVotingResultVisibility dataOverallVotingResultVisibility)
        {
            switch (dataOverallVotingResultVisibility)
            {
                case OverallVotingResultVisibility.None:
                    return 1;
                case OverallVotingResultVisibility.VoteMaster:
                    return 2;
                case OverallVotingResultVisibility.Operators:
                    return 3;
                case OverallVotingResultVisibility.Delegates:
                    return 4;
            }

            return null;
        }

        /// <summary>
        /// Codes 1 to 5; anything else throws.
        /// </summary>
        private IndividualVotingResultVisibility CreateIndividualVotingResultVisibility(int i)
        {
            switch (i)
            {
                case 1:
                    return IndividualVotingResultVisibility.NoneEver;
                case 2:
                    return IndividualVotingResultVisibility.NoneDuringMeeting;
                case 3:
                    return IndividualVotingResultVisibility.VoteMaster;
                case 4:
                    return IndividualVotingResultVisibility.Operators;
                case 5:
                    return IndividualVotingResultVisibility.Delegates;
                default:
                    throw new ArgumentException("Unknown individual votingResult visibility type", nameof(i));
            }
        }

        /// <summary>
        /// Inverse of CreateIndividualVotingResultVisibility; an undefined enum value gives null.
        /// </summary>
        private int? CreateSeeIndividualVoteResultOption(IndividualVotingResultVisibility dataIndividualVotingResultVisibility)
        {
            switch (dataIndividualVotingResultVisibility)
            {
                case IndividualVotingResultVisibility.NoneEver:
                    return 1;
                case IndividualVotingResultVisibility.NoneDuringMeeting:
                    return 2;
                case IndividualVotingResultVisibility.VoteMaster:
                    return 3;
                case IndividualVotingResultVisibility.Operators:
                    return 4;
                case IndividualVotingResultVisibility.Delegates:
                    return 5;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Codes 1 to 4; anything else throws.
        /// </summary>
        private VotingParticipationType CreateParticipationType(int i)
        {
            switch (i)
            {
                case 1:
                    return VotingParticipationType.DelegatesAuthenticated;
                case 2:
                    return VotingParticipationType.DelegatesOnSeat;
                case 3:
                    return VotingParticipationType.DelegatesAuthenticatedOrOnSeat;
                case 4:
                    return VotingParticipationType.AllVotingUnits;
                default:
                    throw new ArgumentException("Unknown voting participation type", nameof(i));
            }
        }

        /// <summary>
        /// Inverse of CreateParticipationType, written to BadgeOption; undefined enum values give
        /// null.
        /// </summary>
        private static int? CreateBadgeOption(VotingParticipationType dataParticipationType)
        {
            switch (dataParticipationType)
            {
                case VotingParticipationType.DelegatesAuthenticated:
                    return 1;
                case VotingParticipationType.DelegatesOnSeat:
                    return 2;
                case VotingParticipationType.DelegatesAuthenticatedOrOnSeat:
                    return 3;
                case VotingParticipationType.AllVotingUnits:
                    return 4;
            }
            return null;
        }

        /// <summary>
        /// Codes 1 to 3; anything else throws.
        /// </summary>
        private AbstainVoteType ToAbstainVoteType(int value)
        {
            switch (value)
            {
                case 1:
                    return AbstainVoteType.None;
                case 2:
                    return AbstainVoteType.Substract;
                case 3:
                    return AbstainVoteType.OtherVotingOption;
                default:
                    throw new ArgumentException("Unknown vote type", nameof(value));
            }
        }
        /// <summary>
        /// Codes 0 to 5, starting at StopVotingAutomatically for 0; anything else throws.
        /// </summary>
        private HangVotingSetting ToHangVoteSetting(int value)
        {
            switch (value)
            {
                case 0:
                    return HangVotingSetting.StopVotingAutomatically;
                case 1:
                    return HangVotingSetting.ActiveUntillChairmanStopsIt;
                case 2:
                    return HangVotingSetting.RestartVotingWithAllOptions;
                case 3:
                    return HangVotingSetting.DetermineByChairmanVotesInThisSession;
                case 4:
                    return HangVotingSetting.StopVotingAndOperatorDecides;
                case 5:
                    return HangVotingSetting.DetermineByChairmanVotesInNewChairmanVotingSession;
                default:
                    throw new ArgumentException("Unknown hang vote setting", nameof(value));
            }
        }

        /// <summary>
        /// Inverse of ToAbstainVoteType; an undefined enum value gives null.
        /// </summary>
        private int? CreateAllocateAbstainOption(AbstainVoteType dataAbstainVoteType)
        {
            switch (dataAbstainVoteType)
            {
                case AbstainVoteType.None:
                    return 1;
                case AbstainVoteType.Substract:
                    return 2;
                case AbstainVoteType.OtherVotingOption:
                    return 3;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps each legacy option in its current order, which CreateVotingAgendaItem has already
        /// sorted. OptionChoice.Value throws InvalidOperationException when a choice is null,
        /// legacy Name becomes Color, and a missing IsAbstain counts as false.
        /// </summary>
        private List<VotingOption> CreateVotingOptions(ObservableCollection<SolnoRia.ClientFramework.Service.VotingOption>
            agendaItemVotingOptions)
        {
            return agendaItemVotingOptions.Select(vo => new VotingOption
            {
                Number = vo.OptionChoice.Value,
                Color = vo.Name,
                LedColor = StringToLedColor(vo.LedColor),
                Description = vo.Description,
                IsAbstain = vo.IsAbstain ?? false
            }).ToList();
        }

        /// <summary>
        /// Builds a fresh collection for the legacy item, giving Index values 1, 2, 3 in list order
        /// regardless of each option's Number; Color goes back into Name and LedColor is written as
        /// its enum member name, which StringToLedColor parses again. A null list makes Select
        /// throw ArgumentNullException.
        /// </summary>
        private ObservableCollection<SolnoRia.ClientFramework.Service.VotingOption> CreateLegacyVotingOptions(List<VotingOption> dataVotingOptions)
        {
            // The lambda captures this counter, and the ObservableCollection constructor
            // enumerates the query once, so indices run from 1 without gaps.
            int index = 1;
            return new ObservableCollection<SolnoRia.ClientFramework.Service.VotingOption>(
                dataVotingOptions.Select(o => new SolnoRia.ClientFramework.Service.VotingOption
                {
                    Index = index++,
                    OptionChoice = o.Number,
                    Name = o.Color,
                    LedColor = o.LedColor.ToString(),
                    Description = o.Description,
                    IsAbstain = o.IsAbstain,
                    MajorityAchievedDetail = ""
                }));
        }

        /// <summary>
        /// Parses the member name case-sensitively and falls back to Blue for null or unknown text.
        /// TryParse overwrites the out value with the default on failure, so the second assignment
        /// is needed. A numeric string also parses, even when no member has that value.
        /// </summary>
        private LedColor StringToLedColor(string color)
        {
            LedColor ledColor = LedColor.Blue;
            if (!Enum.TryParse(color, out ledColor))
                ledColor = LedColor.Blue;
            return ledColor;
        }

        /// <summary>
        /// Returns the text after the last underscore, or the whole string when there is none; null
        /// or empty input gives an empty string. Example: "m1_a7" gives "a7", and "m_x_a" gives
        /// "a", dropping the middle part.
        /// </summary>
        public string ExtractAgendaItemId(string meetingId_agendaItemId)
        {
            if (string.IsNullOrEmpty(meetingId_agendaItemId))
                return "";
            return meetingId_agendaItemId.Split('_').Last();
        }

        /// <summary>
        /// Returns the text before the first underscore, so "m1_a7" gives "m1"; input without an
        /// underscore comes back whole, and null or empty input gives an empty string.
        /// </summary>
        public string ExtractMeetingId(string meetingId_agendaItemId)
        {
            if (string.IsNullOrEmpty(meetingId_agendaItemId))
                return "";
            return meetingId_agendaItemId.Split('_').First();
        }
    }
}
