/*
 * Interface exposing one read-write busy flag that implementers keep.
 */
namespace SolnoRia.ClientFramework.Model {
    public interface Ibusy {
        bool IsBusy { get; set; }
    }
}
