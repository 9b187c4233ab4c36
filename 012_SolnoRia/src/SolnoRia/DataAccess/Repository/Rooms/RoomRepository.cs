/*
 * Loads a room together with its custom buttons and labels, and merges an edited room into the
 * stored one. Update matches buttons and labels by their Index value, not by any database key.
 * Items missing from the incoming room are deleted, unmatched incoming items are added, and
 * matched items get their display values copied. This method calls no save.
 */
using System.Linq;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.DataAccess.Repository.Rooms
{
    public class RoomRepository : RepositoryBase<Room>, IRoomRepository
    {
        public RoomRepository(IDatabaseUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Include loads the button and label collections in the same query. The result is null
        /// when no room has this id.
        /// </summary>
        public Room Get(int id)
        {
            return  Context.RoomSet.Include("CustomButtons").Include("CustomLabels").SingleOrDefault(r => r.Id == id);
        }

        public void Update(Room room)
        {
            var oldRoom = Get(room.Id);
            if (oldRoom == null)
            {
                throw new System.ApplicationException(string.Format("Room {0} not found", room.Id));
            }

            //delete old items
            foreach (var button in oldRoom.CustomButtons.Where(b => room.CustomButtons.All(cb => cb.Index != b.Index)).ToList())
            {
                oldRoom.CustomButtons.Remove(button);
                Context.CustomButtonSet.DeleteObject(button);
            }
            foreach (var label in oldRoom.CustomLabels.Where(l => room.CustomLabels.All(cl => cl.Index != l.Index)).ToList())
            {
                oldRoom.CustomLabels.Remove(label);
                Context.CustomLabelSet.DeleteObject(label);
            }

            //add new items and update existing buttons and labels
            foreach (var customButton in room.CustomButtons)
            {
                // If two stored buttons share an Index, SingleOrDefault throws. For example,
                // stored indexes {0, 1} and incoming {1, 2} delete button 0, update button 1 and
                // add button 2.
                var oldButton = oldRoom.CustomButtons.SingleOrDefault(o => o.Index == customButton.Index);
                if (oldButton == null)
                {
                    var newButton = new CustomButton
                        {
                            Index = customButton.Index,
                            Text = customButton.Text,
                            FontColorHex = customButton.FontColorHex,
                            BackgroundColorHex = customButton.BackgroundColorHex,
                            State = customButton.State,
                            RoomId = customButton.RoomId
                        };
                    // A new button is added both to its set and to the room's collection, so the
                    // context tracks it and the loaded room shows it.
                    Context.CustomButtonSet.AddObject(newButton);
                    oldRoom.CustomButtons.Add(newButton);
                }
                else
                {
                    oldButton.Text = customButton.Text;
                    oldButton.FontColorHex = customButton.FontColorHex;
                    oldButton.BackgroundColorHex = customButton.BackgroundColorHex;
                    oldButton.State = customButton.State;
                    oldButton.Index = customButton.Index;
                }
            }

            foreach (var customLabel in room.CustomLabels)
            {
                // Labels are merged the same way as buttons, also keyed by Index.
                var oldLabel = oldRoom.CustomLabels.SingleOrDefault(o => o.Index == customLabel.Index);
                if (oldLabel == null)
                {
                    var newLabel = new CustomLabel
                        {
                            Index = customLabel.Index,
                            Text = customLabel.Text,
                            FontColorHex = customLabel.FontColorHex,
                            RoomId = customLabel.RoomId
                        };
                    Context.CustomLabelSet.AddObject(newLabel);
                    oldRoom.CustomLabels.Add(newLabel);
                }
                else
                {
                    oldLabel.Text = customLabel.Text;
                    oldLabel.FontColorHex = customLabel.FontColorHex;
                    oldLabel.Index = customLabel.Index;
                }
            }
        }
    }
}
