/*
 * Reads and edits the active room's custom buttons and free-text labels for API clients. Every
 * public method first checks the operator-customization licence flag and then runs its body
 * through the inherited ExecuteApiFunction. The readers pass it the method name and an
 * APIParamList, and the writers return Success or Failed from the lambda. The active room is
 * looked up again on each call through PluginHost.GetServerRoom and IRoomSet.GetRoom, so no room
 * state is kept between calls. Property and state edits go to the host as request objects, while
 * the count setters change the room's collections in place and then hand the whole room to
 * UpdateRoom.
 */
using System;
using System.Linq;
using System.Reflection;
using SolnoRia.Processor;
using SolnoRia.Processor.ClientsToProcessor;
using ServerShared.Room;
using CoConAPIPlugin.APIPluginHelper;
using CoConAPIPlugin.ApiInterfaces;
using CoConAPIPlugin.JsonHelper;
using CoConAPIPlugin.ApiImplementations.OperatorCustomization.Model;
using ServerShared.Extensions;


namespace CoConAPIPlugin.ApiImplementations.OperatorCustomization
{
    /// <summary>
    /// Implements IOperatorCustomizationApi on top of BaseApi; PluginHost is cast to IRoomSet for
    /// every room read and write.
    /// </summary>
    public class OperatorCusomizationApi : BaseApi, IOperatorCustomizationApi
    {
        #region private properties
        /// <summary>
        /// Gates every public method and is evaluated anew on each access rather than cached in a
        /// field.
        /// </summary>
        private bool CanOperatorCustomization
        {
            get
            {
                return License.GetInstance(LicenseMode.Demo).IsOperatorCustomizationLicensed;
            }
        }
        /// <summary>
        /// Calls PluginHost.GetServerRoom on every access; the setters read it twice, once to fetch
        /// the room and once for the request's RoomId.
        /// </summary>
        private int ActiveRoomId
        {
            get
            {
                return PluginHost.GetServerRoom();
            }
        }
        #endregion

        #region Constructor

        public OperatorCusomizationApi(SolnoRia.ClientRouter.IClientMangerPluginHost host, APIClientConnection clientConnection)
            : base(host, clientConnection)
        {

        }
        #endregion

