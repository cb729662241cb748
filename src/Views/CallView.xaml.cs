/*
 * Call page code-behind: it keeps the back stack empty on both navigation and load, and replaces
 * the Back key with a navigation to the main page.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using CallMeNow.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using WankoSoftUtils.Navigation;

namespace CallMeNow.Views
{
	public partial class CallView : PageBase
	{
		public CallView()
		{
			InitializeComponent();
			Loaded += CallView_Loaded;
		}

		protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
		{
			if (App.JustLoaded) //entro nell'applicazione da installazione
			{
				App.JustLoaded = false;
				(this.DataContext as CallVM).ExitHack();
			}
			while (this.NavigationService.BackStack.Any())
				this.NavigationService.RemoveBackEntry();
		}

		void CallView_Loaded(object sender, RoutedEventArgs e)
		{
			while (this.NavigationService.BackStack.Any())
				this.NavigationService.RemoveBackEntry();
		}

		protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
		{
			(this.DataContext as CallVM).NavigateToCommand.Execute("/MainPage.xaml");
			// Cancelling the default Back stops the frame from popping the page itself; with the
			// back stack emptied, that pop would leave the app.
			e.Cancel = true;
		}
	}
}
