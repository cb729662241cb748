using System;
using System.Windows;
using System.Windows.Navigation;
using GalaSoft.MvvmLight.Command;
using Microsoft.Phone.Controls;

namespace WankoSoftUtils.Navigation
{
	/// <summary>
	/// A view model that navigates the app's frame.
	/// </summary>
	public class ViewModelBase : GalaSoft.MvvmLight.ViewModelBase
	{
		/// <summary>
		/// When true, the page that was left is taken off the back stack once the navigation completes.
		/// </summary>
		public bool RemoveBackEntry { get; set; }

		/// <summary>
		/// Navigates to the relative URI it is given, e.g. "/MainPage.xaml".
		/// </summary>
		public RelayCommand<string> NavigateToCommand { get; private set; }

		public ViewModelBase()
		{
			NavigateToCommand = new RelayCommand<string>(NavigateTo);
		}

		private void NavigateTo(string uri)
		{
			PhoneApplicationFrame frame = (PhoneApplicationFrame)Application.Current.RootVisual;
			if (RemoveBackEntry)
			{
				NavigatedEventHandler removeBackEntry = null;
				removeBackEntry = (sender, e) =>
				{
					frame.Navigated -= removeBackEntry;
					frame.RemoveBackEntry();
				};
				frame.Navigated += removeBackEntry;
			}
			frame.Navigate(new Uri(uri, UriKind.Relative));
		}
	}
}
