/*
 * Carries the node ids of one drag and renders them as a single line: ids 3 and 8 give "<label> 3,
 * <label> 8, ", with a trailing separator, and Display exposes that text for binding.
 */
using System.Collections.Generic;
using System.Text;
using CoCon.Client.Framework.Resources.Localization;

namespace CoCon.RoomConfiguration.EditBooth.Behaviors.Data
{
    public class DraggedData
    {
        public IList<int> Nodes { get; set; }

        public string Display => ToString();

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            foreach (var node in Nodes)
            {
                result.Append($"{Strings.RoomConfig_EditBooths_DraggingDetail_DragNode} {node}, ");
            }
            return result.ToString();
        }
    }
}
