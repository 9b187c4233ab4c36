/*
 * A group record with an id, color, name, picture and the ids of its member delegates. It also
 * holds the remaining, total and warning speech times as integers, plus flags that enable speech
 * timing and counting down.
 */
namespace  ServerShared.UniCosPlugin
{
    public class UnicosGroupData
    {
        public int Id { get; set; }

        public string Color { get; set; }

        public string Name { get; set; }

        public int[] Delegates { get; set; }

        public string Picture { get; set; }

        public int RemainingSpeechTime { get; set; }

        public int TotalSpeechTime { get; set; }

        public int WarningSpeechTime { get; set; }

        public bool IsSpeechTimeEnabled { get; set; }

        public bool IsSpeechTimeCountDown { get; set; }
    }
}
