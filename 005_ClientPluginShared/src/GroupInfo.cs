/*
 * Carries a group's name, colour and optional meeting group id, the matched Group, and its
 * delegates as DelegateInfo entries.
 */
using System.Collections.Generic;
using SolnoRia.ClientFramework.Service;

namespace ClientPluginShared
{
    public class GroupInfo
    {
        public string Name { get; set; }
        public string Color { get; set; }
        public int? MeetingGroupId { get; set; }
        public Group Group { get; set; }
        public List<DelegateInfo> Users { get; set; }
    }
}
