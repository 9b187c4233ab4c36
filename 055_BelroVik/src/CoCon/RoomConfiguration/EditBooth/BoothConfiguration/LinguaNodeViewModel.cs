/*
 * Wraps one service Node for the unassigned grid: it keeps the node id, which raises change
 * notifications, and the types of its capabilities.
 */
using System.Collections.Generic;
using System.Linq;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using Caliburn.Micro;

namespace CoCon.RoomConfiguration.EditBooth.BoothConfiguration
{
    public class LinguaNodeViewModel : PropertyChangedBase
    {
        private int _nodeId;

        public LinguaNodeViewModel(Node node)
        {
            NodeId = node.Id;
            // ToList takes a snapshot of the capabilities now, while Select is deferred and reads
            // Type again each time Capabilities is enumerated.
            Capabilities = node.Capabilities.ToList().Select(x => x.Type);
        }

        public IEnumerable<Capability> Capabilities { get; private set; }

        public int NodeId
        {
            get { return _nodeId; }
            set
            {
                _nodeId = value;
                NotifyOfPropertyChange(() => NodeId);
            }
        }
    }
}
