/*
 * Holds a user's vote options, each an option value with a timestamp, along with unit, authority
 * and weight fields; no behaviour runs here.
 */
using System;
using System.Collections.Generic;

namespace SolnoRia.Processor {
    public class VotingDetailCache {
        public int userId;
        public List<VoteOption> VotingOptions;
        public int SystemUnitID;
        public bool IsAuthorityVote;
        public int? AuthorityByUserId;
        public double Weight;
        public VotingDetailCache() {
        }
    }

    public class VoteOption {
        public int VotingOption { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
