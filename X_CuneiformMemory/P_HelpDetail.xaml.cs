using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace X_CuneiformMemory
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class P_HelpDetail : ContentPage
	{
		public P_HelpDetail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Outside Android, the flow direction is read from App.GetFlowDirection on every
		/// appearance rather than once at construction.
		/// </summary>
		protected override void OnAppearing()
		{
			base.OnAppearing();

			if (Device.RuntimePlatform != Device.Android)
			{
				FlowDirection = App.GetFlowDirection();
			}
		}

		/// <summary>
		/// Runs when a label's binding context changes; outside Android it aligns that label's text
		/// using App.GetTextAlignment.
		/// </summary>
		void Label_BindingContextChanged(object sender, System.EventArgs e)
		{
			if (Device.RuntimePlatform != Device.Android)
			{
				(sender as Label).HorizontalTextAlignment = App.GetTextAlignment();
			}
		}
	}
}
