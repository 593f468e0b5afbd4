// Stand-in for Plugin.Fingerprint: the abstractions the app calls.
using System.Threading.Tasks;

namespace Plugin.Fingerprint.Abstractions
{
	public interface IFingerprint
	{
		Task<FingerprintAvailability> GetAvailabilityAsync (bool allowAlternativeAuthentication = false);
		Task<FingerprintAuthenticationResult> AuthenticateAsync (AuthenticationRequestConfiguration authRequestConfig);
	}

	public enum FingerprintAvailability { Available, NoFingerprint }

	public enum FingerprintAuthenticationResultStatus { Succeeded, Failed, NotAvailable }

	public class FingerprintAuthenticationResult
	{
		public FingerprintAuthenticationResultStatus Status { get; set; }
		public string ErrorMessage { get; set; }
		public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;
	}

	public class AuthenticationRequestConfiguration
	{
		public AuthenticationRequestConfiguration (string reason) { Reason = reason; }

		public string Reason { get; }
		public string FallbackTitle { get; set; }
	}
}
