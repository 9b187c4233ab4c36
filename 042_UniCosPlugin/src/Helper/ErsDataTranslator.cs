/*
 * Converts between the plugin's Ers and Unicos data and SolnoRia's seat and operation-mode types.
 * Seat lists go one way only, into SolnoRia seats with new ids and a priority taken from the
 * chairman flag. Discussion settings go both ways: string codes for mic mode, activation type and
 * next-in-line state are mapped to enums and flags, with case-sensitive matching and fixed
 * fallbacks. The reverse mapping copies the remaining fields from the caller's existing settings,
 * and the private reverse helpers produce exactly the strings the forward helpers accept.
 */
namespace UniCosPlugin.Helper
{
    using System.Collections.Generic;

    public class ErsDataTranslator
    {
        public static List<SolnoRia.DataAccess.Seat> SeatTranslate(List<UniCosPlugin.Data.Room.UnicosSeat> unicosSeats)
        {
            List<SolnoRia.DataAccess.Seat> cocosSeats = new List<SolnoRia.DataAccess.Seat>();
            // A null input list gives an empty result list rather than null.
            if (unicosSeats != null)
            {
                foreach (UniCosPlugin.Data.Room.UnicosSeat unicosSeat in unicosSeats)
                {
                    // A fresh Guid is set through the RoomNode view of the seat, so translating
                    // the same list twice yields different ids.
                    SolnoRia.DataAccess.Seat seat = new SolnoRia.DataAccess.Seat();
                    ((SolnoRia.DataAccess.RoomNode)seat).Id = System.Guid.NewGuid();
                    seat.Number = unicosSeat.Seat_id;
                    // Props must be non-null or this throws; chairman seats get speak priority 10,
                    // every other seat 1.
                    if (unicosSeat.Props.Chairman)
                    {
                        seat.SpeakPriority = 10;
                    }
                    else
                    {
                        seat.SpeakPriority = 1;
                    }

                    // A null unit id list leaves the seat without added units; each id becomes one
                    // Unit keyed by SystemUnitId.
                    if (unicosSeat.Unit_ids != null)
                    {
                        foreach (int unitId in unicosSeat.Unit_ids)
                        {
                            seat.Units.Add(new SolnoRia.DataAccess.Unit { SystemUnitId = unitId });
                        }
                    }

                    cocosSeats.Add(seat);
                }
            }

            return cocosSeats;
        }

        public static SolnoRia.OperationMode TranslateErsDiscussionSettings(UniCosPlugin.Ers.Data.ErsDiscussionSettings settings)
        {
            // Mode and activation type are parsed from strings, with unknown values falling back
            // to DirectSpeak and Toggle. MaximumAllowedRequest starts at 200, and
            // DelegateRequestAllowed and OverrideByPriority are fixed regardless of input.
            // settings and its Mic_mode_sett must be non-null.
            SolnoRia.OperationMode _operationMode = new SolnoRia.OperationMode
            {
                Mode = UnicosConverter.ConvertStringToMicMode(settings.Mic_mode_sett.Micm),
                ActivatedType = TranslateErsActivationType(settings.Mic_mode_sett.Actt),
                MaximumAllowedActive = settings.Mic_mode_sett.Maxm,
                MaximumAllowedRequest = 200,
                DelegateRequestAllowed = true,
                DelegateCancelRequestAllowed = settings.Cancel_req,
                OverrideOption = settings.Override,
                OverrideByPriority = false,
                DelegateSwitchOffMicAllowed = settings.Sw_off_mic,
                Nextpersonspeak = TranslateErsNextpersonspeak(settings.Led_state_next_in_line),
                EnableReply = settings.Mic_mode_sett.Reply
            };
            // ConvertStringToMicMode returns only these five modes, so every case is covered.
            // Example: Micm "request" gives OnlyRequest, which allows toggle activation only;
            // "direct_access" also lowers MaximumAllowedRequest from 200 to 0.
            switch (_operationMode.Mode)
            {
                case SolnoRia.MicMode.DirectSpeak:
                    _operationMode.MaximumAllowedRequest = 0;
                    _operationMode.CanToggleActivation = true;
                    _operationMode.CanPushActivation = true;
                    _operationMode.CanVoiceActivation = false;
                    break;
                case SolnoRia.MicMode.Request:
                    _operationMode.CanToggleActivation = true;
                    _operationMode.CanPushActivation = true;
                    _operationMode.CanVoiceActivation = true;
                    break;
                case SolnoRia.MicMode.Operator:
                    _operationMode.CanToggleActivation = false;
                    _operationMode.CanPushActivation = false;
                    _operationMode.CanVoiceActivation = false;
                    break;
                case SolnoRia.MicMode.OnlyRequest:
                    _operationMode.CanToggleActivation = true;
                    _operationMode.CanPushActivation = false;
                    _operationMode.CanVoiceActivation = false;
                    break;
                case SolnoRia.MicMode.Vox:
                    _operationMode.CanPushActivation = false;
                    _operationMode.CanToggleActivation = false;
                    _operationMode.CanVoiceActivation = true;
                    break;
            }



            return _operationMode;
        }

