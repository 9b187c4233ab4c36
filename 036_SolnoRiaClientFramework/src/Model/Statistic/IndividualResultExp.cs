/*
 * Names the columns of an individual voting result export, valued 0 to 5 in order.
 */
namespace SolnoRia.ClientFramework.Model.Statistic
{
    public enum IndividualResultExp
    {
        SeatNumberExport,
        IndividualResultName,
        IndividualResultFirstName,
        IndividualResultGroup,
        IndividualResultVoteResult,
        AuthorityBy
    }
}
