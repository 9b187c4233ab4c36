/*
 * Custom JavaScriptSerializer converter that reads and writes UnitInformation through a dictionary
 * with the keys room, uid, ser, typ, netw and uext. Once it is registered with a serializer,
 * Deserialize builds the object field by field and Serialize flattens it back. Nested netw and
 * uext values go through that same serializer, so any converters registered there also apply to
 * them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web.Script.Serialization;

namespace prideren.src.Data
{
    public class UnitInformationJSONConvertor : JavaScriptConverter
    {
        /// <summary>
        /// Tells the serializer to use this converter only for UnitInformation.
        /// </summary>
        public override IEnumerable<Type> SupportedTypes
        {
            get
            {
                return new System.Collections.ObjectModel.ReadOnlyCollection<Type>(
                            new System.Collections.Generic.List<Type>(
                                new Type[] { typeof(UnitInformation) }
                            )
                        );
            }
        }

        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            if (type == typeof(UnitInformation))
            {
                UnitInformation unit = new UnitInformation();
                unit.uext = new List<UnitExtension_MultiCosData>();
                // A missing uext key throws KeyNotFoundException from the indexer; a null value is
                // allowed and leaves uext empty, but a value that is not an array fails the cast.
                ArrayList unitItems = (ArrayList)dictionary["uext"];
                if (unitItems != null && unitItems.Count > 0)
                {
                    foreach (Object item in unitItems)
                    {
                        UnitExtension_MultiCosData podItem = serializer.ConvertToType<UnitExtension_MultiCosData>(item);
                        unit.uext.Add(podItem);
                    }
                }

                unit.netw = serializer.ConvertToType<NetworkUnitData>(dictionary["netw"]);
                // Integers are parsed from their string form, so JSON numbers and numeric strings
                // both work, while a value such as 1.5 throws FormatException.
                unit.room = Int32.Parse(dictionary["room"].ToString());
                unit.uid = Int32.Parse(dictionary["uid"].ToString());
                unit.ser = dictionary["ser"].ToString();
                unit.typ = Int32.Parse(dictionary["typ"].ToString());

                return unit;
            }

            return null;
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            if (obj != null)
            {
                UnitInformation unit = obj as UnitInformation;
                if (unit != null)
                {
                    var result = new Dictionary<string, object>();
                    result.Add("room", unit.room);
                    result.Add("uid", unit.uid);
                    result.Add("ser", unit.ser);
                    result.Add("typ", unit.typ);
                    // netw and each uext item are added as objects, and the serializer converts
                    // them when it writes the result.
                    result.Add("netw", unit.netw);

                    var items = new ArrayList();
                    foreach (var item in unit.uext)
                    {
                        items.Add(item);
                    }
                    result.Add("uext", items);

                    return result;
                }
            }

            // A null object, or one that is not UnitInformation, serializes to an empty
            // dictionary, that is {}.
            return new Dictionary<string, object>();
        }
    }
}
