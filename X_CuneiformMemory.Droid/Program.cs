namespace X_CuneiformMemory.Droid
{
	/// <summary>
	/// The start: opens the app as the device does, which shows the main page, then closes it, so
	/// the app sleeps and stores its settings and selected signs.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			var activity = new MainActivity();
			activity.Start();
			activity.Stop();
		}
	}
}
