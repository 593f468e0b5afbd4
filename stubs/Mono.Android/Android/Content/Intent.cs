// Stand-in for Mono.Android: Android.Content.Intent (the action and data an activity is handed).
namespace Android.Content
{
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

		public Intent (string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		/// <summary>
		/// Unlike Mono.Android, has no setter.
		/// </summary>
		public string Action { get; }
		public Android.Net.Uri Data { get; }
	}
}
