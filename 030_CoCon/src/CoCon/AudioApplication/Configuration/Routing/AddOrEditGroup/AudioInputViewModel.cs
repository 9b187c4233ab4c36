/*
 * Turns the wrapped AudioPut into display text when it is an AudioInput. Name combines the input
 * kind with its number, or with the node id for microphones, and TypeName gives only the kind.
 * Both are computed again on every read, so they follow the current AudioPut. A value that is not
 * an AudioInput, or an input type that no case matches, yields an empty string.
 */
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    public class AudioInputViewModel<T> : AudioPutViewModel<T>
    {
        #region Properties

        public override string Name
        {
            get
            {
                return GetName();
            }
        }

        public override string TypeName
        {
            get
            {
                return GetTypeName();
            }
        }

        public override bool IsSelected { get; set; }

        #endregion Properties

        #region Methods

        private string GetName()
        {
            string name = string.Empty;
            // A null AudioPut or one that is not an AudioInput fails the pattern match and leaves
            // the name empty. For example, a Dante input with InputNumber 3 gives "Dante input
            // channel 3".
            if (AudioPut is AudioInput audioInput)
            {
                switch (audioInput.InputType)
                {
                    case AudioInputType.AuxBalanced:
                        name = $"Auxiliary balanced in {audioInput.InputNumber}";
                        break;

                    case AudioInputType.AuxUnbalanced:
                        name = $"Auxiliary unbalanced in {audioInput.InputNumber}";
                        break;

                    case AudioInputType.Dante:
                        name = $"Dante input channel {audioInput.InputNumber}";
                        break;

                    case AudioInputType.Microphone:
                        // Microphone inputs are named by NodeId instead of InputNumber, so NodeId
                        // 12 gives "Seat 12".
                        name = $"Seat {audioInput.NodeId}";
                        break;

                    case AudioInputType.Sine:
                        name = $"Sine {audioInput.InputNumber}";
                        break;
                }
            }

            return name;
        }

        private string GetTypeName()
        {
            var audioInput = AudioPut as AudioInput;
            if(audioInput != null)
            {
                return GetTypeName(audioInput.InputType);
            }
            return string.Empty;
        }

        /// <summary>
        /// Static, so it needs no instance. Both auxiliary variants fall through to "Auxiliary",
        /// which gives balanced and unbalanced inputs the same TypeName.
        /// </summary>
        public static string GetTypeName(AudioInputType type)
        {
            switch (type)
            {
                case AudioInputType.AuxUnbalanced:
                case AudioInputType.AuxBalanced:
                    return "Auxiliary";

                case AudioInputType.Dante:
                    return "Dante";

                case(AudioInputType.Microphone):
                    return "Seat";

                case (AudioInputType.Sine):
                    return "Sine";
            }
            return string.Empty;
        }

        #endregion Methods
    }
}
