/*
 * Login request built from a fingerprint payload, copying its data and delegate id.
 */
using ServerShared;

namespace SolnoRia.Processor.Processors.LoginProcessor.LoginAuthentications.Model
{
    public class FingerprintAuthenticationRequest : AuthenticationRequest
    {
        public string Data { get; private set; }
        public bool Validation { get; private set; }
        public int MeetingDelegateId { get; private set; }

        public FingerprintAuthenticationRequest(int seatNumber, FingerprintAuthenticationData fingerprint)
            : base(seatNumber)
        {
            Data = fingerprint.Fingerprint_data;
            // Validation is true exactly when Did is non-zero: Did 12 gives true and
            // MeetingDelegateId 12, Did 0 gives false and 0.
            Validation = fingerprint.Did != 0;
            MeetingDelegateId = fingerprint.Did;
        }
    }
}
