 /*
  * Numbering starts at 1, so default(StatisticsType) is 0 and matches no member.
  */
 namespace SolnoRia.ClientFramework.Model
{
    public enum StatisticsType
    {
        Meeting = 1,
        Agenda,
        Delegate,
        Group  
    }
}
