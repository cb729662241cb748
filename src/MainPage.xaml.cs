/*
 * Code-behind for the start page. It forwards app-bar and tap events to the MainPageVM held in
 * DataContext, and on load shows the trial and first-run messages.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Marketplace;

using WankoSoftUtils.Helpers;
using WankoSoftUtils.Translations;
using WankoSoftUtils.Navigation;
using CallMeNow.ViewModels;

namespace CallMeNow
{
	public partial class MainPage : PageBase
	{
		MainPageVM vm { get { return DataContext as MainPageVM; } }

		public MainPage()
		{
			InitializeComponent();
			Loaded += MainPage_Loaded;
		}

		protected override void OnNavigatedTo(NavigationEventArgs e)
		{
			// Emptying the back stack makes this the bottom page, so Back from here leaves the app
			// rather than returning to an earlier page.
			while (this.NavigationService.BackStack.Any())
				this.NavigationService.RemoveBackEntry();
		}

		void MainPage_Loaded(object sender, RoutedEventArgs e)
		{
			// Clears the flag set at launch or activation, so pages loaded after this one no
			// longer redirect to the main page.
			if (App.JustLoaded)
				App.JustLoaded = false;

			if (ViewModelLocator.IsDemo)
			{
				MessageBox.Show(TranslationService.Default.GetTranslation("DEMO"));
			}

			// Missing settings count as a first run: the user is told, then sent to the settings
			// page to pick a contact.
			if (App.Settings == null || App.Settings.Firstrun)
			{
				MessageBox.Show(TranslationService.Default.GetTranslation("FIRST_RUN"));
				vm.NavigateToCommand.Execute("/Views/SettingsPageView.xaml");
			}
		}

		void Settings_Click(object sender, EventArgs e)
		{
			vm.GoToSettingsCommand.Execute(null);
		}

		void Start_Click(object sender, EventArgs e)
		{
			vm.StartCommand.Execute(null);
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			// With no content identifier set, the store opens the detail page of this app itself.
			var task = new MarketplaceDetailTask();
			task.Show();
		}

		void About_Click(object sender, EventArgs e)
		{
			vm.GoToAboutCommand.Execute(null);
		}

		private void Start_Tap(object sender, System.Windows.Input.GestureEventArgs e)
		{
			vm.StartCommand.Execute(null);
		}
	}
}
