// Stand-in for pcsc-sharp: the PC/SC resource manager of a machine without a smart-card reader (a device that can't be
// had here). The context lists no reader, so connecting to any reader fails with UnknownReader.
using System;

namespace PCSC
{
    public enum SCardScope { User, Terminal, System }

    public enum SCardShareMode { Exclusive = 1, Shared = 2, Direct = 3 }

    [Flags]
    public enum SCardProtocol { Unset = 0, T0 = 1, T1 = 2, Raw = 4, T15 = 8, Any = T0 | T1 }

    public enum SCardState { Unknown = 0, Absent = 1, Present = 2, Swallowed = 3, Powered = 4, Negotiable = 5, Specific = 6 }

    public enum SCardReaderDisposition { Leave = 0, Reset = 1, Unpower = 2, Eject = 3 }

    public enum SCardError
    {
        Success = 0,
        InvalidHandle = unchecked((int)0x80100003),
        UnknownReader = unchecked((int)0x80100009),
        NoReadersAvailable = unchecked((int)0x8010002E),
    }

    public interface ISCardContext : IDisposable
    {
        void Establish(SCardScope scope);
        string[] GetReaders();
    }

    public class SCardContext : ISCardContext
    {
        public bool IsValid { get; private set; }

        public void Establish(SCardScope scope) => IsValid = true;

        /// <summary>The readers attached: none.</summary>
        public string[] GetReaders()
        {
            if (!IsValid) throw new InvalidOperationException("The context is not established.");
            return new string[0];
        }

        public void Dispose() => IsValid = false;
    }

    public class SCardPCI
    {
        public SCardProtocol Protocol { get; }

        public SCardPCI() : this(SCardProtocol.Unset)
        {
        }

        private SCardPCI(SCardProtocol protocol)
        {
            Protocol = protocol;
        }

        public static SCardPCI GetPci(SCardProtocol protocol) => new SCardPCI(protocol);
    }

    public class SCardReader : IDisposable
    {
        private readonly ISCardContext _context;
        private bool _connected;

        public SCardReader(ISCardContext context)
        {
            _context = context;
        }

        public SCardProtocol ActiveProtocol { get; private set; }

        public SCardError Connect(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol)
        {
            // The stub's context lists no reader, so every name gives UnknownReader and _connected
            // stays false. Each call below then returns InvalidHandle.
            if (Array.IndexOf(_context.GetReaders(), readerName) < 0)
                return SCardError.UnknownReader;
            _connected = true;
            ActiveProtocol = preferredProtocol;
            return SCardError.Success;
        }

        public SCardError Status(out string[] readerNames, out SCardState state, out SCardProtocol protocol, out byte[] atr)
        {
            readerNames = new string[0];
            state = SCardState.Absent;
            protocol = ActiveProtocol;
            atr = new byte[0];
            return _connected ? SCardError.Success : SCardError.InvalidHandle;
        }

        public SCardError BeginTransaction() => _connected ? SCardError.Success : SCardError.InvalidHandle;

        /// <summary>
        /// The disposition is ignored here, while pcsc-sharp hands it to the resource manager when
        /// it ends the transaction.
        /// </summary>
        public SCardError EndTransaction(SCardReaderDisposition disposition) => BeginTransaction();

        public SCardError Transmit(SCardPCI sendPci, byte[] sendBuffer, SCardPCI receivePci, ref byte[] receiveBuffer)
        {
            // The buffer is always replaced by an empty array, so no response bytes come back
            // where pcsc-sharp returns the card's reply.
            receiveBuffer = new byte[0];
            return _connected ? SCardError.Success : SCardError.InvalidHandle;
        }

        public SCardError Disconnect(SCardReaderDisposition disposition)
        {
            var result = BeginTransaction();
            _connected = false;
            return result;
        }

        public void Dispose() => _connected = false;
    }

    public static class SCardHelper
    {
        public static string StringifyError(SCardError error) => error.ToString();
    }
}
