/*
 * Fetches a user's releases through RequestHelper and flattens each one into a CiRelease for
 * display, exposed as ReleaseList with a change notification. For each release it picks the tail
 * number and the first two other UDFs that have values. It also picks the date label, the date and
 * the icon from the release type.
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
  public class ReleaseViewModel : BaseViewModel, INotifyPropertyChanged
  {
    List<CiRelease> releaseList = new List<CiRelease>();

    public List<CiRelease> ReleaseList
    {
      get { return releaseList; }
      set
      {
        releaseList = value;
        OnPropertyChanged("ReleaseList");
      }
    }

    public async Task<PResultBase> GetReleases(BaseContentPage page, string userId)
    {
      var processedList = new List<CiRelease>();
      var result = await RequestHelper.GetReleases(page, userId);
      if (result.Valid)
      {
        foreach (var item in result.Releases)
        {
          try
          {
            var udfs = item.Udfs;
            var udfIndex = getUdfIndex(udfs);
            // The second search begins just past the first hit. With UDFs [tail, empty, A, B] the
            // indexes are 2 and 3, and a release without two valued UDFs gets blank names and
            // values.
            var udfIndex2 = getUdfIndex(udfs, udfIndex + 1);

            var udf1 = udfIndex > -1 ? udfs[udfIndex] : null;
            var udf2 = udfIndex2 > -1 && udfIndex != udfIndex2 ? udfs[udfIndex2] : null;

            var data = new CiRelease();
            data.Key = item.Key;
            // Type code 1 shows the expiry date with the Open icon, and every other code shows the
            // arrival date with the Single Use icon.
            data.DateLabel = item.TypeCode == 1 ? "Exp: " : "ETA:";
            data.ArrivalAt = item.TypeCode == 1 ? item.ExpireOn : item.ArrivalAt;
            data.Location = item.Icao + " - " + item.City;
            data.TailNumber = GetUDFValueByTypeCode(udfs, 111);
            data.Udf1 = new PUdf()
            {
              Name = udf1 != null ? udf1.Name : "",
              Value = udf1 != null ? udf1.Value : "",
            };
            data.Udf2 = new PUdf()
            {
              Name = udf2 != null ? udf2.Name : "",
              Value = udf2 != null ? udf2.Value : "",
            };
            data.Icon =
                  item.TypeCode != 1 ? new CiIcon
                  {
                    Label = "Single Use",
                    Icon = "icon_singleUseCard.png",
                  } :
                  new CiIcon
                  {
                    Label = "Open",
                    Icon = "icon_openCard.png",
                  };

            processedList.Add(data);
          }
          catch (Exception e)
          {
            // A release that throws is written to the console and left out, and the rest are still
            // added.
            System.Console.WriteLine("Exception loading releases: " + e.Message);
            System.Console.WriteLine(e.StackTrace);
          }
        }
      }

      // Set even when the request fails, which clears the list to empty.
      ReleaseList = processedList;

      return new PResultBase
      {
        Valid = result.Valid,
        Message = result.Message,
      };
    }

    /// <summary>
    /// Returns the first index at or after index whose UDF is non-null, is not type 111 and has a
    /// value. A null list or a negative start gives -1.
    /// </summary>
    private int getUdfIndex(List<PUdf> udfs, int index = 0)
    {
      var count = udfs != null && index >= 0 ? udfs.Count : 0;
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
