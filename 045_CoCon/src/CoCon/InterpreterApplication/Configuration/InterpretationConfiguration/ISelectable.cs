/*
 * Contract for entries shown by a multi-selection list.
 */
namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
        object Data { get; }
    }

}
