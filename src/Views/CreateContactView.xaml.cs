/*
 * Edits the caller's name, number and picture on a private CallingPersonVM copy, so changes reach
 * the shared instance only when Save is pressed. Both Save and Cancel return to the settings page,
 * and nothing is persisted here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CallMeNow.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using WankoSoftUtils.Helpers;
using WankoSoftUtils.Navigation;

using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight;
using Microsoft.Devices;

namespace CallMeNow.Views
{
	public partial class CreateContactView : PageBase
	{
		private CallingPersonVM ViewModel = new CallingPersonVM();

		public CreateContactView()
		{
			InitializeComponent();

			var data = ViewModelLocator.GetInstance<CallingPersonVM>();
			ViewModel.Name = data.Name;
			ViewModel.Number = data.Number;
			ViewModel.Picture = data.Picture;

			DataContext = ViewModel;
		}

		void Save_Click(object sender, EventArgs e)
		{
			var data = ViewModelLocator.GetInstance<CallingPersonVM>();
			data.Name = ViewModel.Name;
			data.Number = ViewModel.Number;
			data.Picture = ViewModel.Picture;
			ViewModelLocator.GetInstance<MainPageVM>().NavigateToCommand.Execute("/Views/SettingsPageView.xaml");
		}

		void Cancel_Click(object sender, EventArgs e)
		{
			ViewModelLocator.GetInstance<MainPageVM>().NavigateToCommand.Execute("/Views/SettingsPageView.xaml");
		}

		private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			// TextBox bindings normally update the source on focus loss; pushing each keystroke to
			// the source lets a Save pressed while the box still has focus see the latest text.
			BindingExpression binding = (sender as TextBox).GetBindingExpression(TextBox.TextProperty);
			if (binding != null) binding.UpdateSource();
		}
	}
}
