/*
 * Names the delegate columns that a statistics export can include, with implicit values 0 to 14 in
 * declaration order.
 */
namespace SolnoRia.ClientFramework.Model.Statistic
{
    public enum DelegateStatisticExp
    {
        PleaseSelect,
        DelegateNameExport,
        DelegateFirstNameExport,
        DelegateVotingRightExport,
        DelegateSpeechTimeAvailableExport,
        DelegateSpeechTimeUsedExport,
        DelegateTotalSpeechTimeUsedExport,
        DelegateMicActivationNumExport,
        DelegateLastActivationTimeStampExport,
        DelegateMicRequestNumExport,
        DelegateLastRequestTimeStampExport,
        DelegateLoginNumExport,
        DelegateLastLoginExport,
        AuthorityDelegateExport,
        OptionalFieldExport,
        /// <summary>
        /// None is an alias of PleaseSelect, both equal 0, so ToString on 0 may yield either name.
        /// </summary>
        None = PleaseSelect
    }
}
