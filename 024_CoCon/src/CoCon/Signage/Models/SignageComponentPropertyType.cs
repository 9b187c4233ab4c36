/*
 * Setting type names; settings store them as text via ToString(), for example "Number".
 */
using System;

namespace CoCon.Signage.Models
{
	public enum SignageComponentPropertyType
    {
        String,
        Boolean,
        Number,
        Date,
        Enumeration,
        Object
    }
}