        /// <summary>
        /// Builds a fresh settings object: the microphone fields and three delegate flags come from
        /// mode, while low_headphone, Button_reply and the three LED colours are copied from
        /// ersDiscussionSettings, which must be non-null. The strings written here are the ones the
        /// Ers-to-mode translation maps back, so a round trip keeps mode, activation and
        /// next-in-line unchanged.
        /// </summary>
        public static UniCosPlugin.Ers.Data.ErsDiscussionSettings TranslateOperationMode(SolnoRia.OperationMode mode, UniCosPlugin.Ers.Data.ErsDiscussionSettings ersDiscussionSettings)
        {
            UniCosPlugin.Ers.Data.ErsDiscussionSettings ersSettings = new UniCosPlugin.Ers.Data.ErsDiscussionSettings()
            {
                Mic_mode_sett = new UniCosPlugin.Ers.Data.ErsMicrophoneModeSettings()
                {
                    Micm = ErsDataTranslator.TranslateMicMode(mode.Mode),
                    Actt = ErsDataTranslator.TranslateActivatedType(mode.ActivatedType),
                    Maxm = (int)mode.MaximumAllowedActive,
                    Reply = mode.EnableReply
                },
                low_headphone = ersDiscussionSettings.low_headphone,
                Cancel_req = mode.DelegateCancelRequestAllowed,
                Override = mode.OverrideOption,
                Sw_off_mic = mode.DelegateSwitchOffMicAllowed,
                Button_reply = ersDiscussionSettings.Button_reply,
                Led_color_on = ersDiscussionSettings.Led_color_on,
                Led_color_reply = ersDiscussionSettings.Led_color_reply,
                Led_color_request = ersDiscussionSettings.Led_color_request,
                Led_state_next_in_line = ErsDataTranslator.TranslateNextpersonspeak(mode.Nextpersonspeak)
            };
            return ersSettings;
        }

        /// <summary>
        /// Matching is case-sensitive, unlike UnicosConverter.ConvertToActivatedType, so "Push"
        /// gives Toggle here; null and unknown strings also give Toggle.
        /// </summary>
        public static SolnoRia.ActivatedType TranslateErsActivationType(string type)
        {
            switch (type)
            {
                case "toggle":
                    return SolnoRia.ActivatedType.Toggle;
                case "push":
                    return SolnoRia.ActivatedType.Push;
                case "vox":
                    return SolnoRia.ActivatedType.Voice;
            }

            return SolnoRia.ActivatedType.Toggle;
        }

        /// <summary>
        /// Only "medium" yields true; "on", null and any other string yield false.
        /// </summary>
        public static bool TranslateErsNextpersonspeak(string type)
        {
            switch (type)
            {
                case "on":
                    return false;
                case "medium":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Inverse of TranslateErsNextpersonspeak: true gives "medium", false gives "on".
        /// </summary>
        private static string TranslateNextpersonspeak(bool type)
        {
            string high = "on";
            string medium = "medium";
             
            if (type)
            {
                return medium;
            }
            return high;
        }

        /// <summary>
        /// Inverse of TranslateErsActivationType; a value outside the three cases falls back to
        /// "toggle".
        /// </summary>
        private static string TranslateActivatedType(SolnoRia.ActivatedType type)
        {
            switch (type)
            {
                case SolnoRia.ActivatedType.Toggle:
                    return "toggle";
                case SolnoRia.ActivatedType.Push:
                    return "push";
                case SolnoRia.ActivatedType.Voice:
                    return "vox";
            }

            return "toggle";
        }

        /// <summary>
        /// Vox gives "vox", as UnicosConverter.ConvertModeToString does; any other mode falls
        /// through to "direct_access".
        /// </summary>
        private static string TranslateMicMode(SolnoRia.MicMode micMode)
        {
            // Each string is the one ConvertStringToMicMode maps back to this same mode; for
            // example, Request gives "group", which returns as Request.
            switch (micMode)
            {
                case SolnoRia.MicMode.DirectSpeak:
                    return "direct_access";
                case SolnoRia.MicMode.OnlyRequest:
                    return "request";
                case SolnoRia.MicMode.Request:
                    return "group";
                case SolnoRia.MicMode.Operator:
                    return "other";
                case SolnoRia.MicMode.Vox:
                    return "vox";
            }

            return "direct_access";
        }
    }
}
