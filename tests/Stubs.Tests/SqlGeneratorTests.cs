using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dapper;
using MicroOrm.Dapper.Repositories.SqlGenerator;
using Xunit;

namespace Stubs.Tests
{
    // The authority queries of 002 rest on this translation; SQL Server is not here to run them.
    public class SqlGeneratorTests
    {
        [Table("AuthoritySet", Schema = "dbo")]
        public class Row
        {
            [Key] public int Id { get; set; }
            public DateTime? EndTime { get; set; }
            public int? Meeting_Id { get; set; }
            public bool IsExpired { get; set; }
            [NotMapped] public string Note { get; set; }
        }

        [Fact]
        public void Predicates_become_parameterised_where_clauses_and_updates_leave_the_key()
        {
            var generator = new SqlGenerator<Row>(SqlProvider.MSSQL);
            var meetingId = 7;
            var query = generator.GetSelectAll(r => r.Meeting_Id == meetingId && (r.EndTime > DateTime.Now || r.EndTime == null) && !r.IsExpired);

            Assert.Equal("SELECT [Id], [EndTime], [Meeting_Id], [IsExpired] FROM [dbo].[AuthoritySet] " +
                         "WHERE (([Meeting_Id] = @p0 AND ([EndTime] > @p1 OR [EndTime] IS NULL)) AND [IsExpired] = @p2)", query.GetSql());
            var parameters = (DynamicParameters)query.Param;
            Assert.Equal(7, parameters.Get<int?>("p0"));
            Assert.False(parameters.Get<bool>("p2"));

            query = generator.GetUpdate(r => r.Id == 3, new Row { IsExpired = true });
            Assert.Equal("UPDATE [dbo].[AuthoritySet] SET [EndTime] = @EndTime, [Meeting_Id] = @Meeting_Id, [IsExpired] = @IsExpired WHERE [Id] = @p3", query.GetSql());
            Assert.Equal(3, ((DynamicParameters)query.Param).Get<int>("p3"));
        }
    }
}
