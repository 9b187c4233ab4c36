/*
 * Reports whether an authority's time window strictly overlaps a range; any null bound makes the
 * result false.
 */
using CoConServiceApiClient.Model;
using System;

namespace SolnoRia.ClientFramework.Extensions
{
    public static class AuthorityInfoExtensions
    {
        public static bool IsOverlap(this AuthorityInfo authority, DateTime? startTime, DateTime? endTime) =>
            authority.StartTime < endTime && startTime < authority.EndTime;
    }
}
