/*
 * Declares the shared vocabulary of the prideren namespace: connection states, the ITCCP callback
 * contract through which a PRIDEREN instance reports state, errors and traces and hands each
 * received request kind to the host, a one-method TCP connection notice, and enums for interpreter
 * settings, selector IDs and message body formats. Nothing here holds state or behavior; the enum
 * values are what callers store and compare.
 */
using System;

namespace prideren
{
    /// <summary>
    /// Values run from 0 to 3 in declaration order, so a default-initialized field reads
    /// DISCONNECTED.
    /// </summary>
    public enum PRIDEREN_STATE
    {
        DISCONNECTED,
        TRYING2CONNECT,
        CONNECTED,
        ALIVE
    }

    /// <summary>
    /// Reply-style handlers return results through out parameters, which C# requires every
    /// implementation to assign before returning; OnCall, OnSet, OnEvent and OnMessage give back
    /// only their bool.
    /// </summary>
    public interface ITCCP
    {
        bool OnState(PRIDEREN priderenIn, PRIDEREN_STATE state, string cuVersion);

        void OnError(PRIDEREN prideren, string error);

        /// <summary>
        /// Overload of the string OnError for passing a caught exception instead of a message.
        /// </summary>
        void OnError(PRIDEREN prideren, Exception exc);

        void OnTrace(PRIDEREN prideren, string trace);

        bool OnIdentify(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo);

        bool OnHelp(PRIDEREN prideren, PRIDERENPacketHeader header, out string help, out string state, out string stateInfo);

        bool OnConnect(PRIDEREN prideren, PRIDERENPacketHeader header, PRIDERENIdentification idy, out string state, out string stateInfo);

        bool OnCall(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList);

        bool OnFunction(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo);

        bool OnProcess(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramListIn, out PRIDERENParamList paramListOut, out string state, out string stateInfo);

        bool OnSet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyList);

        bool OnGet(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList propertyListIn, out PRIDERENParamList propertyListOut, out string state, out string stateInfo);

        bool OnEvent(PRIDEREN prideren, PRIDERENPacketHeader header, string name, PRIDERENParamList paramList);

        bool OnMessage(PRIDEREN prideren, PRIDERENPacketHeader header, string text);
    }

    public interface ITCCP_TCP
    {
        void IsConnected(bool b_connected);
    }

    namespace src.Data.InterpreterData
    {
        public enum UpdateStatus
        {
            Idle,
            Started,
            Busy,
            Completed
        }

        public enum ButtonEventType
        {
            up,
            down
        }

        public enum LEDColorTypes
        {
            red,
            green,
            blue,
            yellow,
            cyan,
            magenta,
            white
        }

        public enum LEDBlinkingPace
        {
            on,
            off,
            fast,
            medium,
            slow
        }

        public enum FilterType
        {
            low,
            peak,
            high
        }

        public enum OperatingMode
        {
            Default,
            OpenAccess,
            FromConfig,
            AutoInit,
            ManuInit,
            Update,
            Golden,
            Transition
        }

        /// <summary>
        /// OpenAccess = 1 and FromConfig = 2 equal the implicit values of the same names in
        /// OperatingMode (Default 0, OpenAccess 1, FromConfig 2), so a cast between the two enums
        /// keeps the name.
        /// </summary>
        public enum DefaultOperatingMode
        {
            OpenAccess = 1,
            FromConfig = 2
        }

        public enum AddressMode
        {
            Static = 0,
            DHCP = 1,
        }
    }

    namespace src.Data.UniCosData
    {
        //****  HP and Monitor Selectors for STATE and CHANNEL CHANGE

        public enum UnicosChannelSelectorID
        {
            /// <summary>
            /// Explicit values fix the numbering: hp_left 0, hp_right 1, mon 2.
            /// </summary>
            hp_left = 0,
            hp_right = 1,
            mon = 2,
        }
    }


    namespace src.Data.UniCosData.Video
    {
        //****  Video Selectors for STATE and CHANNEL CHANGE

        public enum UnicosVideoSelectorID
        {
            /// <summary>
            /// local is 0, so an unassigned selector field defaults to local.
            /// </summary>
            local = 0,
            external = 1,
        }
    }

    public enum BODY_TYPE
    {
        UNSPECIFIED,
        XML,
        JSON,
        XML_ALIKE, // XML like syntax like explorer inner text
        // the names the central-unit plug-in uses for the JSON bodies of its two channels
        CoCon = JSON,
        BODY_TEXT = JSON
    }
}
