/*
 * Fault subtype adding no members, so only its type sets it apart.
 */
namespace SolnoRia.ClientFramework.Service {
    public class TestRackCalibrationInvalidFault : Fault {

        public TestRackCalibrationInvalidFault() {
        }
    }
}
