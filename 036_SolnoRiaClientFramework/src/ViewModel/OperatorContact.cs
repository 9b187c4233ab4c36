using System.ComponentModel;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.ClientFramework.ViewModel
{
    /// <summary>
    /// An operator station the server lists (its ClientConnection) as a contact messages can be sent to: ContactID is
    /// the connection's id, the name the station's client name.
    /// </summary>
    public class OperatorContact : IMessageContact
    {
        private bool _isSelectAsContact;

        public OperatorContact(ClientConnection connection)
        {
            Connection = connection;
        }

        public ClientConnection Connection { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public string FullName => Connection.ClientName?.ToString();

        public string ContactID => Connection.Id;

        public bool IsSelectAsContact
        {
            get { return _isSelectAsContact; }
            set
            {
                _isSelectAsContact = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelectAsContact)));
            }
        }
    }
}