        public string GetCustomButtons()
        {
            // When the licence flag is false, InvalidLicense is called here, outside
            // ExecuteApiFunction.
            if (!CanOperatorCustomization) InvalidLicense();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var activeRoom = ((IRoomSet)PluginHost).GetRoom(ActiveRoomId);
                // Each stored button maps to a CustomButtonModel under the key CustomButtons:
                // Index becomes Id and the boolean State becomes IsEnabled.
                return new APIParamList("CustomButtons",
                    activeRoom.CustomButtons.Select(b => new CustomButtonModel()
                    {
                        Id = b.Index,
                        Text = b.Text,
                        FontColorHex = b.FontColorHex,
                        BackgroundColorHex = b.BackgroundColorHex,
                        IsEnabled = b.State,
                    })
                );
            });
        }

        public string GetCustomLabels()
        {
            if (!CanOperatorCustomization) InvalidLicense();

            return ExecuteApiFunction(MethodBase.GetCurrentMethod().Name, () =>
            {
                var activeRoom = ((IRoomSet)PluginHost).GetRoom(ActiveRoomId);
                // Same mapping as for buttons, but a label carries only index, text and font
                // color.
                return new APIParamList("CustomLabels",
                    activeRoom.CustomLabels.Select(l => new CustomLabelModel()
                    {
                        Id = l.Index,
                        Text = l.Text,
                        FontColorHex = l.FontColorHex
                    })
                );
            });
        }

        public int SetCustomButton(int id, string text, string fontColorHex, string backgroundColorHex)
        {
            if (!CanOperatorCustomization) InvalidLicense();

            return ExecuteApiFunction(() =>
            {
                // Id and Text must be present in the incoming request; the check is on their
                // presence, not on their values.
                if (!IsIncommingRequestContainsParameter("Id") ||
                    !IsIncommingRequestContainsParameter("Text"))
                {
                    return Failed;
                }

                var activeRoom = ((IRoomSet)PluginHost).GetRoom(ActiveRoomId);
                if (activeRoom == null) return Failed;

                // SingleOrDefault returns null when no button has this index and throws if two do;
                // a missing button fails rather than being created.
                var actualButton = activeRoom.CustomButtons.SingleOrDefault(b => b.Index == id);
                if (actualButton == null) return Failed;

                // Optional colors fall back to the button's current ones, so a request carrying
                // only Id and Text changes just the text and keeps both stored colors.
                var request = new ChangeCustomButtonPropertyRequest()
                {
                    Index = id,
                    Text = text,
                    FontColorHex = IsIncommingRequestContainsParameter("FontColorHex") ? fontColorHex : actualButton.FontColorHex,
                    BackgroundColorHex = IsIncommingRequestContainsParameter("BackgroundColorHex") ? backgroundColorHex : actualButton.BackgroundColorHex,
                    RoomId = this.ActiveRoomId
                };

                ((IRoomSet)PluginHost).ChangeCustomButtonProperty(request);
                return Success;
            });
        }

        public int SetCustomButtonState(int id, string state)
        {
            if (!CanOperatorCustomization) InvalidLicense();

            return ExecuteApiFunction(() =>
            {
                // Both Id and State must be present before the state text is parsed.
                if (!IsIncommingRequestContainsParameter("Id") ||
                    !IsIncommingRequestContainsParameter("State"))
                {
                    return Failed;
                }

                // Any text that yields None, whether parsed or taken as the fallback, fails here;
                // only Enable and Disable go on.
                var actualState = state.CastEnumerationValue<CustomButtonState>(CustomButtonState.None);
                if (actualState == CustomButtonState.None)
                {
                    return Failed;
                }
                var activeRoom = ((IRoomSet)PluginHost).GetRoom(ActiveRoomId);
                if (activeRoom == null) return Failed;

                // The button is only checked for existence; none of its current values go into the
                // request.
                var changedButton = activeRoom.CustomButtons.SingleOrDefault(b => b.Index == id);
                if (changedButton == null) return Failed;

                // Enable maps to true and Disable to false.
                var request = new ChangeCustomButtonStateRequest()
                {
                    Index = id,
                    State = actualState == CustomButtonState.Enable,
                    RoomId = this.ActiveRoomId
                };

                ((IRoomSet)PluginHost).ChangeCustomButtonState(request);
                return Success;
            });
        }

        public int SetCustomLabel(int id, string text, string fontColorHex)
        {
            if (!CanOperatorCustomization) InvalidLicense();

            return ExecuteApiFunction(() =>
            {
                if (!IsIncommingRequestContainsParameter("Id") ||
                    !IsIncommingRequestContainsParameter("Text"))
                {
                    return Failed;
                }

                var activeRoom = ((IRoomSet)PluginHost).GetRoom(ActiveRoomId);
                if (activeRoom == null) return Failed;

                var actualLabel = activeRoom.CustomLabels.SingleOrDefault(l => l.Index == id);
                if (actualLabel == null) return Failed;

                // As with buttons, an absent FontColorHex keeps the label's current color.
                var request = new ChangeCustomLabelRequest()
                {
                    Index = id,
                    Text = text,
                    FontColorHex = IsIncommingRequestContainsParameter("FontColorHex") ?
                                    fontColorHex : actualLabel.FontColorHex,
                    RoomId = this.ActiveRoomId
                };

                ((IRoomSet)PluginHost).ChangeCustomLabelProperty(request);
                return Success;
            });
        }

        public int SetNumberOfCustomButtons(int number)
        {
            if (!CanOperatorCustomization) InvalidLicense();

            return ExecuteApiFunction(() =>
            {
                // Negative counts are rejected; zero is accepted.
                if (!IsIncommingRequestContainsParameter("Number") ||
                    number < 0)
                {
                    return  Failed;
                }

                var activeRoom = ((IRoomSet)PluginHost).GetRoom(ActiveRoomId);
                if (activeRoom == null) return Failed;

                // When the count does not exceed the target, only missing indexes 1 to number are
                // filled in. For example, indexes 1, 2 and 4 with number 5 add buttons 3 and 5.
                // Indexes 1 and 7 with number 3 add 2 and 3 and keep 7.
                if (activeRoom.CustomButtons.Count <= number)
                {
                    for(var i = 1; i <= number; i++)
                    {
                        if (activeRoom.CustomButtons.All(b => b.Index != i))
                        {
                            activeRoom.CustomButtons.Add(CreateDefaultCustomButton(activeRoom.Id, i));
                        }
                    }
                }
                else
                {
                    // Otherwise only buttons whose index is above number are removed and gaps are
                    // not filled; indexes 1, 3 and 5 with number 2 leave only button 1. ToList
                    // copies the matches first so Remove does not alter the sequence being
                    // enumerated.
                    foreach(var button in activeRoom.CustomButtons.Where(b => b.Index > number).ToList())
                    {
                        activeRoom.CustomButtons.Remove(button);
                    }
                }

                ((IRoomSet)PluginHost).UpdateRoom(activeRoom);
                return Success;
            });
        }

        public int SetNumberOfCustomLabels(int number)
        {
            if (!CanOperatorCustomization) InvalidLicense();

            return ExecuteApiFunction(() =>
            {
                if (!IsIncommingRequestContainsParameter("Number") || number < 0)
                {
                    return Failed;
                }

                var activeRoom = ((IRoomSet)PluginHost).GetRoom(ActiveRoomId);
                if (activeRoom == null) return Failed;

                // Same add-or-trim rule as SetNumberOfCustomButtons, applied to labels, including
                // the cases where higher indexes survive or gaps stay.
                if (activeRoom.CustomLabels.Count <= number)
                {
                    for (var i = 1; i <= number; i++)
                    {
                        if (activeRoom.CustomLabels.All(b => b.Index != i))
                        {
                            activeRoom.CustomLabels.Add(CreateDefaultCustomLabel(activeRoom.Id, i));
                        }
                    }
                }
                else
                {
                    foreach (var label in activeRoom.CustomLabels.Where(b => b.Index > number).ToList())
                    {
                        activeRoom.CustomLabels.Remove(label);
                    }
                }

                ((IRoomSet)PluginHost).UpdateRoom(activeRoom);
                return Success;
            });
        }

        #region Internal Function
        /// <summary>
        /// Default for a newly added button: black text on white, disabled, with text such as
        /// "Button label 3" for index 3.
        /// </summary>
        SolnoRia.DataAccess.CustomButton CreateDefaultCustomButton(int roomId, int index)
        {
            return new SolnoRia.DataAccess.CustomButton()
            {
                Text = string.Format("Button label {0}", index),
                FontColorHex = "#000000",
                BackgroundColorHex = "#FFFFFF",
                State = false,
                Index = index,
                RoomId = roomId
            };
        }

        /// <summary>
        /// Default label text has no space before the index, for example "Free text label3"; only
        /// the font color is set besides text, index and room.
        /// </summary>
        SolnoRia.DataAccess.CustomLabel CreateDefaultCustomLabel(int roomId, int index)
        {
            return new SolnoRia.DataAccess.CustomLabel()
            {
                Text = string.Format("Free text label{0}", index),
                FontColorHex = "#000000",
                Index = index,
                RoomId = roomId
            };
        }

        #endregion
    }
}
