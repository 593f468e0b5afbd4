// Working replacement for the app's web service: the in-memory store, loaded from data.json at start (nothing is written back).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace PilotService
{
	public class Store
	{
		public string ApiMinimum { get; set; }
		public string ApiCurrent { get; set; }
		public int TokenMinutes { get; set; } = 60;
		public int RefreshMinutes { get; set; } = 7 * 24 * 60;
		public int ResetMinutes { get; set; } = 24 * 60;
		public string ReceiptBucket { get; set; }
		public List<Holder> Holders { get; set; } = new List<Holder>();
		public List<Account> Accounts { get; set; } = new List<Account>();
		public List<User> Users { get; set; } = new List<User>();
		public List<Merchant> Merchants { get; set; } = new List<Merchant>();
		public List<Release> Releases { get; set; } = new List<Release>();
		public List<Order> Orders { get; set; } = new List<Order>();
		/// <summary>
		/// Receipt uploads are kept only in this dictionary: they are never read from data.json and
		/// are lost when the process stops, whereas S3 keeps stored objects.
		/// </summary>
		[JsonIgnore] public Dictionary<string, byte[]> Objects { get; } = new Dictionary<string, byte[]>();

		// Seed dates are relative to today, so the data stays current.
		public static Store Load(string path)
		{
			var store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(path));
			var today = DateTime.Today;
			DateTime at(double days) => today.AddMinutes(Math.Round(days * 24 * 60));
			foreach (var r in store.Releases) {
				r.ArrivalAt = at(r.ArrivalInDays);
				r.ExpireOn = at(r.ExpiresInDays);
			}
			foreach (var o in store.Orders) {
				o.CreatedAt = at(-o.CreatedDaysAgo);
				o.ExpireOn = o.ExpiresInDays.HasValue ? at(o.ExpiresInDays.Value) : (DateTime?)null;
			}
			foreach (var u in store.Users) {
				u.OfflineInit = Service.NewId().Substring(0, 16);
				u.OfflineKey = Service.NewId();
			}
			return store;
		}

		public Holder HolderOf(string key) => Holders.FirstOrDefault(h => h.Key == key) ?? new Holder { Key = key };
		public Account AccountOf(string key) => Accounts.FirstOrDefault(a => a.Key == key);
		public Merchant MerchantOf(string key) => Merchants.FirstOrDefault(m => m.Key == key);
	}

	public class Holder
	{
		public string Key { get; set; }
		public List<Udf> Udfs { get; set; } = new List<Udf>();
	}

	public class Account
	{
		public string Key { get; set; }
		public string HolderKey { get; set; }
		public string CardKey { get; set; }
		public string Logo { get; set; }
		public string Name { get; set; }
	}

	public class User
	{
		public string Key { get; set; }
		public string UserName { get; set; }
		public string PasswordHash { get; set; }
		public string HolderKey { get; set; }
		public string Name { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
		public string Note { get; set; }
		public decimal AuthLimit { get; set; }
		public bool NonReleaseCard { get; set; }
		public bool ForceLimitAmount { get; set; }
		public bool ReceiptUpload { get; set; }
		public bool HideEmailFax { get; set; }
		public bool DefaultLimitAmount { get; set; }
		public bool OfflineCard { get; set; }
		public bool OfflineRelease { get; set; }
		public string Image { get; set; }
		public string OfflineCardOrder { get; set; }
		[JsonIgnore] public string OfflineInit { get; set; }
		[JsonIgnore] public string OfflineKey { get; set; }
		[JsonIgnore] public List<string> DeviceTokens { get; } = new List<string>();
	}

	public class Merchant
	{
		public string Key { get; set; }
		public string Name { get; set; }
		public string Icao { get; set; }
		public string City { get; set; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	// A UDF definition (holder) or a value (release, order: Id and Value only).
	public class Udf
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Value { get; set; }
		public int Length { get; set; }
		public bool Required { get; set; }
		public int TypeCode { get; set; }
		public int DataType { get; set; }	// 1 text, 2 date (MM/dd/yyyy), 3 number
	}

	public class Release
	{
		public string Key { get; set; }
		public string AccountKey { get; set; }
		public string CardKey { get; set; }
		public string MerchantKey { get; set; }
		public string UserKey { get; set; }
		public bool Active { get; set; }
		public string Number { get; set; }
		public decimal Amount { get; set; }
		public double ArrivalInDays { get; set; }
		public double ExpiresInDays { get; set; }
		public int TypeCode { get; set; }	// 1 open, 2 single use
		public List<Udf> Udfs { get; set; } = new List<Udf>();
		public string Note { get; set; }
		[JsonIgnore] public DateTime ArrivalAt { get; set; }
		[JsonIgnore] public DateTime ExpireOn { get; set; }
	}

	public class Order
	{
		public string Key { get; set; }
		public string AccountKey { get; set; }
		public string CardKey { get; set; }
		public string ReleaseKey { get; set; }
		public string MerchantKey { get; set; }
		public string UserKey { get; set; }
		public string PaymentKey { get; set; }
		public decimal Amount { get; set; }
		public double CreatedDaysAgo { get; set; }
		public double? ExpiresInDays { get; set; }
		public List<Udf> Udfs { get; set; } = new List<Udf>();
		public string AuthStatus { get; set; }
		public List<string> Receipts { get; set; } = new List<string>();
		[JsonIgnore] public DateTime CreatedAt { get; set; }
		[JsonIgnore] public DateTime? ExpireOn { get; set; }
	}
}
