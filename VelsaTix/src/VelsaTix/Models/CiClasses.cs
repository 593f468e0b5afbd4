/*
 * Client-side models: the S3 upload result, plus shapes for cookies, icons, pending offline
 * receipts, releases, and the flat order rows that the order history page searches, sorts and
 * groups.
 */
using System;

namespace VelsaTix.Models
{
    /// <summary>
    /// Returned by AmazonS3Helper. When Valid is false, Message holds the exception text or "Not
    /// initialized".
    /// </summary>
    public class CiAmazonResponse
    {
        public bool Valid;
        public string Message;
    }

    public class CiCookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Path { get; set; }
        public DateTime? Expires { get; set; }
    }

    public class CiIcon
    {
        public string Label { get; set; }
        public string Icon { get; set; }
    }

    public class CiOfflineReceipt
    {
        public string CardKey { get; set; }
        public string MobileId { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        public bool Uploaded { get; set; }

        /// <summary>
        /// A receipt built here always starts with Uploaded set to false.
        /// </summary>
        public CiOfflineReceipt(string cardKey, string mobileId, string name, string path)
        {
            CardKey = cardKey;
            MobileId = mobileId;
            Name = name;
            Path = path;
            Uploaded = false;
        }
    }

    public class CiRelease {
        public string Key { get; set; }
        public string DateLabel { get; set; }
        public DateTime ArrivalAt { get; set; }
        public string Location { get; set; }
        public string TailNumber { get; set; }
        public PUdf Udf1 { get; set; }
        public PUdf Udf2 { get; set; }
        public CiIcon Icon { get; set; }
        public string AuthStatus { get; set; }
    }

    /// <summary>
    /// On the order history page, Date drives ordering and day grouping, and Distance is kept only
    /// below 100 and grouped by its exact value. The string fields are what the text search matches
    /// against.
    /// </summary>
    public class CiSortableItem
    {
        public string Key { get; set; }
        public string CardKey { get; set; }
        public string Amount { get; set; }
        public DateTime Date { get; set; }
        public string ArrivalDate { get; set; }
        public string Image { get; set; }
        public string Merchant { get; set; }
        public string Location { get; set; }
        public string UdfName1 { get; set; }
        public string UdfName2 { get; set; }
        public string UdfValue1 { get; set; }
        public string UdfValue2 { get; set; }
        public string PaymentKey { get; set; }
        public string TailNumber { get; set; }
        public string AuthStatus { get; set; }
        public string AuthStatusColor { get; set; }
        public double Distance { get; set; }
    }
}
