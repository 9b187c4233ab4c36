/*
 * A Dapper entity mapped onto the AuthoritySet table through the Table and Key attributes, with Id
 * as the key. Nullable members match nullable columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CoCon.Framework.Domain.AuthorityEntity
{
    /// <summary>
    /// A row of Dalvator_CoCoS.dbo.AuthoritySet: one delegate's vote handed to another.
    /// </summary>
    [Table("AuthoritySet", Schema = "dbo")]
    public class Authority
    {
        [Key]
        public int Id { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string BadgeNumber { get; set; }
        public bool IsTimePeriod { get; set; }
        /// <summary>
        /// MeetingId and Meeting_Id are two separate nullable columns that map independently of
        /// each other.
        /// </summary>
        public int? MeetingId { get; set; }
        public int? Meeting_Id { get; set; }
        /// <summary>
        /// Unlike the meeting columns, the two user ids are non-nullable, so each row names both
        /// users.
        /// </summary>
        public int UserFrom_Id { get; set; }
        public int UserTo_Id { get; set; }
        public AuthorityRegisterationType Type { get; set; }
        public bool IsExpired { get; set; }
    }
}
