/*
 * Turns a device capability property into a NodeCapabilityProperty for audio routing. Each source
 * input and output becomes one entry, in the same order. Inputs keep their gain and channel and
 * get an enum kind from their type text; outputs get only a kind. The lookups are exact,
 * case-sensitive matches. Unknown or null text throws ArgumentException, which stops the whole
 * conversion instead of yielding a partial list.
 */
using System;
using System.Linq;
using CoCon.RoomManagement.Data;

namespace CoCon.RoomManagement.Models
{
    public class AudioRoutingPropertyFactory : ICapabilityPropertyFactory
    {
        public NodeCapabilityProperty GenerateCapabilityProperty(CapabilityProperty property)
        {
            return new NodeCapabilityProperty
            {
                Inputs = property.Inputs.Select(input => CreateAudioInputProperty(input)).ToList(),
                Outputs = property.Outputs.Select(output => CreateAudioOutputProperty(output)).ToList()
            };
        }

        /// <summary>
        /// Channel and gain are copied unchanged; only the type text goes through the lookup.
        /// </summary>
        private CapabilityInput CreateAudioInputProperty(UnicosInput input)
        {
            return new AudioInputProperty
            {
                Gain = input.Gain,
                Channel = input.Channel,
                Type = GetAudioInputType(input.Type)
            };
        }

        private CapabilityOutput CreateAudioOutputProperty(UnicosOutput output)
        {
            return new AudioOutputProperty
            {
                Type = GetAudioOutputType(output.Type)
            };
        }

        /// <summary>
        /// Maps the input type text to its enum: for example "aux_bal" becomes BalancedAux, while
        /// "Microphone" with a capital letter falls to the default branch and throws.
        /// </summary>
        private AudioInputType GetAudioInputType(string inputName)
        {
            switch (inputName)
            {
                case "microphone":
                    return AudioInputType.Microphone;
                case "aux_bal":
                    return AudioInputType.BalancedAux;
                case "aux_unbal":
                    return AudioInputType.UnbalancedAux;
                case "dante":
                    return AudioInputType.Dante;
                case "sine":
                    return AudioInputType.Sine;
                default:
                    throw new ArgumentException("Unknown Audio Input Type: " + inputName, inputName);
            }
        }

        /// <summary>
        /// The same kind of lookup for outputs: "aux_bal" and "aux_unbal" share their text with
        /// inputs but map to the output enum, and "speaker" exists only here.
        /// </summary>
        private AudioOutputType GetAudioOutputType(string outputName)
        {
            switch (outputName)
            {
                case "speaker":
                    return AudioOutputType.Speaker;
                case "aux_bal":
                    return AudioOutputType.BalancedAux;
                case "aux_unbal":
                    return AudioOutputType.UnbalancedAux;
                case "dante":
                    return AudioOutputType.Dante;
                default:
                    throw new ArgumentException("Unknown Audio Output Type: " + outputName, outputName);
            }
        }
    }
}
