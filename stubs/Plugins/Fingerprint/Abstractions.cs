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

	public class FingerprintAuthenticationResult
	{
		public string ErrorMessage { get; set; }
		public bool Authenticated { get; set; }
	}

	public class AuthenticationRequestConfiguration
	{
		/// <summary>
		/// The reason is dropped here, while the plug-in keeps it to show in its prompt.
		/// </summary>
		public AuthenticationRequestConfiguration (string reason) { }

		public string FallbackTitle { get; set; }
	}
}
