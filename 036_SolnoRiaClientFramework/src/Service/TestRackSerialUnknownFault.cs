/*
 * Fault subtype carrying no data of its own, so only its type distinguishes it.
 */
namespace SolnoRia.ClientFramework.Service {
    public class TestRackSerialUnknownFault : Fault {

        public TestRackSerialUnknownFault() {
        }
    }
}
