/*
 * Pairs an integer count with a double weight for voting result output.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System.Web;

namespace CoConAPIPlugin.JsonData
{
    internal class APIVotingCountWeightPairData
    {
        public int Count { get; set; }
        public double Weight { get; set; }        
    }
}
