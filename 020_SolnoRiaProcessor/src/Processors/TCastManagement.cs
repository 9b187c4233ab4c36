/*
 * Declares an empty TCastManagement class with only a parameterless constructor.
 */
namespace SolnoRia.Processor.Processors
{
    public class TCastManagement
    {
        public TCastManagement()
        {
        }
    }
}
