/*
 * Wraps an audio output for display and builds its label and category from its OutputType. When T
 * is not AudioOutput, or the type is not recognised, both Name and TypeName are empty strings.
 */
using CoCon.Client.Framework.Services.AudioRouting;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    public class AudioOutputViewModel<T> : AudioPutViewModel<T>
    {

        public override string Name
        {
            get { return GetName(); }
        }

        public override string TypeName
        {
            get
            {
                return GetTypeName();
            }
        }

        public override bool IsSelected { get; set; }

        /// <summary>
        /// Builds the label from the output number, e.g. Dante output 3 gives "Dante output channel
        /// 3". Speaker outputs use NodeId instead, so node 12 gives "Seat 12".
        /// </summary>
        private string GetName()
        {
            var name = string.Empty;
            if (AudioPut is AudioOutput)
            {
                // The cast goes through object because a generic T cannot be cast directly to a
                // concrete class.
                var audioPut = (AudioOutput)(object) AudioPut;
                switch (audioPut.OutputType)
                {
                    case AudioOutputType.AuxBalanced:
                        name = "Auxiliary balanced out " + audioPut.OutputNumber;
                        break;
                    case AudioOutputType.AuxUnbalanced:
                        name = "Auxiliary unbalanced out " + audioPut.OutputNumber;
                        break;
                    case AudioOutputType.Dante:
                        name = "Dante output channel " + audioPut.OutputNumber;
                        break;
                    case AudioOutputType.Speaker:
                        name = "Seat " + audioPut.NodeId;
                        break;
                    default:
                        break;
                }
            }
            return name;
        }

        private string GetTypeName()
        {
            if (AudioPut is AudioOutput)
            {
                var audioOutput = (AudioOutput)(object)AudioPut;

                return GetTypeName(audioOutput.OutputType);
            }
            return string.Empty;
        }

        /// <summary>
        /// Both auxiliary variants map to "Auxiliary"; any other value gives an empty string.
        /// </summary>
        public static string GetTypeName(AudioOutputType type)
        {
            switch (type)
            {
                case AudioOutputType.AuxBalanced:
                case AudioOutputType.AuxUnbalanced:
                    return "Auxiliary";
                case AudioOutputType.Dante:
                    return "Dante";
                case AudioOutputType.Speaker:
                    return "Seat";
            }
            return string.Empty;
        }
    }
}
