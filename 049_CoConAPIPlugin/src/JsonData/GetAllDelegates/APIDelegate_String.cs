/*
 * A delegate variant that joins fingerprints into one comma-separated string, such as
 * "1:<data>,2:<data>" for indexes 1 and 2; a user with no fingerprints gets an empty string.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System;
using System.Linq;
using Newtonsoft.Json;

namespace CoConAPIPlugin.JsonData.GetAllDelegates
{
    public class APIDelegate_String : BaseAPIDelegate
    {
        [JsonProperty(Order = 21)]
        public string FingerprinterData { get; set; }
        public APIDelegate_String(User user) : base(user)
        {
            this.FingerprinterData = string.Join(",", user.Fingerprints.Select(x => string.Format("{0}:{1}", x.Index, x.Data)));
        }
    }
}
