/*
 * Result holder with the it string, a multilingual res and a det list of detail rows that starts
 * empty.
 */
using System.Collections.Generic;

namespace prideren.src.Data
{
    public class VotingResultData
    {
        public string it { get; set; }
        public MultiLingualString res { get; set; }
        public List<VotingResultDetailData> det { get; set; }

        public VotingResultData()
        {
            this.det = new List<VotingResultDetailData>();
        }
    }
}
