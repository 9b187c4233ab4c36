/*
 * Holds a synoptic's Id and Name, copied once from a RoomSynoptic in the constructor. Later
 * renames change only this copy and raise a property change, while Id is a plain property without
 * notification.
 */
using CoCon.Client.Framework.Caliburn.Shell;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic;

namespace CoCon.RoomConfiguration.RoomSynoptic
{
    public class SynopticInfo : PropertyChangedWithDirtySupportBase
    {
        private string _name;

        public SynopticInfo(global::CoCon.Client.Framework.Services.RoomConfiguration.RoomSynoptic.RoomSynoptic synoptic)
        {
            Id = synoptic.Id;
            _name = synoptic.Name;
        }

        #region Properties

        public int Id { get; set; }

        public string Name
        {
            get { return _name; }
            set { _name = value; NotifyOfPropertyChange(() => Name); }
        }

        #endregion
    }
}
