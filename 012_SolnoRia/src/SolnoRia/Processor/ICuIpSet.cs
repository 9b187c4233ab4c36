using System;

namespace SolnoRia.Processor
{
    /// <summary>
    /// Client routers to processor: EventsFromClientRouter (020) implements it; EventsFromClientPlugin (041) and the client plug-ins call it.
    /// </summary>
    public interface ICuIpSet
    {
        bool CheckIfCpuSimulation();
        string GetCoconServerVersion();
        string GetCuIpFromConfigration();
        bool RestartCoconServer();
        bool SetCuIpToConfigration(string cuIp);
        DateTime SyncDateTimeFromServer();
    }
}
