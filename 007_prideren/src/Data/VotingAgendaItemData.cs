/*
 * Builds a voting agenda item view from a SolnoRia VotingAgendaItem, adding to the fields
 * AgendaItemData takes from it. The constructor sorts the options, turns nullable settings into
 * defaults, converts the time settings to whole seconds and collapses VotingStatus into four
 * states. envt and downvt always start false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SolnoRia.DataAccess;

namespace prideren.src.Data
{
    public class VotingAgendaItemData : AgendaItemData
    {
        public List<VotingOptionData> opt { get; set; }
        public int mod { get; set; }
        public int ind { get; set; }
        public Boolean corr { get; set; }
        public int remvt { get; set; } // rem timer
        public int totvt { get; set; }
        public int warvt { get; set; } // warning timer
        public Boolean envt { get; set; }
        public Boolean downvt { get; set; }
        public int vstat { get; set; }
        public Boolean enpin { get; set; }

        public VotingAgendaItemData(VotingAgendaItem voting)
            : base(voting)
        {
            // Options are sorted by OptionChoice, and each one gets the total option count, which
            // VotingOptionData uses for default labels.
            this.opt = voting.VotingOptions.OrderBy(s => s.OptionChoice).Select(s => new VotingOptionData(s, voting.VotingOptions.Count)).ToList();
            this.mod = voting.SeeOverallVoteResultOption.GetValueOrDefault();
            // A SeeIndividualVoteResultOption of 5 forces ind to 2; any other value, including
            // null, takes VotePanelIndicateChoice, or 0 when that is null.
            if (voting.SeeIndividualVoteResultOption.GetValueOrDefault() == 5)
                this.ind = 2;
            else
                this.ind = voting.VotePanelIndicateChoice.GetValueOrDefault();
            this.corr = voting.IsCorrection.GetValueOrDefault();

            if (voting.VotingAgendaTimeSetting != null)
            {
                // TimeSpans are cut to whole seconds, so 90.7 s becomes 90.
                this.remvt = (int)(voting.VotingAgendaTimeSetting.VotingTimeRemaining.TotalSeconds);
                // The setting is cast to SpeechTimeSettings for the total and warning times, and
                // any other runtime type throws InvalidCastException.
                this.totvt = (int)((SpeechTimeSettings)voting.VotingAgendaTimeSetting).SpeechTime.TotalSeconds;
                this.warvt = (int)(((SpeechTimeSettings)voting.VotingAgendaTimeSetting).WarningTime.TotalSeconds);

                // enpin is only set when a time setting exists; otherwise it keeps the default
                // false.
                this.enpin = voting.IsVotingWithPin;
            }
            else
            {
                this.remvt = 0;
                this.totvt = 0;
                this.warvt = 0;
            }

            // Idle, initialized and present-checking map to 0, paused to 1, started to 2, and
            // stopped or retrieved to 3; any other value also falls to 0.
            switch (voting.VotingStatus)
            {
                case SolnoRia.VotingStatus.VotingIdle:
                case SolnoRia.VotingStatus.VotingInitialized:
                case SolnoRia.VotingStatus.VotingPresentChecking:
                    this.vstat = 0;
                    break;
                case SolnoRia.VotingStatus.VotingStarted:     
                    this.vstat = 2; 
                    break;
                case SolnoRia.VotingStatus.VotingStopped:
                case SolnoRia.VotingStatus.VotingRetrieved:
                    this.vstat = 3;
                    break;
                case SolnoRia.VotingStatus.VotingPaused:
                    this.vstat = 1;  // 0_Idle, 1_Paused, 2_Running, 3_Done
                    break;
                default:
                    this.vstat = 0;
                    break;
            }

            this.envt = false;
            this.downvt = false;
        }  // public VotingAgendaItemData()
    }
}
