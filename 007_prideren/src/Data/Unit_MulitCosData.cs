/*
 * Holds unit-level transfer types: a summary built from UnicosUnitData, a status record with its
 * own JavaScriptSerializer converter, and information records that nest extension and network
 * data. A JavaScriptSerializer uses the converter for UniCosUnitStatus only after it is
 * registered. The converter then maps the six integer properties to and from dictionary keys of
 * the same names.
 */
using System.Collections.Generic;
using prideren.Data.UniCosData;
using ServerShared.UniCosPlugin;

namespace prideren.src.Data {
    public class UnitExtension_MultiCosData {
        public int etyp { get; set; }
    }

    public class Unit_MultiCosData {
        /// <summary>
        ///     Identification of the Multicos unit.
        /// </summary>
        public string id { get; set; } = string.Empty;

        /// <summary>
        ///     Personalized name of the Multicos unit.
        /// </summary>
        public string nam { get; set; } = string.Empty;

        /// <summary>
        ///     Identification the delegate connected to this Multicos unit.
        /// </summary>
        public string del { get; set; } = "0";

        /// <summary>
        ///     Status of the Multicos unit.
        /// </summary>
        public int stat { get; set; } = 0;

        /// <summary>
        /// The id and delegate id are written as strings, and Status is cast to its integer value.
        /// </summary>
        public Unit_MultiCosData(UnicosUnitData unit) {
            id = unit.Id.ToString();
            nam = unit.Name;
            del = unit.DelegateId.ToString();
            stat = (int)unit.Status;
        }
    }

    public class UniCosUnitStatus {
        public int room { get; set; }
        public int uid { get; set; }
        public int stat { get; set; }
        public int mst { get; set; }
        public int bts { get; set; }
        public int rfs { get; set; }
    }

    public class UniCosUnitStatusJSONConvertor:System.Web.Script.Serialization.JavaScriptConverter {
        public override IEnumerable<System.Type> SupportedTypes {
            // Restricts the converter to UniCosUnitStatus, so the serializer invokes it for no
            // other type.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<System.Type>(new System.Collections.Generic.List<System.Type>(new System.Type[] { typeof(UniCosUnitStatus) })); }
        }

        public override object Deserialize(System.Collections.Generic.IDictionary<string, object> dictionary, System.Type type, System.Web.Script.Serialization.JavaScriptSerializer serializer) {
            if (dictionary == null)
                throw new System.ArgumentNullException("dictionary");

            // Every key must be present and hold a value whose text parses as an int. A missing
            // key throws KeyNotFoundException, and non-numeric text throws FormatException. Going
            // through ToString lets both boxed numbers and numeric strings parse, for example 3 or
            // "3". For any other type, null is returned.
            if (type == typeof(UniCosUnitStatus)) {
                UniCosUnitStatus status = new UniCosUnitStatus();
                status.room = int.Parse(dictionary["room"].ToString());
                status.uid = int.Parse(dictionary["uid"].ToString());
                status.stat = int.Parse(dictionary["stat"].ToString());
                status.mst = int.Parse(dictionary["mst"].ToString());
                status.bts = int.Parse(dictionary["bts"].ToString());
                status.rfs = int.Parse(dictionary["rfs"].ToString());
                return status;
            }
            else
                return null;
        }

        /// <summary>
        /// A null value, or anything that is not a UniCosUnitStatus, serializes to an empty
        /// dictionary instead of throwing.
        /// </summary>
        public override IDictionary<string, object> Serialize(object obj, System.Web.Script.Serialization.JavaScriptSerializer serializer) {
            if (obj != null) {
                UniCosUnitStatus status = obj as UniCosUnitStatus;
                if (status != null) {
                    var result = new Dictionary<string, object>();
                    result.Add("room", status.room);
                    result.Add("uid", status.uid);
                    result.Add("stat", status.stat);
                    result.Add("mst", status.mst);
                    result.Add("bts", status.bts);
                    result.Add("rfs", status.rfs);
                    return result;
                }
            }
            return new Dictionary<string, object>();
        }
    }

    public class UnitExtensionData {
        public int type { get; set; }
        public List<string> bttns { get; set; }
    }

    public class UnitInformation {
        public int room { get; set; }
        public int uid { get; set; }
        public string ser { get; set; }
        public int typ { get; set; }
        /// <summary>
        /// Extensions here use UnitExtension_MultiCosData, not the UnitExtensionData type above.
        /// </summary>
        public List<UnitExtension_MultiCosData> uext { get; set; }
        public NetworkUnitData netw { get; set; }
    }

}
