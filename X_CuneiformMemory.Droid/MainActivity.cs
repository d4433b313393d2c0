/*
 * Android entry activity that starts Xamarin.Forms with itself and its saved state, then loads
 * App.
 */
using Android.OS;

namespace X_CuneiformMemory.Droid
{
	public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
			LoadApplication(new App());
		}
	}
}
