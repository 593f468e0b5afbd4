using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using VelsaTix.Models;

namespace VelsaTix.ViewModels
{
  public class BaseViewModel : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    // Value of the first UDF of the given type code (e.g. 111 = tail number), "" when there is none.
    protected string GetUDFValueByTypeCode(List<PUdf> udfs, int typeCode)
    {
      // A null list and null entries are skipped; when several match, the first in list order
      // wins.
      var udf = udfs?.FirstOrDefault(u => u != null && u.TypeCode == typeCode);
      return udf?.Value ?? "";
    }
  }
}
