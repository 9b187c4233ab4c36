/*
 * One result detail row; the constructor sets opt to "0" and abs to 3 and leaves pct at 0.
 */
namespace prideren.src.Data
{
    public class VotingResultDetailData
    {
        public string opt { get; set; }
        public int abs { get; set; }
        public double pct { get; set; }

        public VotingResultDetailData()
        {
            this.opt = "0";
            this.abs = 3;
        }
    }
}
