/*
 * Login request carrying the code entered on a seat's keypad, copied from the payload's
 * Keypad_login_code when constructed.
 */
using ServerShared;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public class KeypadAuthenticationRequest : AuthenticationRequest
    {
        public string Code { get; private set; }

        public KeypadAuthenticationRequest(int seatNumber, KeypadAuthenticationData keypad) : base(seatNumber)
        {
            Code = keypad.Keypad_login_code;
        }
    }
}
