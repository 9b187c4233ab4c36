/*
 * A delegate variant that outputs fingerprints as a list of "index:data" strings; its Order 21
 * places the field after the twenty base properties.
 */
using SolnoRia.DataAccess;
using CoConAPIPlugin.JsonData;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CoConAPIPlugin.JsonData.GetAllDelegates
{
    public class APIDelegate_Array : BaseAPIDelegate
    {
        [JsonProperty(Order = 21)]
        public List<string> FingerprinterData { get; set; }
        public APIDelegate_Array(User user) : base(user)
        {
            this.FingerprinterData = user.Fingerprints.Select(x => string.Format("{0}:{1}", x.Index, x.Data)).ToList();
        }
    }
}
