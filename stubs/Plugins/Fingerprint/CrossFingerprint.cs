// Stand-in for Plugin.Fingerprint: the fingerprint sensor answers as the host sets HostAnswer ("none", "ok", "fail").
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint
{
	public static class CrossFingerprint
	{
		// "none": no enrolled fingerprint; "ok": the next touch is recognised; "fail": it is not.
		public static string HostAnswer = "none";

		public static IFingerprint Current { get; } = new Fingerprint ();

		class Fingerprint : IFingerprint
		{
			public Task<FingerprintAvailability> GetAvailabilityAsync (bool allowAlternativeAuthentication = false)
			{
				return Task.FromResult (HostAnswer == "ok" || HostAnswer == "fail" ? FingerprintAvailability.Available : FingerprintAvailability.NoFingerprint);
			}

			public async Task<FingerprintAuthenticationResult> AuthenticateAsync (AuthenticationRequestConfiguration authRequestConfig)
			{
				if (await GetAvailabilityAsync () != FingerprintAvailability.Available)
					return new FingerprintAuthenticationResult { ErrorMessage = "No fingerprint is enrolled." };
				if (HostAnswer == "fail")
					return new FingerprintAuthenticationResult { ErrorMessage = "Fingerprint not recognized." };
				return new FingerprintAuthenticationResult { Authenticated = true };
			}
		}
	}
}
