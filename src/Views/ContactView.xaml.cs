/*
 * A page whose code redirects to the main page once after launch or activation, and whose button
 * opens the app's store page.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

using CallMeNow.ViewModels;

namespace CallMeNow.Views
{
	public partial class ContactView : PhoneApplicationPage
	{
		public ContactView()
		{
			InitializeComponent();
			Loaded += ContactView_Loaded;
		}

		void ContactView_Loaded(object sender, RoutedEventArgs e)
		{
			// Clearing the flag first means pages loaded after this one do not redirect again.
			if (App.JustLoaded)
			{
				App.JustLoaded = false;
				ViewModelLocator.GetInstance<MainPageVM>().NavigateToCommand.Execute("/MainPage.xaml");
			}
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			var task = new MarketplaceDetailTask();
			task.Show();
		}
	}
}
