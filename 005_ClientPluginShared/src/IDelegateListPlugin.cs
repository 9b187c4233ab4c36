/*
 * Saves groups and delegates to a named file or loads both back through out lists; Type and
 * FileExtension name the file format.
 */
using System.Collections.Generic;
using SolnoRia.ClientFramework.Service;

namespace ClientPluginShared
{
    public interface IDelegateListPlugin
    {
        string Type { get; }
        string FileExtension { get; }

        void SaveDelegateList(List<Group> groups, List<User> delegates, string filename);
        void LoadDelegateList(string filename, out List<Group> groups, out List<User> delegates);
    }
}
