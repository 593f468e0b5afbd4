/*
 * Wraps each pilot-service call in a static async method that builds a key/value map, serializes
 * it to JSON and posts it through RequestData to the ConfigManager's PilotServiceEndpoint plus the
 * operation name. RequestData adds headers from addRequestHeaders and unwraps the response's "d"
 * property into the typed result. It stores any Set-Cookie value in the session manager, and on an
 * HTTP 403 it calls LogoutAll before rethrowing. Each caller turns exceptions into its own
 * fallback: a result with Valid = false, null, an empty object, false, or an alert on the page.
 * Login and APIVersionCheck install the certificate callback first and update the manager's
 * Offline flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelsaTix.Models;
using VelsaTix.Pages;
using Xamarin.Forms;

namespace VelsaTix.Helpers {
	public partial class RequestHelper {

		/// <summary>
		/// Sends the credentials together with the stored offline card key. A WebException marks
		/// the app offline and shows the configured connection message. Any other failure shows its
		/// own message, and both paths return Valid = false.
		/// </summary>
		public static async Task<PResultLogin> Login(BaseContentPage page, string username, string password) {
			setHttpsCertificateCallback(page.ConfigManager);
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "Login");
			Dictionary<string, object> map = getMap("username", username);
			map.Add("password", password);
			map.Add("cardKey", page.ConfigManager.PersistOfflineCardKey);
			try {
				// The offset is sent in hours as a double: a UTC offset of -300 minutes gives -5,
				// and +330 minutes gives 5.5. If reading the time zone throws, the key is left out
				// of the map and the login still proceeds.
				map.Add("offset", (TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMinutes/60));
			} catch (Exception) {
			}
			try {
				return await RequestData<PResultLogin>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException) {
				// Only a WebException sets Offline here; other errors leave the flag as it was.
				page.ConfigManager.Offline = true;
				await page.DisplayAlert("Connection Error", page.ConfigManager.ConnectionError, "OK");
				return new PResultLogin { Valid = false };
			} catch (Exception e) {
				await page.DisplayAlert("Error", e.Message, "OK");
				return new PResultLogin { Valid = false };
			}
		}

		public static async Task<PResultVersion> APIVersionCheck(BaseContentPage page) {
			setHttpsCertificateCallback(page.ConfigManager);
			// Only the first call probes the site, passing 5000 to SiteAvailableSync. Once
			// OfflineChecked is set, later calls reuse the manager's Online value instead of
			// probing again.
			bool online = page.ConfigManager.OfflineChecked? page.ConfigManager.Online : SiteAvailableSync(page, 5000);
			page.ConfigManager.OfflineChecked = true;
			if (online) {
				page.ConfigManager.Offline = false;
				Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "APIVersionCheck");
				Dictionary<string, object> map = getMap("apiVersion", page.ConfigManager.ApiVersion);
				try {
					return await RequestData<PResultVersion>(uri, page.SerializeMap(map));
				} catch (Exception) {
					// Any failure, not just a network one, switches to offline mode and runs
					// CheckAccount, the same as the branch where the site was unreachable.
					page.ConfigManager.Offline = true;
					page.ConfigManager.CheckAccount();
					return new PResultVersion { Valid = false };
				}
			} else {
				page.ConfigManager.Offline = true;
				page.ConfigManager.CheckAccount();
				return new PResultVersion { Valid = false };
			}
		}

		/// <summary>
		/// Takes the ConfigManager directly instead of a page, so it serializes with the local
		/// serializeMap. It reports failure only through Message and Valid = false, without showing
		/// an alert.
		/// </summary>
		public static async Task<PResultRefresh> AuthTokenRefresh(ConfigManager manager, string token) {
			Uri uri = new Uri(manager.PilotServiceEndpoint + "AuthTokenRefresh");
			Dictionary<string, object> map = getMap("token", token);
			try {
				return await RequestData<PResultRefresh>(uri, serializeMap(map));
			} catch (Exception e) {
				return new PResultRefresh { Message = e.Message, Valid = false };
			}
		}

		public static async Task<PResultBase> PasswordResetRequest(BaseContentPage page, string email) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "PasswordResetRequest");
			Dictionary<string, object> map = new Dictionary<string, object>();
			map.Add("email", email);
			try {
				return await RequestData<PResultBase>(uri, page.SerializeMap(map));
			} catch (Exception e) {
				return new PResultBase { Message = e.Message, Valid = false };
			}
		}

		public static async Task<PResultBase> PasswordChangeRequest(BaseContentPage page, string email, string requestId, string newhash) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "PasswordChangeRequest");
			Dictionary<string, object> map = getMap("email", email);
			map.Add("id", requestId);
			map.Add("newhash", newhash);
			try {
				return await RequestData<PResultBase>(uri, page.SerializeMap(map));
			} catch (Exception e) {
				return new PResultBase { Message = e.Message, Valid = false };
			}
		}

		/// <summary>
		/// Uses ConfigManager.Instance and App.User rather than a page, so no page is needed.
		/// App.User is read inside the try, so an exception there is returned as Valid = false like
		/// a request error. LogData sends the "Note" entry only when the manager is in test mode.
		/// </summary>
		public static async Task<PResultBase> RegisterDeviceToken(string token, string deviceType) {
			try {
				LogData("Note", "Copilot", "RequestHelper.RegisterDeviceToken", "Attempt to register " + deviceType + " device token: [" + token + "].", "");
				Uri uri = new Uri(ConfigManager.Instance.PilotServiceEndpoint + "RegisterDeviceToken");
				Dictionary<string, object> map = getMap("token", token);
				map.Add("deviceType", deviceType);
				map.Add("userId", App.User.Key);
				return await RequestData<PResultBase>(uri, serializeMap(map));
			} catch (System.Net.WebException e) {
				LogData("Error", "Copilot", "RequestHelper.RegisterDeviceToken", "Error registering " + deviceType + " device token: [" + token + "].", e.Message);
				return new PResultBase { Valid = false, Message = e.Message };
			} catch (Exception e) {
				LogData("Error", "Copilot", "RequestHelper.RegisterDeviceToken", "Error registering "+ deviceType + " device token: [" + token + "].", e.Message);
				return new PResultBase { Valid = false, Message = e.Message };
			}
		}

		/// <summary>
		/// Returns null on any failure, so callers must check for null rather than reading Valid;
		/// GetReleaseInfo and GetSuccessfulTransactionCount behave the same way.
		/// </summary>
		public static async Task<PResultUdfs> GetUDFs(BaseContentPage page, string accountId, string releaseId) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetUDFs");
			Dictionary<string, object> map = getMap("releaseId", releaseId);
			map.Add("accountId", accountId);
			try {
				return await RequestData<PResultUdfs>(uri, page.SerializeMap(map));
			} catch (Exception) {
				return null;
			}
		}

		/// <summary>
		/// The map is built inside the try, so errors while building it also become a Valid = false
		/// result. A null fileType is still added directly and is serialized as a JSON null.
		/// </summary>
		public static async Task<PResultBase> UpdateReceipt(BaseContentPage page, string orderId, string customerID, string image, string fileType = null) { 
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "UpdateReceipt");
			try {
				Dictionary<string, object> map = getMap("orderId", orderId);
				map.Add("image", image);
				map.Add("fileType", fileType);
				return await RequestData<PResultBase>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException) {
				return new PResultBase { Valid = false, Message = page.ConfigManager.ConnectionError };
			} catch (Exception e) {
				return new PResultBase { Valid = false, Message = e.Message };
			}
		}


		/// <summary>
		/// Posts with releaseId fixed at 0 and includes the receipt image.
		/// GenerateVirtualCardFromRelease uses the same endpoint with a real releaseId and no
		/// receipt. Because getMap skips null values, a null udfs list leaves the "udfs" key out
		/// entirely.
		/// </summary>
		public static async Task<PResultCardImage> GenerateVirtualCard(BaseContentPage page, decimal amount, string accountId, string companyID, string customerId, List<PUdf> udfs, string cardId, string receiptImage = "") {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GenerateVirtualCard");
			Dictionary<string, object> map = getMap("udfs", udfs);
			map.Add("releaseId", 0);
			map.Add("accountId", accountId);
			map.Add("amount", amount);
			map.Add("customerId", customerId);
			map.Add("cardId", cardId);
			map.Add("receiptImage", receiptImage);
			try {
				return await RequestData<PResultCardImage>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException e) {
				await page.DisplayAlert("Connection Error", page.ConfigManager.ConnectionError, "OK");
				return new PResultCardImage { Valid = false };
			} catch (Exception e) {
				await page.DisplayAlert("Error", e.Message, "OK");
				return new PResultCardImage { Valid = false };
			}
		}

		public static async Task<PResultCardImage> GenerateVirtualCardFromRelease(BaseContentPage page, decimal amount, string accountId, string companyID, string customerId, string releaseId, List<PUdf> udfs, string cardId = "0") {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GenerateVirtualCard");
			Dictionary<string, object> map = getMap("udfs", udfs);
			map.Add("releaseId", releaseId);
			map.Add("accountId", accountId);
			map.Add("amount", amount);
			map.Add("customerId", customerId);
			map.Add("cardId", cardId);
			try {
				return await RequestData<PResultCardImage>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException e) {
				await page.DisplayAlert("Connection Error", page.ConfigManager.ConnectionError, "OK");
				return new PResultCardImage { Valid = false };
			} catch (Exception e) {
				await page.DisplayAlert("Connection Error", "Unable to retrieve card.", "OK");
				return new PResultCardImage { Valid = false };
			}
		}

		public static async Task<PResultCount> GetReleaseCount(BaseContentPage page, string userId) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetReleasesCount");
			Dictionary<string, object> map = getMap("userId", userId);
			try {
				PResultCount response = await RequestData<PResultCount>(uri, page.SerializeMap(map));
				// A fresh result is built that carries only Count, so any Message returned by the
				// server is dropped.
				return new PResultCount { Valid = true, Count = response.Count };
			} catch (Exception e) {
				return new PResultCount { Valid = true, Count = 0 };
			}
		}

		public static async Task<PResultReleases> GetReleases(BaseContentPage page, string userId) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetReleases");
			Dictionary<string, object> map = getMap("userId", userId);
			try {
				return await RequestData<PResultReleases>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException e) {
				return new PResultReleases { Valid = false, Message = e.Message };
			} catch (Exception e) {
				return new PResultReleases { Valid = false, Message = e.Message };
			}
		}

		/// <summary>
		/// The map and Uri are built inside the try, so any exception there is returned through
		/// Message.
		/// </summary>
		public static async Task<PResultCardOrders> GetOrders(BaseContentPage page, string userId, double latitude, double longitude) { 
			try {
				Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetOrders");
				Dictionary<string, object> map = getMap("userId", userId);
				map.Add("latitude", latitude);
				map.Add("longitude", longitude);
				return await RequestData<PResultCardOrders>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException) {
				return new PResultCardOrders { Valid = false, Message = page.ConfigManager.ConnectionError };
			} catch (Exception e) {
				return new PResultCardOrders { Valid = false, Message = e.Message };
			}
		}

		/// <summary>
		/// Reduces the response to its Valid flag. Any exception becomes false, including a 403
		/// that has already triggered LogoutAll inside RequestData.
		/// </summary>
		public static async Task<bool> SendEmail(BaseContentPage page, string address, string paymentKey) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "SendEmail");
			Dictionary<string, object> map = getMap("address", address);
			map.Add("paymentKey", paymentKey);
			try {
				PResultBase response = await RequestData<PResultBase>(uri, page.SerializeMap(map));
				return response.Valid;
			} catch (Exception e) {
				return false;
			}
		}

		public static async Task<bool> SendFax(BaseContentPage page, string address, string purchaseLogId) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "SendFax");
			Dictionary<string, object> map = getMap("address", address);
			map.Add("paymentKey", purchaseLogId);
			try {
				PResultBase response = await RequestData<PResultBase>(uri, page.SerializeMap(map));
				return response.Valid;
			} catch (Exception e) {
				return false;
			}
		}

		public static async Task<PResultCardImage> GetCreditCardImage(BaseContentPage page, string paymentKey, string cardId) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetCreditCardImage");
			Dictionary<string, object> map = getMap("paymentKey", paymentKey);
			map.Add("cardId", cardId);
			try {
				return await RequestData<PResultCardImage>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException e) {
				await page.DisplayAlert("Connection Error", "Unable to retrieve card.", "OK");
				return new PResultCardImage { Valid = false };
			} catch (Exception e) {
				await page.DisplayAlert("Error", e.Message, "OK");
				return new PResultCardImage { Valid = false };
			}
		}

		public static async Task<PResultRelease> GetReleaseInfo(BaseContentPage page, string releaseId) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetReleaseInfo");
			Dictionary<string, object> map = getMap("releaseId", releaseId);
			try {
				return await RequestData<PResultRelease>(uri, page.SerializeMap(map));
			} catch (Exception e) {
				return null;
			}
		}

		/// <summary>
		/// On failure this returns a new empty PResultCardOrder rather than null, so all its fields
		/// keep their default values.
		/// </summary>
		public static async Task<PResultCardOrder> GetOrderInfo(BaseContentPage page, string orderId) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetOrderInfo");
			Dictionary<string, object> map = getMap("orderId", orderId);
			try {
				return await RequestData<PResultCardOrder>(uri, page.SerializeMap(map));
			} catch (Exception e) {
				return new PResultCardOrder();
			}
		}

		/// <summary>
		/// Shows an alert with the exception text and also returns that text in Message.
		/// </summary>
		public static async Task<PResultBase> SaveOrderInfo(BaseContentPage page, string orderId, List<PUdf> udfs, decimal amount) {
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "SaveOrderInfo");
			Dictionary<string, object> map = new Dictionary<string, object>();
			map.Add("orderId", orderId);
			map.Add("udfs", udfs);
			map.Add("amount", amount);
			try {
				return await RequestData<PResultBase>(uri, page.SerializeMap(map));
			} catch (Exception e) {
				await page.DisplayAlert("Unexpected Error", "Could not save data: \n" + e.Message, "OK");
				return new PResultBase{ Valid = false, Message = e.Message };
			}
		}

		// Fire and forget
		public static async void CloseRelease(BaseContentPage page, string releaseId) {
			// Being async void, callers cannot await it or observe when it completes. The
			// response's "d" token is read as a string and discarded, and every exception is
			// swallowed.
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "CloseRelease");
			Dictionary<string, object> map = getMap("releaseId", releaseId);
			try {
				await RequestData<string>(uri, page.SerializeMap(map));
			} catch (Exception e) {
			}
		}

		public static async Task<PResultAccounts> GetHolderAccounts(BaseContentPage page, string holderId, string userId) {
			try {
				Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetHolderAccounts");
				Dictionary<string, object> map = getMap("holderId", holderId);
				map.Add("userId", userId);
				return await RequestData<PResultAccounts>(uri, page.SerializeMap(map));
			} catch (System.Net.WebException e) {
				return new PResultAccounts { Valid = false, Message = e.Message };
			} catch (Exception e) {
				return new PResultAccounts { Valid = false, Message = e.Message };
			}
		}

		public static async Task<PResultCount> GetSuccessfulTransactionCount(BaseContentPage page, string releaseId) { 
			Uri uri = new Uri(page.ConfigManager.PilotServiceEndpoint + "GetSuccessfulTransactionCount");
			Dictionary<string, object> map = getMap("releaseId", releaseId);
			try {
				return await RequestData<PResultCount>(uri, page.SerializeMap(map));
			} catch (Exception e) {
				return null;
			}
		}
			
	   
		/// <summary>
		/// Posts json to uri and expects a response object whose "d" property holds the payload;
		/// for {"d":{"Valid":true}} only the inner object is deserialized into T. A response
		/// without "d" makes SelectToken return null, so the ToString call throws and callers
		/// receive an ordinary exception.
		/// </summary>
		public static async Task<T> RequestData<T>(Uri uri, string json) {
			using (var webClient = new System.Net.WebClient()) {
				addRequestHeaders(webClient);
				try {
					var responseText = await webClient.UploadStringTaskAsync(uri, "POST", json);
					T model = JsonConvert.DeserializeObject<T>(JObject.Parse(responseText).SelectToken("d").ToString());

					// The cookie is stored only after deserialization succeeds, so a response that
					// fails to parse leaves the session unchanged.
					string cookie = webClient.ResponseHeaders["Set-Cookie"];
					if (cookie != null) {
						App.sessionManager.AddCookies(cookie);
					}
					return model;
				} catch (System.Net.WebException e) {
					// Only a 403 that carries a response logs the user out. The exception is still
					// rethrown, so each caller's own fallback runs as well.
					if (e.Response != null && ((System.Net.HttpWebResponse)e.Response).StatusCode == System.Net.HttpStatusCode.Forbidden) {
						LogoutAll();
					}
					throw;
				} catch (Exception e) {
					throw e;
				}
			}
		}

		/// <summary>
		/// Sends a log entry only when a ConfigManager instance exists and either test mode is on
		/// or the type is "Error" or "Warning". Otherwise it returns true without making any
		/// request. Unlike RequestData, it ignores the response body.
		/// </summary>
		public static async Task<bool> LogData(string type, string key, string location, string message, string debug = "") {
			var manager = ConfigManager.Instance;
			if (manager != null) {
				if (manager.IsTest || type == "Error" || type == "Warning") {
					using (var webClient = new System.Net.WebClient()) {
						addRequestHeaders(webClient);
						try {
							Uri uri = new Uri(manager.PilotServiceEndpoint + "LogInfo");
							Dictionary <string, object> map = new Dictionary<string, object>();
							map.Add("type", type);
							map.Add("key", key);
							map.Add("location", location);
							map.Add("message", message);
							map.Add("debug", debug);
							await webClient.UploadStringTaskAsync(uri, "POST", serializeMap(map));
						} catch (System.Net.WebException e) {
						if (e.Response != null && ((System.Net.HttpWebResponse)e.Response).StatusCode == System.Net.HttpStatusCode.Forbidden) {
								LogoutAll();
							}
							throw;
						} catch (Exception e) {
							throw e;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The IsUserLoggedIn check and its reset before the first await mean that later calls do
		/// nothing until the flag is set again. The stack is popped to its root, a new LoginMenu is
		/// inserted beneath that root, and the root is then popped so the login page is left as the
		/// root.
		/// </summary>
		public static async void LogoutAll() {
			if (App.IsUserLoggedIn) {
				App.IsUserLoggedIn = false;
				await App.mainPage.Navigation.PopToRootAsync();
				App.mainPage.Navigation.InsertPageBefore(new LoginMenu(null, false), App.mainPage.Navigation.NavigationStack.First());
				await App.mainPage.Navigation.PopAsync();
			}
		}

		/// <summary>
		/// Content-Type is always JSON. Authorization, Cookie and AppVersion are added only when
		/// their source exists and yields a non-empty value.
		/// </summary>
		private static void addRequestHeaders(System.Net.WebClient webClient) {
			webClient.Headers[System.Net.HttpRequestHeader.ContentType] = "application/json";
			string authorizationHeader = App.authManager != null ? App.authManager.AuthorizationHeader : "";
			if (!String.IsNullOrEmpty(authorizationHeader))
				webClient.Headers[System.Net.HttpRequestHeader.Authorization] = authorizationHeader;
			string cookieString = App.sessionManager != null ? App.sessionManager.GetActiveCookieString() : "";
			if (cookieString.Length > 0) {
				webClient.Headers.Add("Cookie", cookieString);
			}
			ConfigManager manager = ConfigManager.Instance;
			if (manager != null && manager.AppVersion != null && manager.AppVersion != "") {
				webClient.Headers.Add("AppVersion", manager.AppVersion);
			}
		}

		/// <summary>
		/// When serialization throws, it logs the error and returns an empty string, which
		/// RequestData would then post as the request body.
		/// </summary>
		private static string serializeMap(Dictionary<string, object> map) {
			try {
				return JsonConvert.SerializeObject(map);
			} catch (Exception e) {
				LogData("Error", "Copilot", "BaseContentPage.SerializeMap", e.Message, e.StackTrace);
			}       
			return "";
		}

		/// <summary>
		/// Starts a map with one entry only when both key and value are non-null. For example,
		/// getMap("username", null) returns an empty map, and later Add calls still append their
		/// own keys. Add on a key already present throws ArgumentException.
		/// </summary>
		private static Dictionary<string, object> getMap(string key = null, object value = null) {
			var map = new Dictionary<string, object>();
			if (key != null && value != null) {
				map.Add(key, value);
			}
			return map;
		}

		/// <summary>
		/// Replaces the process-wide ServicePointManager callback on each call, so it affects every
		/// later HTTPS request and not only this helper's. It accepts certificates with no policy
		/// errors. It accepts a host-name mismatch only when the manager's GarletiaServiceBase
		/// equals one fixed development address. It rejects everything else, including a mismatch
		/// combined with any other error.
		/// </summary>
		private static void setHttpsCertificateCallback(ConfigManager manager) {
			// We attach a custom certificate validator because the certificate used in development
			// does not match the development host.
			System.Net.ServicePointManager.ServerCertificateValidationCallback =
				delegate (object sender, X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
				{
					// Validate the default cases.
					if (policyErrors == System.Net.Security.SslPolicyErrors.None)
					{
						return true;
					}

					// For development, the wildcard certificate's host does not match the destination host.
					// Communication remains encrypted via TLS.
					if (policyErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch && manager.GarletiaServiceBase == "https://dev-users.service.example")
					{
						return true;
					}

					return false;
				};
		}
	}
}
