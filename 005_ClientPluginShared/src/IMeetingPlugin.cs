/*
 * Saves a meeting to a file, or loads one against the known delegates and groups, returning
 * DelegateInfo entries plus out lists of missing delegates, duplicated delegates and missing
 * groups.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;
using System.Collections.Generic;

namespace ClientPluginShared
{
    public interface IMeetingPlugin
    {
        PluginType Type { get; }
        string FileExtension { get; }
        void SaveMeeting(Meeting meeting, string filename);
        ICollection<DelegateInfo> LoadMeeting(string filename, ClientViewModel viewModel, List<User> allDelegates, List<Group> allGroups, out List<DelegateInfo> missingDelegates, out List<DelegateInfo> duplicatedDelegates, out List<GroupInfo> missingGroups);
    }
}
