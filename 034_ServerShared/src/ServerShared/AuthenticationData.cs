/*
 * Holds login credentials: the keypad and fingerprint subclasses extend an empty base and add a
 * code, or fingerprint data with Did. The fingerprint-only holder stands alone and does not
 * inherit that base.
 */
namespace ServerShared
{
	public class AuthenticationData
	{
		public AuthenticationData()
		{
		}
	}
	public class KeypadAuthenticationData : AuthenticationData
	{
		public string Keypad_login_code { get; set; }
		public KeypadAuthenticationData()
		{
		}
	}
	public class FingerprintAuthenticationData : AuthenticationData
	{
		public string Fingerprint_data { get; set; }
		public int Did { get; set; }
		public FingerprintAuthenticationData()
		{
		}
	}
	public class FingerprintAuthenticationOnlyData
	{
		public string Fingerprint_data { get; set; }
		public FingerprintAuthenticationOnlyData()
		{
		}
	}
}
