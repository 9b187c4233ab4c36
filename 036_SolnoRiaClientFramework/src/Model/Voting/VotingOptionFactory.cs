using System;
using System.Collections.ObjectModel;
using System.Linq;
using ServerShared;

namespace SolnoRia.ClientFramework.Model.Voting
{
    /// <summary>
    /// What the options of a voting with a number of options can be set to: its choices, and the LED colours.
    /// </summary>
    public static class VotingOptionFactory
    {
        /// <summary>
        /// The choices an option can take, indexed by the option choice (VotingVm.GetOptionChoice): the five symbol
        /// choices for up to five options, else one numbered choice per option.
        /// </summary>
        public static ObservableCollection<VotingChoiceDesc> GetAvailableOptionDescs(int nrOfVotingOptions)
        {
            bool numbered = nrOfVotingOptions > 5;
            return new ObservableCollection<VotingChoiceDesc>(Enumerable.Range(0, numbered ? nrOfVotingOptions : 5)
                .Select(i => new VotingChoiceDesc { OptionIndex = i, IsNumbered = numbered }));
        }

        public static ObservableCollection<string> GetAvailableLedColors(int nrOfVotingOptions)
        {
            return new ObservableCollection<string>(Enum.GetNames(typeof(LedColor)));
        }
    }
}
