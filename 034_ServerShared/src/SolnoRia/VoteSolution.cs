/*
 * Data contracts for voting results, which use public fields instead of properties.
 * VotingAgendaItemResultEx is the top-level result: weights for Total, Voted and NoteVoted, the
 * winning option, the authority counts, and a list of per-option details. Each detail pairs a
 * VotingOptionEx with its VotingWeightEx.
 */
using System;
using System.Runtime.Serialization;

namespace SolnoRia
{
    [DataContractAttribute]
    public class VotingOptionEx
    {
        [DataMemberAttribute]
        public Int32 Id;
        [DataMemberAttribute]
        public String Name;
        [DataMemberAttribute]
        public String Description;
        [DataMemberAttribute]
        public Int32? OptionChoice;
        /// <summary>
        /// Nullable, so null means the value is unset, which is distinct from false.
        /// </summary>
        [DataMemberAttribute]
        public Boolean? IsAbstain;
        [DataMemberAttribute]
        public Int32 Index;
    }

    [DataContractAttribute]
    public class VotingWeightEx
    {
        [DataMemberAttribute]
        public Int32 Id;
        [DataMemberAttribute]
        public Int32 Count;
        /// <summary>
        /// Count and Weight are stored separately, and nothing here derives one from the other.
        /// </summary>
        [DataMemberAttribute]
        public Double Weight;
    }

    [DataContractAttribute]
    public class VotingOptionVoteDetailEx
    {
        [DataMemberAttribute]
        public Int32 Id;
        [DataMemberAttribute]
        public VotingWeightEx VotingWeight;
        [DataMemberAttribute]
        public VotingOptionEx VotingOption;
    }

    [DataContractAttribute]
    public class AuthorityAssignedEx
    {
        [DataMemberAttribute]
        public Int32 Id;
        [DataMemberAttribute]
        public Int32 Present;
        [DataMemberAttribute]
        public Int32 Voted;
        [DataMemberAttribute]
        public Int32 Register;
    }

    [DataContractAttribute]
    public class VotingAgendaItemResultEx
    {
        [DataMemberAttribute]
        public Int32 Id;
        /// <summary>
        /// Null means unset, which is distinct from false.
        /// </summary>
        [DataMemberAttribute]
        public Boolean? IsHungVoting;
        [DataMemberAttribute]
        public String Message;
        [DataMemberAttribute]
        public VotingWeightEx Total;
        [DataMemberAttribute]
        public VotingWeightEx Voted;
        [DataMemberAttribute]
        public VotingWeightEx NoteVoted;
        [DataMemberAttribute]
        public VotingOptionEx VotingResultOption;
        [DataMemberAttribute]
        public AuthorityAssignedEx AuthorityAssigned;
        /// <summary>
        /// Fully qualified because this file does not import System.Collections.Generic.
        /// </summary>
        [DataMemberAttribute]
        public System.Collections.Generic.List<VotingOptionVoteDetailEx> VotingOptionVoteDetails;
    }
}
