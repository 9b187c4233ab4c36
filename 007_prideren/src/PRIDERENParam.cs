/*
 * Pairs a name with a value of any type and compares pairs by their contents.
 */
using System;

namespace prideren
{
	// <summary>
	/// Summary description for PRIDERENParam.
	/// </summary>
	public class PRIDERENParam
	{
		public PRIDERENParam(String nam, object val)
		{
			this.nam = nam;
			this.val = val;
		}

		public String nam { get; set; }
		public object val { get; set; }
		
		public override bool Equals(object obj)
		{
			// Two params are equal only when both have exactly this runtime type, their names
			// match and their values satisfy Object.Equals, so two null values count as equal.
			if(obj == null || this.GetType() != obj.GetType()) { return false; }
			PRIDERENParam item = (PRIDERENParam)obj;
			return String.Equals(item.nam, this.nam) && Object.Equals(item.val, this.val);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
}
