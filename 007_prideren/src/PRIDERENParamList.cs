/*
 * Keeps an ordered list of name/value params in which a name may repeat, with lookup by name. The
 * constructors add up to six pairs in argument order. The name indexer returns the first match
 * and, when the flag is set, creates a missing entry through Add. Add can enforce unique names or
 * overwrite an existing value, and GetValue turns a found value into a string or falls back to a
 * default.
 */
using System;
using System.Linq;
using System.Collections;

namespace prideren
{
	/// <summary>
	/// Summary description for PRIDERENParamList.
	/// </summary>
	public class PRIDERENParamList : ArrayList
	{
		public PRIDERENParamList()
		{
		}
		public PRIDERENParamList(String name, object value)
		{
			this.Add(new PRIDERENParam(name,value));
		}
		public PRIDERENParamList(String name1, object value1, String name2, object value2)
		{
			this.Add(new PRIDERENParam(name1,value1));
			this.Add(new PRIDERENParam(name2,value2));
		}
		public PRIDERENParamList(String name1, object value1, String name2, object value2, String name3, object value3)
		{
			this.Add(new PRIDERENParam(name1,value1));
			this.Add(new PRIDERENParam(name2,value2));
			this.Add(new PRIDERENParam(name3,value3));
		}
		public PRIDERENParamList(String name1, object value1, String name2, object value2, String name3, object value3, String name4, object value4)
		{
			this.Add(new PRIDERENParam(name1,value1));
			this.Add(new PRIDERENParam(name2,value2));
			this.Add(new PRIDERENParam(name3,value3));
			this.Add(new PRIDERENParam(name4,value4));
		}
		public PRIDERENParamList(String name1, object value1, String name2, object value2, String name3, object value3, String name4, object value4, String name5, object value5)
		{
			this.Add(new PRIDERENParam(name1,value1));
			this.Add(new PRIDERENParam(name2,value2));
			this.Add(new PRIDERENParam(name3,value3));
			this.Add(new PRIDERENParam(name4,value4));
			this.Add(new PRIDERENParam(name5,value5));
		}
		public PRIDERENParamList(String name1, object value1, String name2, object value2, String name3, object value3, String name4, object value4, String name5, object value5, String name6, object value6)
		{
			this.Add(new PRIDERENParam(name1,value1));
			this.Add(new PRIDERENParam(name2,value2));
			this.Add(new PRIDERENParam(name3,value3));
			this.Add(new PRIDERENParam(name4,value4));
			this.Add(new PRIDERENParam(name5,value5));
			this.Add(new PRIDERENParam(name6,value6));
		}
		public bool CreateNewParameterIfNonExistant { get; set; }
		public PRIDERENParam this[String name]
		{
			get
			{
				// Scans the list in order and returns the first param whose name matches, so later
				// entries with the same name are never reached here.
				foreach(PRIDERENParam param in this)
				{
					if(name == param.nam){ return param; }
				}
				// When CreateNewParameterIfNonExistant is set, a missing name is appended with a
				// null value and that new param is returned; otherwise the result is null.
				return this.CreateNewParameterIfNonExistant ? this.Add(name, null) : null;
			}
		}
		public PRIDERENParam Add(String name, object value, bool b_has2BeUnique, bool b_overwriteIfNotUnique)
		{
			try{
				// A new param is appended when uniqueness is not required or the name is new. For
				// example, if "a" already exists and both flags are true, the first "a" gets the
				// new value; with overwrite false, that param comes back unchanged.
				if(!b_has2BeUnique || !this.ContainsName(name))
				{
                    PRIDERENParam param = new PRIDERENParam(name, value);
                    this.Add(param);
                    return param;
				}
				else if(b_overwriteIfNotUnique)
				{
					this[name].val = value;
				}
				return this[name];
			}catch{}
			return null;
		}

		public PRIDERENParam Add(String name, object value)
		{
			try{
				// Passes false for both flags, so the name is never checked and a repeated name
				// appends a duplicate.
				return this.Add(name, value, false, false);
			}catch{}
			return null;
		}

		public String GetValue(String name, String def)
		{
			try
			{
			PRIDERENParam param = this[name];
			// A found param whose val is null throws on ToString, and the catch then returns def.
			// With the create flag set, a missing name is first appended with a null value, so def
			// still comes back but the list has grown.
			if(param != null){ return param.val.ToString(); }
			}catch{}
            return def;
        }
        public override bool Equals(object obj)
		{
			if(obj == null || this.GetType() != obj.GetType()) { return false; }
			PRIDERENParamList item = (PRIDERENParamList)obj;
			// Uses Contains, which relies on PRIDERENParam.Equals, in both directions, so order
			// and duplicate counts are ignored: [a, a, b] equals [b, a].
			foreach(PRIDERENParam param in this)
			{
				if(!item.Contains(param)){ return false; }
			}
			foreach(PRIDERENParam param in item)
			{
				if(!this.Contains(param)){ return false; }
			}
			return true;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        public bool ContainsName(String name)
        {
            // Cast throws if an element that is not a PRIDERENParam was added through ArrayList's
            // object-typed Add.
            return this.Cast<PRIDERENParam>().Any(param => name == param.nam);
        }
    }
}
