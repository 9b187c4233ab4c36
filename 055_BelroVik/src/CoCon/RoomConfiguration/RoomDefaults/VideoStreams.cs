/*
 * Six video stream choices whose Description attributes carry one-based numbers, so FirstStream is
 * labelled "1" while its underlying enum value is 0.
 */
using System.ComponentModel;

namespace CoCon.RoomConfiguration.RoomDefaults
{
    public enum VideoStreams
    {
        [Description("1")]
        FirstStream,
        [Description("2")]
        SecondStream,
        [Description("3")]
        ThirdStream,
        [Description("4")]
        FourthStream,
        [Description("5")]
        FifthStream,
        [Description("6")]
        SixthStream
    }
}
