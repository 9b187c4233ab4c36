/*
 * Tcast processor contract: a base processor that also exposes a user name.
 */
namespace SolnoRia.Processor
{

    public interface ITcastProcessor:IBaseProcessor
    {       
        string UserName { get; }
        
    }
}
