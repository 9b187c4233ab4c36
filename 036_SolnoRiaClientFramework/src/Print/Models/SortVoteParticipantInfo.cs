using System;
using System.Collections.Generic;

namespace SolnoRia.ClientFramework.Print.Models
{
    /// <summary>
    /// Orders participants by the chosen SortType and falls back to Name when the primary key ties;
    /// string keys compare by the current culture.
    /// </summary>
    public class SortVoteParticipantInfo : IComparer<VoteParticipantInfo>
    {
        /// <summary>
        /// option to sort Vote Participant collection.
        /// </summary>
        public SortType sortType;


        /// <summary>
        /// ctor with the sort option.
        /// </summary>
        public SortVoteParticipantInfo(SortType type)
        {
            sortType = type;
        }


        /// <summary>
        /// what is sort by? it depends on SortType.
        /// </summary>
        /// <param name="x">first object to compare</param>
        /// <param name="y">second object to compare.</param>
        /// <returns>the comparison result; 0 for an unknown sort type.</returns>
        public int Compare(VoteParticipantInfo x, VoteParticipantInfo y)
        {
            switch (sortType)
            {
                // by name
                case SortType.Name:
                    return x.Name.CompareTo(y.Name);

                // by SystemUnitId and name
                case SortType.Number:

                    int retVal = x.SystemUnitId.CompareTo(y.SystemUnitId);

                    // if value is not equal, no need to sort this case more specifically
                    if (retVal != 0) return retVal;

                    // if value is equal, sort by name.
                    else return x.Name.CompareTo(y.Name);

                // by group and name
                case SortType.Group:

                    int ret = (x.Groups.CompareTo(y.Groups));
                    if (ret != 0) return ret;
                    else return x.Name.CompareTo(y.Name);

                case SortType.VoteChoice:

                    // A null symbol is replaced with an empty string in the participant itself, so
                    // the change remains after sorting; these entries sort before any non-empty
                    // symbol.
                    if (x.VotingChoiceSymbol == null)
                    {
                        x.VotingChoiceSymbol = "";
                    }
                    if (y.VotingChoiceSymbol == null)
                    {
                        y.VotingChoiceSymbol = "";
                    }

                    int retVL = x.VotingChoiceSymbol.CompareTo(y.VotingChoiceSymbol);
                    if (retVL != 0) return retVL;
                    else return x.Name.CompareTo(y.Name);

                // An unknown SortType treats every pair as equal.
                default:
                    return 0;

            }
        }
    }
}
