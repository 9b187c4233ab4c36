/*
 * Indication type plus separate on/off flags for operator and signage.
 */
using System;

namespace CoCon.Voting.Models
{
    public class VotingIndicationSettings
    {
        public VotingIndicationType Type { get; set; }
        public bool IsEnabledForOperator { get; set; }
        public bool IsEnabledForSignage { get; set; }
    }
}
