/*
 * Prints request items for a meeting to a file, with a flag marking a session, and returns a bool;
 * also exposes format name, extension and image.
 */
using SolnoRia.ClientFramework.Model;
using SolnoRia.ClientFramework.Service;
using System.Collections.Generic;
using System.Windows.Media;

namespace ClientPluginShared
{
    public interface IRequestListPlugin
    {
        string Type { get; }
        string FileExtension { get; }
        ImageSource Source { get; }
        bool PrintRequestList(List<RequestItem> requestList, bool isSession, Meeting meeting, string filename);
    }
}
