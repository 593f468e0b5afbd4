/*
 * Data shapes exchanged with the server: entities for users, accounts, releases, card orders,
 * custom fields, receipts and tokens, plus result wrappers. Every result wrapper derives from
 * PResultBase and adds its own payload. No JSON attributes are applied, so members bind by
 * Newtonsoft.Json's default name matching. Callers check Valid before using the payload, as
 * ViewOrders and AuthManager do.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VelsaTix.Models
{
    /// <summary>
    /// AccountKeys stays null when the field is absent from the JSON, since Newtonsoft.Json leaves
    /// missing members at their defaults.
    /// </summary>
    public class PUser
    {
        public string Key { get; set; }
        public string HolderKey { get; set; }
        public string[] AccountKeys { get; set; }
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
    }

    public class PHolderAccount
    {
        public string Key { get; set; }
        public string CardKey { get; set; }
        public string Logo { get; set; }
        public string Name { get; set; }
    }

    public class PRelease
    {
        public string Key { get; set; }
        public string AccountKey { get; set; }
        public string CardKey { get; set; }
        public string MerchantKey { get; set; }
        public string UserKey { get; set; }
        public bool Active { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Amount is a decimal here, unlike the string Amount that CiSortableItem carries for
        /// display and search.
        /// </summary>
        public decimal Amount { get; set; }
        public DateTime ArrivalAt { get; set; }
        public DateTime ExpireOn { get; set; }
        public int TypeCode { get; set; }
        public List<PUdf> Udfs { get; set; }
        public string Note { get; set; }
        public string Merchant { get; set; }
        public string Icao { get; set; }
        public string City { get; set; }
    }

    public class PCardOrder
    {
        public string Key { get; set; }
        public string AccountKey { get; set; }
        public string CardKey { get; set; }
        public string ReleaseKey { get; set; }
        public string MerchantKey { get; set; }
        public string UserKey { get; set; }
        public string PaymentKey { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// This is nullable, while PRelease.ExpireOn is not, so an order can carry no expiry date
        /// at all.
        /// </summary>
        public DateTime? ExpireOn { get; set; }
        public List<PUdf> Udfs { get; set; }
        public PDeliveryMode DeliveryMode { get; set; }
        public string DeliveryAddress { get; set; }
        public double Distance { get; set; }
        public DateTime CreatedAt { get; set; }
        public List<PReceipt> Receipts { get; set; }
        public string Merchant { get; set; }
        public string Icao { get; set; }
        public string City { get; set; }
        public string AuthStatus { get; set; }
    }

    public class PCardOffline {
        public string OrderKey { get; set; }
        public string Action { get; set; }
        public string Image { get; set; }
        public string Init { get; set; }
        public string Key { get; set; }
    }

    /// <summary>
    /// CiRelease holds two of these as Udf1 and Udf2, while PRelease and PCardOrder carry a list of
    /// them.
    /// </summary>
    public class PUdf
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public int Length { get; set; }
        public bool Required { get; set; }
        public int TypeCode { get; set; }
        public int DataType { get; set; }
    }

    public class PReceipt
    {
        public string Key { get; set; }
        public string FileFull { get; set; }
        public string FileShow { get; set; }
        /// <summary>
        /// Newtonsoft.Json reads and writes a byte array as a base64 string.
        /// </summary>
        public byte[] FileImage { get; set; }
    }

    /// <summary>
    /// On failure, ViewOrders shows Message to the user, and AuthManager applies a refresh only
    /// when Valid is true.
    /// </summary>
    public class PResultBase
    {
        public bool Valid { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
    }

    public class PResultCount : PResultBase
    {
        public int Count { get; set; }
    }

    public class PResultCardImage : PResultBase
    {
        public string OrderKey { get; set; }
        public string PaymentKey { get; set; }
        public string PaymentUrl { get; set; }
        public string Image { get; set; }
    }

    public class PResultCardOrder : PResultBase
    {
        public PCardOrder Order { get; set; }
    }

    public class PResultRelease : PResultBase
    {
        public PRelease Release { get; set; }
    }

    public class PResultAccounts : PResultBase
    {
        public List<PHolderAccount> Accounts { get; set; }
    }

    public class PResultReleases : PResultBase
    {
        public List<PRelease> Releases { get; set; }
    }

    public class PResultCardOrders : PResultBase
    {
        /// <summary>
        /// This is a public field rather than a property; Newtonsoft.Json still populates public
        /// fields by default.
        /// </summary>
        public List<PCardOrder> Orders;
    }

    public class PResultUdfs : PResultBase
    {
        public List<PUdf> Udfs { get; set; }
    }

    public class PResultReceipts : PResultBase
    {
        public List<PReceipt> Receipts { get; set; }
    }

    public class PResultLogin : PResultBase
    {
        public PUser User { get; set; }
        public PAuthData Auth { get; set; }
        public PCardOffline Card { get; set; }
    }

    public class PResultVersion : PResultBase
    {
        public bool ForceUpgrade { get; set; }
        public bool RecommendUpgrade { get; set; }
    }

    public class PResultRefresh : PResultBase
    {
        public PAuthData Auth { get; set; }
    }

    public class PAuthData
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }

        /// <summary>
        /// AuthManager.Init adds this value as minutes to the current time, so 60 gives an expiry
        /// one hour from now.
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// AuthManager.AuthorizationHeader places this value directly before the access token.
        /// </summary>
        public string TokenType { get; set; }
    }
}
