/*
 * Names the four group export columns, valued 0 to 3.
 */
namespace SolnoRia.ClientFramework.Model.Statistic
{
    public enum GroupStatisticExp
    {
        GroupNameExport,
        NoOfMembersExport,
        GroupSpeechTimeExport,
        GroupSpeechTimeUsedExport
    }
}
