/*
 * Keeps a registry of API clients keyed by id and fans notifications out into their per-client
 * queues. Adding a client hooks its connection-lost event to removal, so a client that times out
 * drops itself from the registry. FireEvent checks each client's subscription for the given mode
 * and queues either the detailed or the simplified text. FireEventForErsApi queues a message for
 * one client picked by id. Add, remove and both fire methods share one lock, while the lookup
 * methods read the dictionary without it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace CoConAPIPlugin.APIPluginHelper
{
    public class APIClientConnection
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Maps client id to its client. Entries come from TryAddClient and leave through
        /// TryRemoveClient, including when a client raises its connection-lost event.
        /// </summary>
        public Dictionary<string, CoConAPIClient> ConnectedClients;

        /// <summary>
        /// Taken by add, remove and both fire methods; TryGetClient and GetConnectionClient read
        /// the dictionary without taking it.
        /// </summary>
        private object lockObj = new object();

        public APIClientConnection()
        {
            ConnectedClients = new Dictionary<string, CoConAPIClient>();

        }

        /// <summary>
        /// Returns true only for a new id; a duplicate id keeps the existing client and returns
        /// false. The handler hookup ties the client's inactivity timeout to its removal from this
        /// registry.
        /// </summary>
        public bool TryAddClient(string id)
        {
            lock (lockObj)
            {
                if(!this.ConnectedClients.ContainsKey(id))
                {
                    var client = new CoConAPIClient(id);                
                    ConnectedClients.Add(id, client);
                    client.ApiClientConnectionLost += HandleApiClientConnectionLost;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null means the id is not registered; GetConnectionClient does the same lookup.
        /// </summary>
        public CoConAPIClient TryGetClient(string id)
        {
            if (!this.ConnectedClients.ContainsKey(id))
            {
                return null;
            }

            return this.ConnectedClients[id];
        }

        /// <summary>
        /// Returns false when the id is not registered, for example on a second removal of the same
        /// id.
        /// </summary>
        public bool TryRemoveClient(string id)
        {
            lock (lockObj)
            {
                if (this.ConnectedClients.ContainsKey(id))
                {
                    this.ConnectedClients.Remove(id);
                    return true;
                }
            }
                return false;
        }

        /// <summary>
        /// Raised from the client's timer callback, so removal runs on a thread-pool thread and
        /// takes the same lock as the other writers.
        /// </summary>
        private void HandleApiClientConnectionLost(string id)
        {
            this.TryRemoveClient(id);
        }

        public delegate void ApiClientLostHandler(string id);

        public CoConAPIClient GetConnectionClient(string id)
        {
            if (this.ConnectedClients.ContainsKey(id))
            {
                return this.ConnectedClients[id];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Each client gets at most one copy, chosen by its flag for the mode: true queues
        /// detailedMessage, false queues simplifiedMessage, and a client with no entry for the mode
        /// gets nothing. When simplifiedMessage is left null, both flags yield the detailed text.
        /// </summary>
        public void FireEvent(string detailedMessage, SubscribeMode mode, string simplifiedMessage = null)
        {
            if(simplifiedMessage == null)
            {
                simplifiedMessage = detailedMessage;
            }
            if (this.ConnectedClients != null && this.ConnectedClients.Count > 0)
            {
                lock (lockObj)
                {
                    foreach (var item in this.ConnectedClients)
                    {
                        var client = item.Value;
                        if (client.SubscribedModules.Keys.Contains(mode))
                        {
                            if (client.SubscribedModules[mode])
                            {
                                client.EnQueue(detailedMessage);                                
                            }
                            else
                            {
                                client.EnQueue(simplifiedMessage);
                            }                                
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The message is traced only when at least one client is registered.
        /// </summary>
        public void FireEventForErsApi(string id, string message)
        {
            if (this.ConnectedClients != null && this.ConnectedClients.Count > 0)
            {
                logger.Trace(message);
                lock (lockObj)
                {
                    // Nothing is sent when no connected client has this id.
                    CoConAPIClient client;
                    if (this.ConnectedClients.TryGetValue(id, out client))
                    {
                        client.EnQueue(message);
                    }
                }
            }
        }
    }
}
