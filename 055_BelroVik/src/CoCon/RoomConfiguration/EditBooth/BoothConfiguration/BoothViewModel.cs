/*
 * Holds one booth's number and a notifying collection of desk view models, built from the given
 * desks in array order.
 */
using System.Collections.Generic;
using System.Linq;
using CoCon.Client.Framework.Services.RoomConfiguration.RoomConfiguration;
using Caliburn.Micro;

namespace CoCon.RoomConfiguration.EditBooth.BoothConfiguration
{
    public class BoothViewModel : PropertyChangedBase
    {
        public BoothViewModel(int boothNumber, Desk[] desks)
        {
            BoothNumber = boothNumber;
            // The property initializer runs before this constructor body, so the adds go into the
            // BindableCollection.
            desks.ToList().ForEach(o => InterpreterDesks.Add(new InterpreterDeskViewModel(o)));
        }

        public int BoothNumber { get; set; }

        public ICollection<InterpreterDeskViewModel> InterpreterDesks { get; set; } = new BindableCollection<InterpreterDeskViewModel>();
    }
}
