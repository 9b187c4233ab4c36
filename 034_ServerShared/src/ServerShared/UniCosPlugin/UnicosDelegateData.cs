namespace ServerShared.UniCosPlugin
{
    /// <summary>
    /// A meeting delegate as sent to the central unit: filled by 020's MeetingTranslator, read by 007's DelegateData.
    /// </summary>
    public class UnicosDelegateData
    {
        /// <summary>
        /// Public setters and no checks: every property defaults to zero, false or null until set.
        /// </summary>
        public int Id { get; set; }

        public string Name { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string Title { get; set; }

        public string Biography { get; set; }

        public string Picture { get; set; }

        public int[] Groups { get; set; }

        /// <summary>
        /// These are plain ints, so Remaining can exceed Total and negative values pass unchanged.
        /// </summary>
        public int RemainingSpeechTime { get; set; }

        public int TotalSpeechTime { get; set; }

        public int WarningSpeechTime { get; set; }

        public bool IsSpeechTimeEnabled { get; set; }

        public bool IsSpeechTimeCountDown { get; set; }

        public int SystemUnitId { get; set; }

        public UnicosDelegateStatus Status { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string PinCode { get; set; }
    }
}
