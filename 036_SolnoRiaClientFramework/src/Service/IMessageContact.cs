/*
 * Defines a message contact with a read-only name and ID, a settable selection flag, and
 * property-change notification.
 */
namespace SolnoRia.ClientFramework.Service
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    public interface IMessageContact : System.ComponentModel.INotifyPropertyChanged
    {
        string FullName
        {
            get;
        }

        /// <summary>
        /// The only writable member, so callers can mark or unmark the contact.
        /// </summary>
        bool IsSelectAsContact
        {
            get;
            set;
        }

        string ContactID
        {
            get;
        }
    }
}
