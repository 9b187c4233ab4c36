/*
 * Turns events raised by the seat-control and interpretation modules into application events sent
 * through the publisher. The constructor attaches one handler to each module event. Each handler
 * copies the payload into a new event object, stamps it with the seat-control module's RoomId and
 * publishes it at once. No state is kept apart from the injected collaborators, and nothing here
 * detaches the handlers, so the modules keep this listener reachable for as long as they hold
 * them.
 */
using System.Linq;
using CoCon.Framework.Events.Application;
using CoCon.Interpretation;
using CoCon.RoomManagement.Events;
using CoCon.RoomManagement.Models;

namespace CoCon.RoomManagement
{
    /// <summary>
    /// Eventdriven updates of seatattributes sent from units..
    /// </summary>
    public class RoomConfigurationEventListener
    {
        /// <summary>
        /// Read at event time by the seat-property handler, so replacing it after construction
        /// changes how later role values are turned into priorities.
        /// </summary>
        public RoomConfigurationTranslator Translator { get; set; }

        protected InterpretationErsModule InterpretationModule { get; private set; }
        protected IApplicationEventPublisher Publisher { get; }
        protected SeatControlErsModule SeatControlModule { get; private set; }

        /// <summary>
        /// Both modules must be non-null because their events are subscribed here. The publisher
        /// and translator are only used later, when an event fires.
        /// </summary>
        public RoomConfigurationEventListener(SeatControlErsModule seatControlModule, InterpretationErsModule interpretationModule, RoomConfigurationTranslator translator, IApplicationEventPublisher publisher)
        {
            SeatControlModule = seatControlModule;
            InterpretationModule = interpretationModule;
            Translator = translator;
            Publisher = publisher;

            // Subscribing in the constructor means only events raised after construction are
            // forwarded; nothing earlier is replayed.
            SeatControlModule.SeatPropertiesChanged += SeatControlModuleOnSeatPropertiesChanged;
            SeatControlModule.SeatDeleted += SeatControlModuleOnSeatDeleted;

            InterpretationModule.BoothAdded += InterpretationModuleOnBoothAdded;
            InterpretationModule.BoothDeleted += InterpretationModuleOnBoothDeleted;
            InterpretationModule.BoothUpdated += InterpretationModuleOnBoothUpdated;
            InterpretationModule.DeskAdded += InterpretationModuleOnDeskAdded;
            InterpretationModule.DeskDeleted += InterpretationModuleOnDeskDeleted;
        }

        private void InterpretationModuleOnBoothAdded(object sender, Interpretation.Data.UnicosBooth e)
        {
            // RoomId comes from the seat-control module even for interpretation events, read at
            // publish time. Each desk's Seat_id becomes Node and Desk_id becomes Number. ToList
            // copies the desks now, so the event does not hold a lazy query over e.Desks.
            Publisher.Publish(new BoothAdded
            {
                RoomId = SeatControlModule.RoomId,
                Booth = e.Booth_id,
                Desks = e.Desks.Select(d => new Desk
                {
                    Node = d.Seat_id,
                    Number = d.Desk_id
                }).ToList()
            });
        }

        /// <summary>
        /// Only the booth id is carried; subscribers must already know the booth's desks.
        /// </summary>
        private void InterpretationModuleOnBoothDeleted(object sender, int b)
        {
            Publisher.Publish(new BoothDeleted
            {
                RoomId = SeatControlModule.RoomId,
                Booth = b
            });
        }

        private void InterpretationModuleOnBoothUpdated(object sender, Interpretation.Data.UnicosBooth unicosBooth)
        {
            // Sends the booth's whole desk list as it is now, using the same field mapping as the
            // added handler.
            Publisher.Publish(new BoothUpdated
            {
                RoomId = SeatControlModule.RoomId,
                Booth = unicosBooth.Booth_id,
                Desks = unicosBooth.Desks.Select(d => new Desk
                {
                    Node = d.Seat_id,
                    Number = d.Desk_id
                }).ToList()
            });
        }

        private void InterpretationModuleOnDeskAdded(object sender, Interpretation.Data.DeskAddedInfo deskAddedInfo)
        {
            // Same Desk_id to Number and Seat_id to Node mapping as the booth handlers, for a
            // single desk.
            Publisher.Publish(new DeskAdded
            {
                RoomId = SeatControlModule.RoomId,
                Booth = deskAddedInfo.Booth_id,
                Desk = new Desk
                {
                    Number = deskAddedInfo.Desk.Desk_id,
                    Node = deskAddedInfo.Desk.Seat_id
                }
            });
        }

        private void InterpretationModuleOnDeskDeleted(object sender, Interpretation.Data.DeskDeletedInfo deskDeletedInfo)
        {
            // Unlike DeskAdded, Desk here is just the desk number, not a Desk object.
            Publisher.Publish(new DeskDeleted
            {
                RoomId = SeatControlModule.RoomId,
                Booth = deskDeletedInfo.Booth_id,
                Desk = deskDeletedInfo.Desk_id
            });
        }

        private void SeatControlModuleOnSeatDeleted(object sender, int id)
        {
            // A deleted seat is published as a removed node, with the seat id used as NodeId.
            Publisher.Publish(new NodeRemoved
            {
                RoomId = SeatControlModule.RoomId,
                NodeId = id
            });
        }

        private void SeatControlModuleOnSeatPropertiesChanged(object sender, Data.UnicosSeatPropertyInfo unicosSeatPropertyInfo)
        {
            // Only the priority derived from the role in Props is forwarded; other property
            // changes in the payload are dropped.
            Publisher.Publish(new SeatPriorityChanged
            {
                RoomId = SeatControlModule.RoomId,
                SeatId = unicosSeatPropertyInfo.Seat_Id,
                Priority = Translator.CreateSeatPriority(unicosSeatPropertyInfo.Props)
            });
        }
    }
}
