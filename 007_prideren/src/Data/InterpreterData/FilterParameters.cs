/*
 * Holds a filter's settings as plain integer properties plus a FilterType value.
 */
namespace prideren.src.Data.InterpreterData
{
    public class FilterParameters
    {
        public int cenfreq { get; set; }
        public int q { get; set; }
        public int gain { get; set; }
        public FilterType type { get; set; }
    }
}
