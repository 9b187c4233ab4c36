using System;
using Microsoft.Win32;

namespace SolnoRia
{
    /// <summary>
    /// Starting a program with Windows: its entry (name and path) under the current user's Run key.
    /// </summary>
    public static class Util
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool IsAutoStartEnabled(string name, string path)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RunKey))
                return key != null && string.Equals(key.GetValue(name) as string, path, StringComparison.OrdinalIgnoreCase);
        }

        public static void SetAutoStart(string name, string path)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(RunKey))
                key.SetValue(name, path);
        }

        public static void UnSetAutoStart(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RunKey, true))
                key?.DeleteValue(name, false);
        }
    }
}
