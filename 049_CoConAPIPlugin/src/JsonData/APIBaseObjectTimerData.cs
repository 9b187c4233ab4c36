using ServerShared;

namespace CoConAPIPlugin.JsonData
{
    /// <summary>
    /// A timer as API clients see it; the derived classes name whose timer it is.
    /// </summary>
    internal class APIBaseObjectTimerData
    {
        public APIBaseObjectTimerData()
        {
        }

        public APIBaseObjectTimerData(CoConTimer timer)
        {
            Timer = new APITimerData(timer);
        }

        public APITimerData Timer { get; set; }
    }

    internal class APIDelegateTimerData : APIBaseObjectTimerData
    {
        public int DelegateId { get; set; }
    }

    internal class APIGroupTimerData : APIBaseObjectTimerData
    {
        public int GroupId { get; set; }
    }
}
