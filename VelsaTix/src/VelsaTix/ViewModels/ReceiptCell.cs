/*
 * View cell holding a receipt's Id and two file name strings.
 */
using Xamarin.Forms;

namespace VelsaTix.ViewModels
{
  class ReceiptCell: ViewCell
  {
    public int Id { get; set; }
    public string File_Full { get; set; }
    public string File_Show { get; set; }
  }
}
