using System;
using System.Net;
using VelsaTix.Pages;

namespace VelsaTix.Helpers {
	public partial class RequestHelper {

		// Is the service reachable? Any HTTP answer counts; no connection or no answer in time does not.
		public static bool SiteAvailableSync(BaseContentPage page, int timeoutMs) {
			setHttpsCertificateCallback(page.ConfigManager);
			try {
				var request = WebRequest.Create(new Uri(page.ConfigManager.PilotServiceEndpoint));
				request.Method = "GET";
				request.Timeout = timeoutMs;
				using (request.GetResponse()) {
					return true;
				}
			} catch (WebException e) {
				// A WebException that carries a response means the server answered with an error
				// status, which still counts as reachable.
				if (e.Response != null) {
					e.Response.Dispose();
					return true;
				}
				return false;
			} catch (Exception) {
				return false;
			}
		}
	}
}
