/*
 * Gets the device position when it can, then requests the user's orders for that point through
 * RequestHelper. Each order is mapped into a CiSortableItem, and the results replace
 * TransactionList with a change notification. The returned result carries only the request's Valid
 * flag and message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using VelsaTix.Helpers;
using VelsaTix.Models;
using VelsaTix.Pages;
using VelsaTix.ViewModels;
using Xamarin.Forms;

namespace VelsaTix.ViewModels
{
  public class TransactionsViewModel : BaseViewModel, INotifyPropertyChanged
  {
    List<CiSortableItem> transactionList = new List<CiSortableItem>();

    public List<CiSortableItem> TransactionList
    {
      get { return transactionList; }
      set
      {
        transactionList = value;
        OnPropertyChanged("TransactionList");
      }
    }

    public async Task<PResultBase> GetTransactions(BaseContentPage page, string userId)
    {
      var processedList = new List<CiSortableItem>();

      // Coordinates stay 0.0 when geolocation is unsupported, unavailable, returns no position or
      // throws, and the order request still goes out with those zeros.
      var latitude = 0.0d;
      var longitude = 0.0d;
      try
      {
        //Grab the user's location
        if (Plugin.Geolocator.CrossGeolocator.IsSupported)
        {
          if (Plugin.Geolocator.CrossGeolocator.Current != null && Plugin.Geolocator.CrossGeolocator.Current.IsGeolocationAvailable)
          {
            var locator = Plugin.Geolocator.CrossGeolocator.Current;
            locator.DesiredAccuracy = 50;

            // Waits at most five seconds for a position.
            var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(5));
            if (position != null)
            {
              latitude = position.Latitude;
              longitude = position.Longitude;
            }
          }
        }
      }
      catch (Exception e)
      {
        // A location failure is logged and does not stop the order request.
        RequestHelper.LogData("Error", "Copilot", "TransactionsViewModel.GetTransactions", e.Message, e.StackTrace);
      }

      var result = await RequestHelper.GetOrders(page, userId, latitude, longitude);
      if (result.Valid)
      {
        foreach (var item in result.Orders)
        {
          try
          {
            var udfs = item.Udfs;
            var udfIndex = getUdfIndex(udfs);
            // Searching again from one past the first match finds the second valued UDF. When none
            // matched, both indexes are -1 and the UDF fields end up empty.
            var udfIndex2 = getUdfIndex(udfs, udfIndex + 1);

            var udf1 = udfIndex > -1 ? udfs[udfIndex] : null;
            var udf2 = udfIndex2 > -1 && udfIndex != udfIndex2 ? udfs[udfIndex2] : null;

            // Amount shows two decimals, so 12.5 becomes 12.50. Orders whose ReleaseKey is null,
            // empty or "0" are labelled User Generated Card instead of showing the ICAO and city.
            // Pending orders get a gray status color and all others blue.
            var data = new CiSortableItem
            {
              Date = item.CreatedAt,
              Amount = String.Format("{0:0.00}", item.Amount),
              Image = "shell.png",
              Location = item.ReleaseKey != null && item.ReleaseKey != "" && item.ReleaseKey != "0" ? (item.Icao + " - " + item.City) : "User Generated Card",
              ArrivalDate = String.Format("{0:MMM dd, yyyy}", item.CreatedAt),
              Key = item.Key,
              PaymentKey = item.PaymentKey,
              TailNumber = GetUDFValueByTypeCode(udfs, 111),
              UdfName1 = udf1 != null ? udf1.Name : "",
              UdfValue1 = udf1 != null ? udf1.Value : "",
              UdfName2 = udf2 != null ? udf2.Name : "",
              UdfValue2 = udf2 != null ? udf2.Value : "",
              AuthStatus = item.AuthStatus,
              AuthStatusColor = item.AuthStatus == "Pending" ? "#D8D8D8" : "#218bff",
              CardKey = item.CardKey,
              Distance = item.Distance,
            };

            processedList.Add(data);
          }
          catch(Exception e)
          {
            // An order that throws while being mapped is written to the console and skipped.
            System.Console.WriteLine("Exception loading transactions: " + e.Message);
            System.Console.WriteLine(e.StackTrace);
          }
        }
      }

      // Replaced even when the request fails, leaving an empty list.
      TransactionList = processedList;

      return new PResultBase {
        Valid = result.Valid,
        Message = result.Message,
      };
    }

    /// <summary>
    /// Scans from index for the first non-null UDF that is not type 111 and has a value, returning
    /// -1 for a null list, a negative start or no match.
    /// </summary>
    private int getUdfIndex(List<PUdf> udfs, int index = 0)
    {
      var count = udfs != null && index >= 0? udfs.Count : 0;
      for (var i = index; i < count; i++)
      {
        var item = udfs[i];
        //Skip tail number, find first udf with value
        if (item != null && item.TypeCode != 111 && !string.IsNullOrEmpty(item.Value))
        {
          return i;
        }
      }
      return -1;
    }
  }
}
