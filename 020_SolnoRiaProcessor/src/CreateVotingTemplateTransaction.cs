/*
 * Builds one voting template in memory over a series of calls and then stores it in the database,
 * matched by title. CreateVotingTemplate opens the transaction: it makes a default template and
 * sets the in-transaction flag. Until that happens, each Update method and the save return without
 * doing anything. The Update methods write only the arguments that are non-null, so null means
 * "leave as is". SaveVotingTemlate either inserts the template or merges it into the stored one
 * with the same title, then tells clients through the dealer and clears the state, so the next
 * template needs a new CreateVotingTemplate call.
 */
using CodeProject.Data.Entity;
using SolnoRia.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolnoRia.Processor
{
    /// <summary>
    /// One instance holds at most one template in progress; calling CreateVotingTemplate again
    /// replaces any unsaved template without saving it.
    /// </summary>
    public class CreateVotingTemplateTransaction
    {
        /// <summary>
        /// Used only after a successful save, to reach NotifyToClients.
        /// </summary>
        private DataDealer _dealer;
        /// <summary>
        /// The template being built; null before CreateVotingTemplate and again after a successful
        /// save.
        /// </summary>
        private VotingTemplate _votingTemplate;

        /// <summary>
        /// Gates every Update method and the save; true only between CreateVotingTemplate and a
        /// save that completes.
        /// </summary>
        private bool _isInTransaction;
        public CreateVotingTemplateTransaction(DataDealer dealer)
        {
            _dealer = dealer;
            _isInTransaction = false;
            _votingTemplate = null;
        }

        public void CreateVotingTemplate(string title, int? nrOfOptions, bool? isPrintedWhenStop,
            bool? isVotingNumber, int? abstainOption, int? abstainIndex)
        {
            // A null title becomes an empty string, so the entity and the title lookup in the save
            // never see null; an empty title is still saved and will match a stored template whose
            // title is also empty.
            if (string.IsNullOrEmpty(title))
            {
                title = string.Empty;
            }

            // With no option count given, three options are used, e.g. nrOfOptions null leads to
            // CreateNewDefault(title, 3, null).
            if (nrOfOptions == null)
            {
                nrOfOptions = 3;
            }

            _votingTemplate = VotingTemplate.CreateNewDefault(title, nrOfOptions.Value, (List<string>)null);
            // The flag is set only after the template exists, so the Update methods that follow
            // always have a template to write to.
            _isInTransaction = true;

            // These four settings override the defaults from CreateNewDefault only when the caller
            // supplies them.
            if (isPrintedWhenStop.HasValue)
            {
                _votingTemplate.IsPrint = isPrintedWhenStop;
            }

            if (isVotingNumber.HasValue)
            {
                _votingTemplate.IsVotingChoiceNumber = isVotingNumber;
            }

            if (abstainOption.HasValue)
            {
                _votingTemplate.AllocateAbstainOption = abstainOption;
            }

            if (abstainIndex.HasValue)
            {
                _votingTemplate.AllocateAbstainVoteIndex = abstainIndex;
            }
        }

        public void UpdateVotingOption(int index, string description, string optionColour,
            int? optionChoice, string ledColor, bool? abstain, string msgOfMajority)
        {
            // Returns silently outside a transaction, or when index is above the declared option
            // count or the list size; with three options, index 4 is ignored and index 3 passes.
            // Zero or negative indexes pass this check and are left to the lookup below.
            if (!_isInTransaction || _votingTemplate.NrOfVotingOption < index ||
                _votingTemplate.VotingOptions.Count < index)
            {
                return;
            }

            // The option is found by its Index property, not by its position in the list, so an
            // index that passes the range check but matches no option ends at the null check with
            // nothing changed.
            VotingOption votingOption = _votingTemplate.VotingOptions.FirstOrDefault(x => x.Index == index);

            if (votingOption == null)
            {
                return;
            }

            // For the string fields, null keeps the current value, while an empty string
            // overwrites it.
            if (description != null)
            {
                votingOption.Description = description;
            }

            if (optionColour != null)
            {
                votingOption.Name = optionColour;
            }

            if (optionChoice.HasValue)
            {
                votingOption.OptionChoice = optionChoice;
            }

            if (ledColor != null)
            {
                votingOption.LedColor = ledColor;
            }

            if (abstain.HasValue)
            {
                votingOption.IsAbstain = abstain;
            }

            if (msgOfMajority != null)
            {
                votingOption.MajorityAchievedDetail = msgOfMajority;
            }
        }

        /// <summary>
        /// Every argument except isReLoginBeforeVote is optional; that one is a plain bool and is
        /// written on every call.
        /// </summary>
        public void UpdateVotingSetting(int? badgeOption, int? overallResut, int? individualResult, bool? canCorrect,
            bool? hasPin, bool? hasWeight, bool? isUnanimous, bool? isMultipleVotingSelection,
            int? multipleVotingSelectionNumber, bool isReLoginBeforeVote)
        {
            
            if (!_isInTransaction)
            {
                return;
            }

            if (badgeOption.HasValue)
            {
                _votingTemplate.BadgeOption = badgeOption;
            }

            if (overallResut.HasValue)
            {
                _votingTemplate.SeeOverallVoteResultOption = overallResut;
            }

            if (individualResult.HasValue)
            {
                _votingTemplate.SeeIndividualVoteResultOption = individualResult;
            }

            if (canCorrect.HasValue)
            {
                _votingTemplate.IsCorrection = canCorrect.Value;
            }

            if (hasPin.HasValue)
            {
                _votingTemplate.IsVotingWithPin = hasPin.Value;
            }

            if (hasWeight.HasValue)
            {
                _votingTemplate.IsIncludingVotingWeight = hasWeight.Value;
            }

            if (isUnanimous.HasValue)
            {
                _votingTemplate.IsUnanimous = isUnanimous.Value;
            }

            if (isMultipleVotingSelection.HasValue)
            {
                _votingTemplate.IsMultipleSelectionEnabled = isMultipleVotingSelection.Value;
            }

            if (multipleVotingSelectionNumber.HasValue)
            {
                _votingTemplate.MultipleSelectionNumber = multipleVotingSelectionNumber.Value;
            }

            // Written unconditionally, so each call to this method resets the re-login setting,
            // even when the caller only meant to change something else.
            _votingTemplate.IsReLoginBeforeVote = isReLoginBeforeVote;
        }

        public void UpdateVotingIndication(bool? isOperatorIndicated, bool? IsSignageIndicated, int? panelIndicationChoice)
        {
            if (!_isInTransaction)
            {
                return;
            }

            if (isOperatorIndicated.HasValue)
            {
                _votingTemplate.IsOperatorIndicate = isOperatorIndicated;
            }

            if (IsSignageIndicated.HasValue)
            {
                _votingTemplate.IsSignageIndicate = IsSignageIndicated;
            }

            if (panelIndicationChoice.HasValue)
            {
                _votingTemplate.VotePanelIndicateChoice = panelIndicationChoice;
            }
        }

        public void UpdateAgendaTimer(bool? isEnabled, string durationTimeSpan,
            string waringTimeSpan, bool? isCountDown, bool? canExceed)
        {
            if (!_isInTransaction)
            {
                return;
            }

            // The speech timer settings object is created only when first needed; a template that
            // never calls this method keeps it null.
            if (_votingTemplate.AgendaItemSpeechTimeSettings == null)
            {
                _votingTemplate.AgendaItemSpeechTimeSettings = new AgendaItemSpeechTimeSettings();
            }

            if (isEnabled.HasValue)
            {
                _votingTemplate.AgendaItemSpeechTimeSettings.IsEnabled = isEnabled.Value;
            }

            if (durationTimeSpan != null)
            {
                // A string that does not parse falls back to 5 minutes. TimeSpan.TryParse reads
                // "00:10:00" as ten minutes but reads a bare "10" as ten days, not ten minutes.
                _votingTemplate.AgendaItemSpeechTimeSettings.SpeechTime = ParseTimeSpan(durationTimeSpan, 5);
            }

            if (waringTimeSpan != null)
            {
                // An unparsable warning time falls back to 1 minute instead of the 5 minutes used
                // for the duration.
                _votingTemplate.AgendaItemSpeechTimeSettings.WarningTime = ParseTimeSpan(waringTimeSpan, 1);
            }

            if (isCountDown.HasValue)
            {
                _votingTemplate.AgendaItemSpeechTimeSettings.CountDown = isCountDown.Value;
            }

            if (canExceed.HasValue)
            {
                _votingTemplate.AgendaItemSpeechTimeSettings.CanGoNegative = canExceed.Value;
            }
        }

        public void UpdateVotingTimer(bool? isEnabled, string duration, string warning,
            bool? isCountDown, bool? canExceed)
        {
            if (!_isInTransaction)
            {
                return;
            }

            // Works the same way as the agenda timer, with the same 5 and 1 minute fallbacks, but
            // on the separate VotingAgendaTimeSetting object.
            if (_votingTemplate.VotingAgendaTimeSetting == null)
            {
                _votingTemplate.VotingAgendaTimeSetting = new VotingAgendaTimeSettings();
            }

            if (isEnabled.HasValue)
            {
                _votingTemplate.VotingAgendaTimeSetting.IsEnabled = isEnabled.Value;
            }

            if (duration != null)
            {
                _votingTemplate.VotingAgendaTimeSetting.SpeechTime = ParseTimeSpan(duration, 5);
            }

            if (warning != null)
            {
                _votingTemplate.VotingAgendaTimeSetting.WarningTime = ParseTimeSpan(warning, 1);
            }

            if (isCountDown.HasValue)
            {
                _votingTemplate.VotingAgendaTimeSetting.CountDown = isCountDown.Value;
            }

            if (canExceed.HasValue)
            {
                _votingTemplate.VotingAgendaTimeSetting.CanGoNegative = canExceed.Value;
            }
        }

        public void UpdateVotingQuorum(bool? isEnabled, bool? isAbsolute,
            decimal? quorumCondition, int? quorumOption, bool? isMessageEnabled, string quorumMessage)
        {
            if (!_isInTransaction)
            {
                return;
            }

            // Each quorum value is stored as given; no check here ties QuorumValue to
            // IsQuorumAbsolute or QuorumDeterminedBy.
            if (isEnabled.HasValue)
            {
                _votingTemplate.IsQuorumEnable = isEnabled;
            }

            if (isAbsolute.HasValue)
            {
                _votingTemplate.IsQuorumAbsolute = isAbsolute;
            }

            if (quorumCondition.HasValue)
            {
                _votingTemplate.QuorumValue = quorumCondition;
            }

            if (quorumOption.HasValue)
            {
                _votingTemplate.QuorumDeterminedBy = quorumOption;
            }

            if (isMessageEnabled.HasValue)
            {
                _votingTemplate.IsEnableQuorumMsg = isMessageEnabled;
            }

            if (quorumMessage != null)
            {
                _votingTemplate.QuorumFailedMsg = quorumMessage;
            }
        }

        public void UpdateVotingOutcome(bool? isAbsolute, decimal? majorityCondition, int? majorityOption)
        {
            if (!_isInTransaction)
            {
                return;
            }

            // The majority settings are stored independently; a caller can change one without
            // touching the others.
            if (isAbsolute.HasValue)
            {
                _votingTemplate.IsMajorityAbsolute = isAbsolute;
            }

            if (majorityCondition.HasValue)
            {
                _votingTemplate.MajorityValue = majorityCondition;
            }

            if (majorityOption.HasValue)
            {
                _votingTemplate.MajorityOption = majorityOption;
            }
        }

        public void UpdateOutcomeMessage(bool? isEnabled, string passedMsg, string failedMsg,
            string hungMsg, bool? isEnableOfMajorityMsg)
        {
            if (!_isInTransaction)
            {
                return;
            }

            // IsOutcomeEnable and the three messages are set separately, so messages can be stored
            // while outcome display is disabled.
            if (isEnabled.HasValue)
            {
                _votingTemplate.IsOutcomeEnable = isEnabled.Value;
            }

            if (passedMsg != null)
            {
                _votingTemplate.PassMsg = passedMsg;
            }

            if (failedMsg != null)
            {
                _votingTemplate.FailMsg = failedMsg;
            }

            if (hungMsg != null)
            {
                _votingTemplate.HungMsg = hungMsg;
            }

            if (isEnableOfMajorityMsg.HasValue)
            {
                _votingTemplate.IsMajorityAchievedDetailsEnabled = isEnableOfMajorityMsg.Value;
            }
        }

        public void UpdateHungVotingSetting(int? hungStrategy)
        {
            if (!_isInTransaction)
            {
                return;
            }

            // Stores the hung-vote strategy as a raw number; null leaves the current strategy in
            // place.
            if (hungStrategy.HasValue)
            {
                _votingTemplate.HungVoteSetting = hungStrategy;
            }
        }

        public bool SaveVotingTemlate()
        {
            try
            {
                // Saving without an open transaction returns false instead of throwing.
                if (!_isInTransaction)
                {
                    return false;
                }

                // A fresh context is opened for each save and disposed when the using block ends.
                using (CoCoSEntities context = new CoCoSEntities())
                {
                    // Looks for an existing template by exact title. The Includes load the timer
                    // settings and options, so the update and the option deletion below work on
                    // the loaded graph. If several templates share a title, only the first one
                    // returned is touched.
                    VotingTemplate targetTemplate = context.VotingTemplateSet.Include(o => o.AgendaItemSpeechTimeSettings)
                        .Include(o => o.VotingAgendaTimeSetting)
                        .Include(o => o.VotingOptions)
                        .FirstOrDefault(o => o.Title == _votingTemplate.Title);
                    
                    if (targetTemplate == null)
                    {
                        // The whole new graph is added, including its options and any timer
                        // settings created by the Update methods.
                        context.VotingTemplateSet.AddObject(_votingTemplate);
                        context.SaveChanges();
                        _dealer.NotifyToClients.VotingTemplateAdded(context.DetachObjectGraph(_votingTemplate));
                    }
                    else
                    {
                       
                        // The options are copied to a list first, so the loop does not walk a
                        // collection that the deletions change. The built template's options then
                        // take the place of the stored ones.
                        foreach (VotingOption item in targetTemplate.VotingOptions.ToList())
                        {
                            context.VotingOptionSet.DeleteObject(item);
                        }

                        // Update merges the built template into the stored entity, which keeps the
                        // stored entity's identity. Clients are told through VotingTemplateAdded
                        // for both an insert and an update.
                        targetTemplate.Update(_votingTemplate);
                        context.SaveChanges();
                        _dealer.NotifyToClients.VotingTemplateAdded(context.DetachObjectGraph(targetTemplate));
                    }
                }
                
                // The state is cleared only after SaveChanges and the notification succeed; if an
                // exception escapes, the template and the flag remain, so the caller can retry the
                // save.
                _votingTemplate = null;
                _isInTransaction = false;
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The default minutes are returned when the string cannot be parsed. TryParse always writes to
        /// result through its out parameter.
        /// </summary>
        private TimeSpan ParseTimeSpan(string timeSpanString, int defaultMinites)
        {
            TimeSpan result;
            // For example, "1:30" parses to one hour and thirty minutes.
            if (!TimeSpan.TryParse(timeSpanString, out result))
            {
                result = TimeSpan.FromMinutes(defaultMinites);
            }
            return result;
        }
    }
}
