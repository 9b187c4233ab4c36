using System;
using System.IO;

namespace SolnoRia.ClientFramework.Share
{
    /// <summary>The path of a known folder of the user: Documents as the system names it, the others under the profile.</summary>
    public static class KnownFolders
    {
        public static string GetPath(KnownFolder folder) =>
            folder == KnownFolder.Documents
                ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), folder.ToString());
    }
}
