/*
 * Fault subtype adding no state, so only its type sets it apart.
 */
namespace SolnoRia.ClientFramework.Service {
    public class CoconServiceConnectionFault : Fault {

        public CoconServiceConnectionFault() {
        }
    }
}
