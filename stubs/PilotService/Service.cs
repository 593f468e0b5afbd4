// Working replacement for the app's web service: the rules behind each PilotService.svc method and the receipt bucket.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace PilotService
{
	public class Service
	{
		// Methods a caller may use without a token.
		public static readonly HashSet<string> Open = new HashSet<string> { "Login", "APIVersionCheck", "AuthTokenRefresh", "PasswordResetRequest", "PasswordChangeRequest", "LogInfo" };

		readonly Store data;
		readonly Dictionary<string, (string User, DateTime Until)> accessTokens = new Dictionary<string, (string, DateTime)>();
		readonly Dictionary<string, (string User, DateTime Until)> refreshTokens = new Dictionary<string, (string, DateTime)>();
		readonly Dictionary<string, (string User, DateTime Until)> resets = new Dictionary<string, (string, DateTime)>();
		readonly List<string> outbox = new List<string>();
		readonly Random random = new Random();

		public Service(Store data)
		{
			this.data = data;
		}

		public List<string> Outbox => outbox;

		public static string NewId() => Guid.NewGuid().ToString("N");

		static bool Empty(string key) => string.IsNullOrEmpty(key) || key == "0";

		static object Fail(string message) => new { Valid = false, Message = message };

		void Send(string line)
		{
			outbox.Add(line);
			Console.WriteLine("OUTBOX " + line);
		}

		// Authorization: "<TokenType><<AccessToken>>", e.g. "Bearer<0f3a...>".
		public User UserFor(string header)
		{
			if (string.IsNullOrEmpty(header) || !header.StartsWith("Bearer<") || !header.EndsWith(">"))
				return null;
			string token = header.Substring(7, header.Length - 8);
			if (!accessTokens.TryGetValue(token, out var t))
				return null;
			if (t.Until <= DateTime.Now) {
				accessTokens.Remove(token);
				return null;
			}
			return data.Users.FirstOrDefault(u => u.Key == t.User);
		}

		// null: no such method.
		public object Invoke(string method, JObject b, User user, HttpResponse response)
		{
			switch (method) {
				case "Login": return Login(b, response);
				case "APIVersionCheck": return ApiVersionCheck((string)b["apiVersion"]);
				case "AuthTokenRefresh": return AuthTokenRefresh((string)b["token"]);
				case "PasswordResetRequest": return PasswordResetRequest((string)b["email"]);
				case "PasswordChangeRequest": return PasswordChangeRequest((string)b["email"], (string)b["id"], (string)b["newhash"]);
				case "LogInfo":
					string debug = (string)b["debug"];
					Send($"LOG {b["type"]} {b["key"]} {b["location"]}: {b["message"]}" + (string.IsNullOrEmpty(debug) ? "" : " | " + debug));
					return new { Valid = true };
				case "RegisterDeviceToken": return RegisterDeviceToken(user, (string)b["token"], (string)b["deviceType"], (string)b["userId"]);
				case "GetUDFs": return GetUdfs(user, (string)b["accountId"], (string)b["releaseId"]);
				case "UpdateReceipt": return UpdateReceipt(user, (string)b["orderId"], (string)b["image"]);
				case "GenerateVirtualCard": return GenerateVirtualCard(user, (string)b["releaseId"], (string)b["accountId"], (decimal?)b["amount"] ?? 0, (string)b["cardId"], b["udfs"] as JArray, (string)b["receiptImage"]);
				case "GetReleasesCount":
					if ((string)b["userId"] != user.Key) return Fail("User mismatch.");
					return new { Valid = true, Count = ActiveReleases(user).Count() };
				case "GetReleases":
					if ((string)b["userId"] != user.Key) return Fail("User mismatch.");
					return new { Valid = true, Releases = ActiveReleases(user).OrderBy(r => r.ArrivalAt).Select(ReleaseView).ToList() };
				case "GetOrders": return GetOrders(user, (string)b["userId"], (double?)b["latitude"] ?? 0, (double?)b["longitude"] ?? 0);
				case "SendEmail": return Share(user, (string)b["paymentKey"], (string)b["address"], false);
				case "SendFax": return Share(user, (string)b["paymentKey"], (string)b["address"], true);
				case "GetCreditCardImage": {
					var o = OwnCard(user, (string)b["paymentKey"]);
					if (o == null) return Fail("Card not found.");
					return new { Valid = true, OrderKey = o.Key, PaymentKey = o.PaymentKey, Image = CardImage.Compressed };
				}
				case "GetReleaseInfo": {
					var r = OwnRelease(user, (string)b["releaseId"]);
					return r == null ? Fail("Release not found.") : new { Valid = true, Release = ReleaseView(r) };
				}
				case "GetOrderInfo": {
					var o = OwnOrder(user, (string)b["orderId"]);
					return o == null ? Fail("Order not found.") : new { Valid = true, Order = OrderView(o, null, null, true) };
				}
				case "SaveOrderInfo": return SaveOrderInfo(user, (string)b["orderId"], b["udfs"] as JArray, (decimal?)b["amount"] ?? 0);
				case "GetHolderAccounts":
					if ((string)b["userId"] != user.Key || (string)b["holderId"] != user.HolderKey) return Fail("Holder not found.");
					return new { Valid = true, Accounts = data.Accounts.Where(a => a.HolderKey == user.HolderKey).Select(a => new { a.Key, a.CardKey, a.Logo, a.Name }).ToList() };
				case "GetSuccessfulTransactionCount": {
					var r = OwnRelease(user, (string)b["releaseId"]);
					if (r == null) return Fail("Release not found.");
					return new { Valid = true, Count = data.Orders.Count(o => o.ReleaseKey == r.Key && o.AuthStatus == "Approved") };
				}
				default: return null;
			}
		}

		object Login(JObject b, HttpResponse response)
		{
			string name = ((string)b["username"] ?? "").Trim();
			var u = data.Users.FirstOrDefault(x => string.Equals(x.Email, name, StringComparison.OrdinalIgnoreCase));
			if (u == null || !string.Equals(u.PasswordHash, (string)b["password"], StringComparison.OrdinalIgnoreCase))
				return Fail("Invalid user name or password.");
			response.Headers.SetCookie = $"PilotSession={NewId()}; expires={DateTime.UtcNow.AddMinutes(data.TokenMinutes):R}; path=/";
			Console.WriteLine($"LOGIN {u.UserName} (UTC offset {b["offset"]} h)");
			return new { Valid = true, User = UserView(u), Auth = NewAuth(u), Card = OfflineCard(u, (string)b["cardKey"]) };
		}

		object UserView(User u) => new {
			u.Key, u.HolderKey, AccountKeys = data.Accounts.Where(a => a.HolderKey == u.HolderKey).Select(a => a.Key).ToArray(),
			u.Name, u.Email, u.Phone, u.Note, u.AuthLimit, u.NonReleaseCard, u.ForceLimitAmount, u.ReceiptUpload,
			u.HideEmailFax, u.DefaultLimitAmount, u.OfflineCard, u.OfflineRelease, u.Image
		};

		object NewAuth(User u)
		{
			string access = NewId(), refresh = NewId();
			accessTokens[access] = (u.Key, DateTime.Now.AddMinutes(data.TokenMinutes));
			refreshTokens[refresh] = (u.Key, DateTime.Now.AddMinutes(data.RefreshMinutes));
			return new { AccessToken = access, RefreshToken = refresh, ExpiresIn = data.TokenMinutes, TokenType = "Bearer" };
		}

		// The card the device should hold for offline use, compared with the order key it holds now.
		object OfflineCard(User u, string heldKey)
		{
			if (!u.OfflineCard || Empty(u.OfflineCardOrder))
				return new { Action = "remove" };
			if (heldKey == u.OfflineCardOrder)
				return new { OrderKey = u.OfflineCardOrder, Action = "keep" };
			return new { OrderKey = u.OfflineCardOrder, Action = "replace", Image = CardImage.Compressed, Init = u.OfflineInit, Key = u.OfflineKey };
		}

		object ApiVersionCheck(string version)
		{
			if (string.IsNullOrEmpty(version))
				return Fail("No API version sent.");
			return new { Valid = true, ForceUpgrade = CompareVersions(version, data.ApiMinimum) < 0, RecommendUpgrade = CompareVersions(version, data.ApiCurrent) < 0 };
		}

		static int CompareVersions(string a, string b)
		{
			var x = a.Split('.');
			var y = b.Split('.');
			for (int i = 0; i < Math.Max(x.Length, y.Length); i++) {
				int p = i < x.Length && int.TryParse(x[i], out var v) ? v : 0;
				int q = i < y.Length && int.TryParse(y[i], out var w) ? w : 0;
				if (p != q)
					return p.CompareTo(q);
			}
			return 0;
		}

		object AuthTokenRefresh(string token)
		{
			if (token == null || !refreshTokens.TryGetValue(token, out var t) || t.Until <= DateTime.Now)
				return Fail("Session expired.");
			refreshTokens.Remove(token);
			return new { Valid = true, Auth = NewAuth(data.Users.First(u => u.Key == t.User)) };
		}

		object PasswordResetRequest(string email)
		{
			email = (email ?? "").Trim();
			var u = data.Users.FirstOrDefault(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase) || string.Equals(x.UserName, email, StringComparison.OrdinalIgnoreCase));
			if (u == null)
				return Fail("No account found for " + email + ".");
			string id = NewId();
			resets[id] = (u.Key, DateTime.Now.AddMinutes(data.ResetMinutes));
			Send($"EMAIL to {u.Email}: My Copilot password reset: mycopilotapp://passwordreset?id={id}&email={u.Email}");
			return new { Valid = true };
		}

		object PasswordChangeRequest(string email, string id, string hash)
		{
			if (id == null || !resets.TryGetValue(id, out var r) || r.Until <= DateTime.Now)
				return Fail("Invalid or expired password reset request.");
			var u = data.Users.First(x => x.Key == r.User);
			if (!string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase))
				return Fail("Invalid or expired password reset request.");
			if (hash == null || hash.Length != 40 || !hash.All(Uri.IsHexDigit))
				return Fail("Invalid password.");
			u.PasswordHash = hash.ToLowerInvariant();
			resets.Remove(id);
			Console.WriteLine($"PASSWORD changed for {u.UserName}");
			return new { Valid = true };
		}

		object RegisterDeviceToken(User user, string token, string deviceType, string userId)
		{
			if (userId != user.Key)
				return Fail("User mismatch.");
			if (string.IsNullOrEmpty(token))
				return Fail("No device token sent.");
			if (!user.DeviceTokens.Contains(token))
				user.DeviceTokens.Add(token);
			Console.WriteLine($"DEVICE {user.UserName} {deviceType} {token}");
			return new { Valid = true };
		}

		object GetUdfs(User user, string accountId, string releaseId)
		{
			List<Udf> values = null;
			if (!Empty(releaseId)) {
				var r = OwnRelease(user, releaseId);
				if (r == null) return Fail("Release not found.");
				accountId = r.AccountKey;
				values = r.Udfs;
			}
			var holder = HolderFor(user, accountId);
			if (holder == null) return Fail("Account not found.");
			return new { Valid = true, Udfs = Merge(holder.Udfs, values) };
		}

		// The holder whose UDFs apply: the account's one (which must be the user's), or the user's own.
		Holder HolderFor(User user, string accountId)
		{
			if (Empty(accountId))
				return data.HolderOf(user.HolderKey);
			var a = data.AccountOf(accountId);
			return a != null && a.HolderKey == user.HolderKey ? data.HolderOf(a.HolderKey) : null;
		}

		static List<Udf> Merge(List<Udf> definitions, List<Udf> values) => definitions.Select(d => new Udf {
			Id = d.Id, Name = d.Name, Length = d.Length, Required = d.Required, TypeCode = d.TypeCode, DataType = d.DataType,
			Value = values?.FirstOrDefault(v => v.Id == d.Id)?.Value
		}).ToList();

		// Checks the values sent against the definitions; null when they pass.
		static string CheckUdfs(List<Udf> definitions, JArray sent, List<Udf> values)
		{
			foreach (var d in definitions) {
				string v = ((string)sent?.FirstOrDefault(x => (int?)x["Id"] == d.Id)?["Value"] ?? "").Trim();
				if (d.Required && v == "")
					return d.Name + " is required";
				if (v.Length > d.Length)
					return "length of " + d.Name + " must be no more then " + d.Length;
				if (v != "" && d.DataType == 2 && !DateTime.TryParseExact(v, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
					return d.Name + " must be a date (MM/dd/yyyy)";
				if (v != "" && d.DataType == 3 && !decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out _))
					return d.Name + " must be a number";
				if (v != "")
					values.Add(new Udf { Id = d.Id, Value = v });
			}
			return null;
		}

		string CheckAmount(User user, decimal amount, string cardKey)
		{
			if (amount < 0 || (amount == 0 && Empty(cardKey)))
				return "Amount must be provided and greater than $0.00";
			if (user.AuthLimit > 0 && amount > user.AuthLimit)
				return $"Amount exceeds your authorization limit of ${user.AuthLimit:0.00}";
			return null;
		}

		object GenerateVirtualCard(User user, string releaseId, string accountId, decimal amount, string cardId, JArray udfs, string receiptImage)
		{
			Release release = null;
			if (!Empty(releaseId)) {
				release = OwnRelease(user, releaseId);
				if (release == null) return Fail("Release not found.");
				if (!release.Active) return Fail("This release is no longer active.");
				if (release.ExpireOn <= DateTime.Now) return Fail("This release has expired.");
				accountId = release.AccountKey;
			} else if (!user.NonReleaseCard) {
				return Fail("You may only generate cards from a release.");
			}
			var account = data.AccountOf(accountId);
			if (account == null || account.HolderKey != user.HolderKey)
				return Fail("Account not found.");
			string cardKey = Empty(cardId) ? (release != null && !Empty(release.CardKey) ? release.CardKey : account.CardKey) : cardId;
			string error = CheckAmount(user, amount, cardKey);
			var values = new List<Udf>();
			error ??= CheckUdfs(data.HolderOf(account.HolderKey).Udfs, udfs, values);
			if (error != null)
				return Fail(error);

			var order = new Order {
				Key = (data.Orders.Select(o => int.TryParse(o.Key, out var k) ? k : 0).DefaultIfEmpty(1000).Max() + 1).ToString(),
				AccountKey = account.Key, CardKey = Empty(cardKey) ? "0" : cardKey, ReleaseKey = release?.Key ?? "0", MerchantKey = release?.MerchantKey,
				UserKey = user.Key, PaymentKey = NewPaymentKey(), Amount = amount, CreatedAt = DateTime.Now,
				ExpireOn = release?.ExpireOn ?? DateTime.Today.AddDays(7), Udfs = values, AuthStatus = "Pending"
			};
			if (!Empty(receiptImage) && data.Objects.ContainsKey(receiptImage))
				order.Receipts.Add(receiptImage);	// a receipt uploaded before the card
			data.Orders.Add(order);
			if (release != null && release.TypeCode != 1)
				release.Active = false;	// a single-use release is spent by its card
			Console.WriteLine($"CARD order {order.Key} payment {order.PaymentKey} amount {amount:0.00} for {user.UserName}" + (release != null ? " from release " + release.Number : ""));
			return new { Valid = true, OrderKey = order.Key, PaymentKey = order.PaymentKey, Image = CardImage.Compressed };
		}

		string NewPaymentKey()
		{
			string key;
			do key = "4000" + random.Next(10000000, 100000000);
			while (data.Orders.Any(o => o.PaymentKey == key));
			return key;
		}

		IEnumerable<Release> ActiveReleases(User user) => data.Releases.Where(r => r.UserKey == user.Key && r.Active && r.ExpireOn > DateTime.Now);

		Release OwnRelease(User user, string key) => data.Releases.FirstOrDefault(r => r.Key == key && r.UserKey == user.Key);

		Order OwnOrder(User user, string key) => data.Orders.FirstOrDefault(o => o.Key == key && o.UserKey == user.Key);

		Order OwnCard(User user, string paymentKey) => data.Orders.FirstOrDefault(o => o.PaymentKey == paymentKey && o.UserKey == user.Key);

		object ReleaseView(Release r)
		{
			var m = data.MerchantOf(r.MerchantKey);
			var holder = data.HolderOf(data.AccountOf(r.AccountKey)?.HolderKey);
			return new {
				r.Key, r.AccountKey, r.CardKey, r.MerchantKey, r.UserKey, r.Active, r.Number, r.Amount, r.ArrivalAt, r.ExpireOn, r.TypeCode,
				Udfs = Merge(holder.Udfs, r.Udfs), r.Note, Merchant = m?.Name, m?.Icao, m?.City
			};
		}

		object GetOrders(User user, string userId, double latitude, double longitude)
		{
			if (userId != user.Key)
				return Fail("User mismatch.");
			var orders = data.Orders.Where(o => o.UserKey == user.Key).OrderByDescending(o => o.CreatedAt);
			return new { Valid = true, Orders = orders.Select(o => OrderView(o, latitude, longitude, false)).ToList() };
		}

		// Distance in miles from the caller's position to the order's merchant (orders without one are "not near").
		object OrderView(Order o, double? latitude, double? longitude, bool withImages)
		{
			var m = data.MerchantOf(o.MerchantKey);
			var account = data.AccountOf(o.AccountKey);
			double distance = m == null ? double.MaxValue : latitude == null ? 0 : Miles(latitude.Value, longitude.Value, m.Latitude, m.Longitude);
			return new {
				o.Key, o.AccountKey, o.CardKey, o.ReleaseKey, o.MerchantKey, o.UserKey, o.PaymentKey, o.Amount, o.ExpireOn,
				Udfs = Merge(data.HolderOf(account?.HolderKey).Udfs, o.Udfs), Distance = distance, o.CreatedAt,
				Receipts = o.Receipts.Select(k => new {
					Key = k, FileFull = k, FileShow = k.StartsWith("aws:") ? k.Substring(4) : k,
					FileImage = withImages && data.Objects.TryGetValue(k, out var bytes) ? bytes : null
				}).ToList(),
				Merchant = m?.Name, m?.Icao, m?.City, o.AuthStatus
			};
		}

		static double Miles(double lat1, double lon1, double lat2, double lon2)
		{
			double rad(double d) => d * Math.PI / 180;
			double a = Math.Pow(Math.Sin(rad(lat2 - lat1) / 2), 2) + Math.Cos(rad(lat1)) * Math.Cos(rad(lat2)) * Math.Pow(Math.Sin(rad(lon2 - lon1) / 2), 2);
			return Math.Round(2 * 3958.8 * Math.Asin(Math.Sqrt(a)), 2);
		}

		object SaveOrderInfo(User user, string orderId, JArray udfs, decimal amount)
		{
			var o = OwnOrder(user, orderId);
			if (o == null)
				return Fail("Order not found.");
			var values = new List<Udf>();
			string error = CheckAmount(user, amount, o.CardKey) ?? CheckUdfs(data.HolderOf(data.AccountOf(o.AccountKey)?.HolderKey).Udfs, udfs, values);
			if (error != null)
				return Fail(error);
			o.Amount = amount;
			o.Udfs = values;
			Console.WriteLine($"ORDER {o.Key} saved: amount {amount:0.00}, " + string.Join(", ", values.Select(v => v.Id + "=" + v.Value)));
			return new { Valid = true };
		}

		object UpdateReceipt(User user, string orderId, string image)
		{
			var o = OwnOrder(user, orderId);
			if (o == null)
				return Fail("Order not found.");
			if (image == null || !data.Objects.ContainsKey(image))
				return Fail("Receipt image not found.");
			if (!o.Receipts.Contains(image))
				o.Receipts.Add(image);
			Console.WriteLine($"RECEIPT {image} added to order {o.Key}");
			return new { Valid = true };
		}

		object Share(User user, string paymentKey, string address, bool fax)
		{
			var o = OwnCard(user, paymentKey);
			if (o == null)
				return Fail("Card not found.");
			address = (address ?? "").Trim();
			if (fax ? !(address.Length == 11 && address.All(char.IsDigit)) : !address.Contains('@'))
				return Fail(fax ? "Invalid fax number." : "Invalid email address.");
			Send($"{(fax ? "FAX" : "EMAIL")} to {address}: virtual card {paymentKey} (order {o.Key}, ${o.Amount:0.00}) from {user.Name}");
			return new { Valid = true };
		}

		// S3 PutObject into the receipt bucket; false: no such bucket.
		public bool PutObject(string bucket, string key, byte[] body)
		{
			if (bucket != data.ReceiptBucket)
				return false;
			data.Objects[key] = body;
			Console.WriteLine($"S3 PUT {bucket}/{key} ({body.Length} bytes)");
			return true;
		}
	}
}
