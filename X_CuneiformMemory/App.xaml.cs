/*
 * Starts the app and keeps user state between runs. The constructor restores the settings or sets
 * defaults before it builds the first page. OnStart loads the sign catalogue and marks the saved
 * signs as selected again. OnSleep writes the settings and the selected ids back to the Properties
 * store. The static fields _gameData, _mySettings and _cuneiform are shared across the app, and
 * the localisation helpers read _mySettings.sprache, so they rely on the constructor having set
 * it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace X_CuneiformMemory
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : Application
	{
		public static Game _gameData;
		public static AppSettings _mySettings;
		public static List<Cuneiform> _cuneiform;
		/// <summary>
		/// Ids of the signs the user marked as selected; OnSleep rebuilds this list each time.
		/// </summary>
		List<string> toLearn;
		/// <summary>
		/// Signs that CheckUniq has already seen during this load.
		/// </summary>
		List<string> checkedCuneis = new List<string>();
		
		public App()
		{
            // Stored settings are used first; a null result or empty fields are refilled with en
            // and Sumero-Akkadian.
            if (Current.Properties.ContainsKey("appSettings"))
			{
				_mySettings = JsonConvert.DeserializeObject<AppSettings>(Current.Properties["appSettings"] as string);
				if(_mySettings == null)
				{
					_mySettings = new AppSettings {sprache = "en", dialect = "Sumero-Akkadian"};
				}
				if(string.IsNullOrEmpty(_mySettings.sprache))
				{
					_mySettings.sprache = "en";
				}
				if(string.IsNullOrEmpty(_mySettings.dialect))
				{
					_mySettings.dialect = "Sumero-Akkadian";
				}
			}
			else
            {
            	// With no stored settings, the device language is kept only if it is ar, en or de;
            	// fr, for example, falls back to en.
            	var lang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            	lang = new List<string> {"ar", "en", "de"}.Contains(lang) ? lang : "en"; 
                _mySettings = new AppSettings {sprache = lang, dialect = "Sumero-Akkadian"};
			}

			InitializeComponent();
			MainPage = new NavigationPage(new MainPage());
		}

		protected override async void OnStart()
        {
            _gameData = new Game {description = "Test game ...", cols = 4, rows = 4};
			
			// Duplicates are removed before sorting, so when two entries share a sign, the one
			// listed first in the XML is kept.
			_cuneiform = (await XStorage.GetEmbeddedXML<List<Cuneiform>>("KeilschriftSymbole.xml"))
			.Where(c => CheckUniq(c.cuneiform)).OrderBy(c => c.name).ToList();

            if (Current.Properties.ContainsKey("toLearn"))
			{
				toLearn = JsonConvert.DeserializeObject<List<string>>(Current.Properties["toLearn"] as string);
			}
			else
			{
				toLearn = new List<string>();
			}

			// Each catalogue sign whose id was saved gets selected = true again.
			if(toLearn.Count > 0)
			{
				foreach (var c in _cuneiform)
				{
					if(toLearn.Contains(c.id))
					{
						c.selected = true;
					}
				}
			}
        }

		/// <summary>
		/// Returns true the first time a sign is seen and records it; for the signs A, B, A the
		/// results are true, true, false.
		/// </summary>
		private bool CheckUniq(string zeichen)
		{
			if(checkedCuneis.Contains(zeichen))
			{
				return false;
			}
			checkedCuneis.Add(zeichen);
			return true;
		}

		protected override void OnSleep()
		{
			Current.Properties["appSettings"] = JsonConvert.SerializeObject(_mySettings);
			toLearn = new List<string>();
			foreach (var c in _cuneiform)
			{
				if(c.selected)
				{
					toLearn.Add(c.id);
				}
			}
			
            Current.Properties["toLearn"] = JsonConvert.SerializeObject(toLearn);
			Current.SavePropertiesAsync();
		}

		protected override void OnResume()
		{
		}
		
		public static string GetResxText(string text)
		{
			var rm = new System.Resources.ResourceManager(typeof(ResX.MyResources));
			return rm.GetString(text, new CultureInfo(_mySettings.sprache));
		}

		internal static TextAlignment GetTextAlignment()
		{
			var rm = new System.Resources.ResourceManager(typeof(ResX.MyResources));
			// The current language's flowDirection resource decides: a value containing ToLeft
			// gives end alignment.
			if(rm.GetString("flowDirection", new CultureInfo(_mySettings.sprache)).Contains("ToLeft"))
			{
				return TextAlignment.End;
			}
			return TextAlignment.Start;
		}

		internal static FlowDirection GetFlowDirection()
		{
			var rm = new System.Resources.ResourceManager(typeof(ResX.MyResources));
			// The same resource check as above gives right-to-left flow when the value contains
			// ToLeft.
			if(rm.GetString("flowDirection", new CultureInfo(_mySettings.sprache)).Contains("ToLeft"))
			{
				return FlowDirection.RightToLeft;
			}
			return FlowDirection.LeftToRight;
		}
	}
}
