/*
 * A page that, right after launch or activation, forwards to the main page and clears the flag, so
 * it forwards only once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

using CallMeNow.ViewModels;

namespace CallMeNow.Views
{
	public partial class BlackPage : PhoneApplicationPage
	{
		public BlackPage()
		{
			InitializeComponent();
			this.Loaded += BlackPage_Loaded;
		}

		void BlackPage_Loaded(object sender, RoutedEventArgs e)
		{
			if (App.JustLoaded)
			{
				App.JustLoaded = false;
				ViewModelLocator.GetInstance<MainPageVM>().NavigateToCommand.Execute("/MainPage.xaml");
			}
		}

		protected override void OnNavigatedFrom(NavigationEventArgs e)
		{
			// Drops the newest back-stack entry each time the page is left.
			base.NavigationService.RemoveBackEntry();
			base.OnNavigatedFrom(e);
		}
	}
}
