/*
 * View cell carrying display strings for a transaction row: arrival date, city, ICAO, FBO name and
 * two UDF name/value pairs.
 */
using Xamarin.Forms;

namespace VelsaTix.ViewModels
{
  class TransactionCell: ViewCell
  {
    public string ArrivalDate { get; set; }
    public string City { get; set; }
    public string ICAO { get; set; }
    public string FBOName { get; set; }

    public string UDF1Name { get; set; }
    public string UDF2Name { get; set; }

    public string UDF1Value { get; set; }
    public string UDF2Value { get; set; }
  }
}
