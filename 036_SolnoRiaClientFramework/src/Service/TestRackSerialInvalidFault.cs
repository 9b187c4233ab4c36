/*
 * Fault subtype with an empty constructor, so only its type distinguishes it.
 */
namespace SolnoRia.ClientFramework.Service {
    public class TestRackSerialInvalidFault : Fault {

        public TestRackSerialInvalidFault() {
        }
    }
}
