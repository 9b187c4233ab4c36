/*
 * Maps a voting option for output. Name is filled from the source's Description, and Color from
 * the source's Name.
 */
using CoConAPIPlugin.JsonData;

namespace CoConAPIPlugin.JsonData
{
    public class APIVotingOptionData
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }

        public APIVotingOptionData(SolnoRia.DataAccess.VotingOption option)
        {
            this.Id = option.Id;
            this.Name = option.Description;
            this.Color = option.Name;
        }
    }
}
