// Stand-in for Xamarin.Forms.DataGrid: the component's start-up call (the app shows no grid).
namespace Xamarin.Forms.DataGrid
{
	public static class DataGridComponent
	{
		public static void Init () { }
	}
}
