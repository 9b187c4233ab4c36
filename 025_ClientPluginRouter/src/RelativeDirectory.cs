using NLog;
using System;
using System.IO;
using System.Linq;

namespace ClientPluginRouter
{
    /// <summary>
    /// Wraps a DirectoryInfo so a caller can step up the folder tree from a starting path.
    /// </summary>
    public class RelativeDirectory
	{

		private DirectoryInfo dirInfo;

		public DirectoryInfo DirInfo
		{
			get { return this.dirInfo; }
		}

		public string Dir
		{
			get {
				return dirInfo.Name;
			}
		}

		public string Path
		{
			get
			{
				return dirInfo.FullName;
			}
			set
			{
				// An invalid path is ignored and leaves the previous directory in place.
				try
				{
					DirectoryInfo d = new DirectoryInfo(value);
					this.dirInfo = d;
				}
                catch
                {
                }
			}
		}

		public RelativeDirectory(String absoluteDir)
		{
			this.dirInfo = new DirectoryInfo(absoluteDir);
		}

        /// <summary>
        /// Searches each ancestor, nearest first, for a child folder matching the pattern and moves
        /// to the first hit. With no match up to the root, DirInfo becomes null, as Up
        /// leaves it at a root.
        /// </summary>
        public void Up(string match)
        {
            DirectoryInfo foundDir = null;
            DirectoryInfo di = this.dirInfo.Parent;
            while(foundDir == null && di != null)
            {
                DirectoryInfo[] subs = di.GetDirectories(match);
                if(subs != null && subs.Count() > 0)
                {
                    foundDir = subs[0];
                }
                di = di.Parent;
            }
            this.dirInfo = foundDir;
        }

        public void Up()
        {
            // At a root, Parent is null, so the next use of DirInfo members throws.
            this.dirInfo = this.dirInfo.Parent;
        }
    }
}
