/*
 * Pairs a MicrophoneMode value with a display name for binding, raising change notifications for
 * both. The constructor derives the name once, so later assignments to MicrophoneMode leave Name
 * unchanged.
 */
namespace CoCon.RoomConfiguration.RoomDefaults
{
    using CoCon.Client.Framework.Services.Discussion;
    using Caliburn.Micro;

    public class MicrophoneModeModel : PropertyChangedBase
    {


        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyOfPropertyChange(()=>Name);
            }
        }
        private MicrophoneMode microphoneMode;

        public MicrophoneMode MicrophoneMode
        {
            get { return microphoneMode; }
            set
            {
                microphoneMode = value;
                NotifyOfPropertyChange(() => this.MicrophoneMode);
            }
        }


        public MicrophoneModeModel(MicrophoneMode microphoneMode)
        {
            this.MicrophoneMode = microphoneMode;
            this.Name=GetModeName(microphoneMode);

        }

        /// <summary>
        /// Maps four known modes to fixed English labels; for example, Other becomes "Operator".
        /// Any other value yields an empty string instead of an exception.
        /// </summary>
        private string GetModeName(MicrophoneMode microphoneMode)
        {
            switch (microphoneMode)
            {
                
                case MicrophoneMode.Direct_Access:
                    return "Direct Speak";
                case MicrophoneMode.Request:
                    return "Request";
                case MicrophoneMode.Other:
                    return "Operator";
                case MicrophoneMode.Group:
                    return "Group Discussion";

                default:
                    return string.Empty;
            }
        }
    }
}
