namespace UniCosPlugin.Helper
{
    #region Using Directives

    using SolnoRia;

    #endregion

    /// <summary>
    ///     This static class contains functions to convert different strings or values received by the
    ///     <see cref="UniCosCommunicationProtocol" /> to values which can be used by other interfaces.
    /// </summary>
    public static class UnicosConverter
    {
        #region Public Methods

        /// <summary>
        /// Converts the button state up or down to the <see cref="ButtonEvent"/>. By default down is returned.
        /// </summary>
        /// <param name="buttonStr">
        /// The button state up or down.
        /// </param>
        /// <returns>
        /// The <see cref="ButtonEvent"/> e.g. up or down.
        /// </returns>
        public static ButtonEvent ConvertStringToButtonEvent(string buttonStr)
        {
            // Comparison is exact and case-sensitive. Anything other than "up", including null,
            // yields Down.
            if (buttonStr == "up")
            {
                return ButtonEvent.Up;
            }

            if (buttonStr == "down")
            {
                return ButtonEvent.Down;
            }

            return ButtonEvent.Down;
        }

        /// <summary>
        /// Converts the button name mic, prior, next, vox and mute to the button source.
        /// By default unknown is returned.
        /// </summary>
        /// <param name="buttonSourceStr">
        /// The button name, e.g. mic, prior, next, vox, mute.
        /// </param>
        /// <returns>
        /// The <see cref="ButtonSource"/>.
        /// </returns>
        public static ButtonSource ConvertStringToButtonSource(string buttonSourceStr)
        {
            // Comparison is case-sensitive. Unknown or null names yield Unknown.
            if (buttonSourceStr == "mic")
            {
                return ButtonSource.Mic;
            }

            if (buttonSourceStr == "prior")
            {
                return ButtonSource.Prior;
            }

            if (buttonSourceStr == "next")
            {
                return ButtonSource.Next;
            }

            if (buttonSourceStr == "vox")
            {
                return ButtonSource.Vox;
            }

            if (buttonSourceStr == "mute")
            {
                return ButtonSource.Mute;
            }

            return ButtonSource.Unknown;
        }

        /// <summary>
        /// Converts the mic mode to a string representation.
        /// </summary>
        /// <param name="micMode">
        /// The mic mode.
        /// </param>
        /// <returns>
        /// Returns the mode as string.
        /// </returns>
        public static string ConvertModeToString(MicMode micMode)
        {
            // "request" stands for OnlyRequest, matching ConvertStringToMicMode, so all five modes
            // convert to a string and back unchanged.
            switch (micMode)
            {
                case MicMode.DirectSpeak:
                    return "direct_access";
                case MicMode.OnlyRequest:
                    return "request";
                case MicMode.Operator:
                    return "other";
                case MicMode.Request:
                    return "group";
                case MicMode.Vox:
                    return "vox";
                default:
                    return "other";
            }
        }

        /// <summary>
        /// Converts the microphone mode.
        /// </summary>
        /// <param name="modeStr">
        /// The mode from the unicos gui.
        /// </param>
        /// <returns>
        /// The <see cref="MicMode"/>.
        /// </returns>
        public static MicMode ConvertStringToMicMode(string modeStr)
        {
            // Comparison is case-sensitive. Unknown or null strings fall back to DirectSpeak.
            if (modeStr == "direct_access")
            {
                return MicMode.DirectSpeak;
            }

            if (modeStr == "request")
            {
                return MicMode.OnlyRequest;
            }

            if (modeStr == "vox")
            {
                return MicMode.Vox;
            }

            if (modeStr == "group")
            {
                return MicMode.Request;
            }

            if (modeStr == "other")
            {
                return MicMode.Operator;
            }

            return MicMode.DirectSpeak;
        }

        /// <summary>
        /// Converts the activation type to the corresponding value.
        /// </summary>
        /// <param name="activationType">
        /// Type of the activation.
        /// </param>
        /// <returns>
        /// The activation type that have been converted.
        /// </returns>
        public static ActivatedType ConvertToActivatedType(string activationType)
        {
            // The input is lower-cased first, so matching ignores case. A null argument throws a
            // NullReferenceException.
            switch (activationType.ToLower())
            {
                case "toggle":
                    return ActivatedType.Toggle;
                case "push":
                    return ActivatedType.Push;
                case "vox":
                    return ActivatedType.Voice;
                default:
                    return ActivatedType.Toggle;
            }
        }

        #endregion
    }
}
