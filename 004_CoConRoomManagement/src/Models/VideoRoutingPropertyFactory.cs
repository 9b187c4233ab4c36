/*
 * Converts raw capability properties into the video model form. Each input becomes a
 * VideoInputProperty and each output a VideoOutputProperty, keeping their order and count. Type
 * strings go through fixed lookups, while device types are copied unchanged.
 */
using System.Linq;
using CoCon.RoomManagement.Data;

namespace CoCon.RoomManagement.Models
{
    public class VideoRoutingPropertyFactory : ICapabilityPropertyFactory
    {
        /// <summary>
        /// Both Inputs and Outputs must be non-null, since Select on a null list throws
        /// ArgumentNullException; empty lists give empty results.
        /// </summary>
        public NodeCapabilityProperty GenerateCapabilityProperty(CapabilityProperty property)
        {
            return new NodeCapabilityProperty
            {
                Inputs = property.Inputs.Select(input => CreateVideoInputProperty(input)).ToList(),
                Outputs = property.Outputs.Select(output => CreateVideoOutputProperty(output)).ToList()
            };
        }

        private CapabilityInput CreateVideoInputProperty(UnicosInput input)
        {
            return new VideoInputProperty
            {
                Type = GetVideoInputType(input.Type),
                DeviceType = input.Device_Type
            };
        }

        private CapabilityOutput CreateVideoOutputProperty(UnicosOutput output)
        {
            return new VideoOutputProperty
            {
                Type = GetVideoOutputType(output.Type),
                DeviceType = output.Device_Type
            };
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "sdi" gives SDI, but "SDI", null or any other name
        /// gives Unknown.
        /// </summary>
        private VideoInputType GetVideoInputType(string inputName)
        {
            switch (inputName)
            {
                case "webcam":
                    return VideoInputType.Webcam;
                case "input_box":
                    return VideoInputType.InputBox;
                case "sdi":
                    return VideoInputType.SDI;
                default:
                    return VideoInputType.Unknown;
            }
        }

        /// <summary>
        /// The string "sdi" maps to SDI on the output side as well; an unmatched or null name gives
        /// Unknown.
        /// </summary>
        private VideoOutputType GetVideoOutputType(string outputName)
        {
            switch (outputName)
            {
                case "id":
                    return VideoOutputType.ID;
                case "mmu":
                    return VideoOutputType.MMU;
                case "output_box":
                    return VideoOutputType.OutputBox;
                case "sdi":
                    return VideoOutputType.SDI;
                default:
                    return VideoOutputType.Unknown;
            }
        }
    }
}
