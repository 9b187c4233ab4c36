/*
 * A Dapper entity mapped onto the RoomSet table and keyed by Id. CoConDbContext.Rooms reads and
 * writes it through a DapperRepository.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CoCon.Framework.Domain
{
    /// <summary>
    /// A row of Dalvator_CoCoS.dbo.RoomSet: which lists delegates and chairpersons are shown.
    /// </summary>
    [Table("RoomSet", Schema = "dbo")]
    public class Room
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Each flag maps to the column of the same name, with one flag for each list and role.
        /// </summary>
        public bool DelegateShowSpeakerList { get; set; }
        public bool DelegateShowRequestList { get; set; }
        public bool DelegateShowReplyList { get; set; }
        public bool ChairpersonShowSpeakerList { get; set; }
        public bool ChairpersonShowRequestList { get; set; }
        public bool ChairpersonShowReplyList { get; set; }
    }
}
