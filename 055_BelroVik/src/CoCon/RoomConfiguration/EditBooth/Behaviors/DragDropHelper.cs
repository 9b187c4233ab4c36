/*
 * Reads back the two objects that the drag behaviors store in the payload, using the same keys;
 * because of the as cast, each method returns null when the key is missing or holds a different
 * type.
 */
using System.Windows;
using CoCon.RoomConfiguration.EditBooth.Behaviors.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.DragDrop;

namespace CoCon.RoomConfiguration.EditBooth.Behaviors
{
    public class DragDropHelper
    {
        public static DraggedData GetDraggingData(System.Windows.DragEventArgs e) =>
            DragDropPayloadManager.GetDataFromObject(e.Data, nameof(DraggedData)) as DraggedData;

        public static DropIndicationDetails GetDraggingDetail(System.Windows.DragEventArgs e) =>
            DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropIndicationDetails;
    }
}
