/*
 * Enumerates four dispatch choices, numbered zero to three in declared order.
 */
using System.Collections.Concurrent;
using System.ComponentModel.Composition;

namespace SolnoRia.SystemRouter
{
    public enum DispatchMode
    {
        /// <summary>
        /// Value zero, so an unassigned DispatchMode field reads as PassThrough.
        /// </summary>
        PassThrough,
        BlockOneByOne,
        ExecuteOnThreadPool,
        QueueOnSingleThread
    }
}
