using System;
using System.Collections.ObjectModel;
using System.Linq;
using ServerShared;

namespace SolnoRia.ClientFramework.Model.Voting
{
    /// <summary>
    /// What the options of a voting with a number of options can be set to: its choices 1 to that number, and the LED colours.
    /// </summary>
    public static class VotingOptionFactory
    {
        public static ObservableCollection<VotingChoiceDesc> GetAvailableOptionDescs(int nrOfVotingOptions)
        {
            return new ObservableCollection<VotingChoiceDesc>(Enumerable.Range(1, nrOfVotingOptions).Select(i => new VotingChoiceDesc { OptionIndex = i }));
        }

        public static ObservableCollection<string> GetAvailableLedColors(int nrOfVotingOptions)
        {
            return new ObservableCollection<string>(Enum.GetNames(typeof(LedColor)));
        }
    }
}
