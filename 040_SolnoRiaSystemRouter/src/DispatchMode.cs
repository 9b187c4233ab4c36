using System.Collections.Concurrent;
using CUnetwork;
using CommonUtility;
using CUcommShared;
using DataProcShared;
using System.ComponentModel.Composition;
using SolnoRiaEntities;

namespace SolnoRia.SystemRouter
{
    /// <summary>
    /// Selects how the message router hands each incoming message to its handler.
    /// </summary>
    public enum DispatchMode
    {
        PassThrough,
        BlockOneByOne,
        ExecuteOnThreadPool,
        QueueOnSingleThread
    }
}
