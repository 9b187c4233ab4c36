/*
 * Subscription request body: a client id and its module list.
 */
using System.Collections.Generic;

namespace CoCon.Framework.Connection.Data
{
    public class SubscriptionInfo
    {
        public string Client_Id { get; set; }
        public List<ApiModuleInfo> Modules { get; set; }
    }
}
