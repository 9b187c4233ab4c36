/*
 * Carries a four-part version as plain int fields and converts to and from System.Version.
 */
using System;

namespace QuasaVo
{
    namespace System
    {
        internal struct NBVersionData
        {
            internal NBVersionData(int major, int minor, int build, int revision)
            {
                iMajor = major;
                iMinor = minor;
                iBuild = build;
                iRevision = revision;
            }

            /// <summary>
            /// A Version made with fewer than four parts reports -1 for Build or Revision, and that
            /// value is copied as-is; the four-part Version constructor used by ToVersion throws
            /// ArgumentOutOfRangeException on any negative part.
            /// </summary>
            internal NBVersionData(Version version)
                : this(version.Major, version.Minor, version.Build, version.Revision) { }

            public Version ToVersion()
            {
                return new Version(iMajor, iMinor, iBuild, iRevision);
            }
            
            public int iMajor;
            public int iMinor;
            public int iBuild;
            public int iRevision;

        }
    }
}
