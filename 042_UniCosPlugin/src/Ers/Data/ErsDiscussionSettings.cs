/*
 * Data shapes that JavaScriptSerializer fills by property name from a disc_settings message.
 * Alongside them sit string constant sets and an enum. None of these types holds any logic.
 */
using SolnoRia;

namespace UniCosPlugin.Ers.Data
{
    public class ErsDiscussionSettings
    {
        /// <summary>
        /// Nested object that stays null when the message carries no such key, so check it before
        /// reading its members.
        /// </summary>
        public ErsMicrophoneModeSettings Mic_mode_sett { get; set; }
        public bool low_headphone { get; set; }
        public bool Cancel_req { get; set; }
        public bool Sw_off_mic { get; set; }
        public bool Override { get; set; }
        public string Button_reply { get; set; }
        public string Led_color_on { get; set; }
        public string Led_color_request { get; set; }
        public string Led_color_reply { get; set; }
        public string Led_state_next_in_line { get; set; }
    }

    public class ErsMicrophoneModeSettings
    {
        public string Micm { get; set; }
        public int Maxm { get; set; }
        public string Actt { get; set; }
        public bool Reply { get; set; }
    }

    /// <summary>
    /// String constants only; nothing in these types checks that Actt or Micm holds one of them,
    /// and a == comparison against them is exact and case-sensitive.
    /// </summary>
    public static class ErsMicrophoneActivationType
    {
        public const string Toggle = "toggle";
        public const string Push = "push";
        public const string Vox = "vox";
    }

    public static class ErsMicrophoneMode
    {
        public const string DirectAccess = "direct_access";
        public const string Request = "request";
        public const string Group = "group";
        public const string Other = "other";
    }
}

namespace UniCosPlugin
{
    /// <summary>
    /// Members take default numbering from NOREQ = 0 to OVERRIDE = 9, so inserting or reordering
    /// members changes their integer values.
    /// </summary>
    public enum CpuMicrophoneMode
    {
        NOREQ,
        WITHREQ,
        WITHREQ_NOCLEAR,
        DIRACC,
        FIFO,
        GRAC1,
        GRAC2,
        GRAC3,
        GRAC4,
        OVERRIDE
    }
}
