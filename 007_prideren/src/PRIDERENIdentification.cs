/*
 * Holds identification details for an endpoint: several strings, an integer SVR and a date-time
 * string, all of which stay publicly settable after construction.
 */
using System;

namespace prideren
{
    // <summary>
    /// Summary description for PRIDERENIdentification.
    /// </summary>
    public class PRIDERENIdentification
    {
        /// <summary>
        /// When omitted, svr defaults to 0 and dateTime to an empty string; no argument is checked,
        /// so null strings are stored as given.
        /// </summary>
        public PRIDERENIdentification(String type, String name, String info, String vpr, String vap, String ver, int svr=0, String dateTime="")
        {
            VPR = vpr;
            VAP = vap;
            VER = ver;
            Type = type;
            Name = name;
            Info = info;
            SVR = svr;
            TheDateTime = dateTime;
        }
        public String Type { get; set; }
        public String Name { get; set; }
        public String Info { get; set; }
        public String VPR { get; set; }
        public String VAP { get; set; }
        public String VER { get; set; }
        public int SVR { get; set; }
        public String TheDateTime { get; set; }
    }
}
