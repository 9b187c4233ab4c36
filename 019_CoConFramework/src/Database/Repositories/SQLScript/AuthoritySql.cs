/*
 * Holds SQL text for the AuthoritySet table.
 */
namespace CoCon.Framework.Database.Repositories.SQLScript
{
    public static class AuthoritySql
    {        
        public static string InsertAuthoritySql = @"
            INSERT INTO Dalvator_CoCoS.dbo.AuthoritySet 
              (StartTime, EndTime, BadgeNumber, IsTimePeriod, MeetingId,Meeting_Id, UserFrom_Id, UserTo_Id, Type, IsExpired)
            OUTPUT INSERTED.UserFrom_Id AS DelegateFromId, INSERTED.UserTo_Id AS DelegateToId,INSERTED.*
            VALUES 
                  (@StartTime, @EndTime, @BadgeNumber, @IsTimePeriod, @MeetingId,@MeetingId, @UserFrom_Id, @UserTo_Id, @Type, @IsExpired)";
        /// <summary>
        /// Ends at IN so a parenthesised id list can be appended.
        /// </summary>
        public static string DeleteBatchByIDs = @"DELETE FROM Dalvator_CoCoS.dbo.AuthoritySet WHERE Id IN  ";
    }
}
