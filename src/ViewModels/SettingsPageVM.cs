/*
 * Backs the settings page: it holds the delay before start and edits the shared CallingPersonVM
 * that stands for the caller. Picking a contact runs in two asynchronous steps, first the
 * phone-number chooser and then a contacts search by the chosen display name, whose result fills
 * name, number and picture. App.Settings is shared state and is created here when missing; the
 * default contact is written whenever no usable contact is found.
 */
using System;
using System.Linq;
using WankoSoftUtils.Navigation;
using GalaSoft.MvvmLight.Command;
using Microsoft.Phone.Tasks;
using System.Windows;
using Microsoft.Phone.UserData;
using System.Windows.Media.Imaging;
using WankoSoftUtils.Helpers;
using WankoSoftUtils.Translations;

namespace CallMeNow.ViewModels
{
	public class SettingsPageVM : ViewModelBase
	{
		public RelayCommand ChooseContactCommand { set; get; }
		public RelayCommand CreateContactCommand { set; get; }

		public CallingPersonVM CallingPerson { get { return ViewModelLocator.GetInstance<CallingPersonVM>(); } }

		/// <summary>
		/// Clamps to a floor of 5 in both directions: setting 3 stores 5, and a stored 2 reads back
		/// as 5.
		/// </summary>
		public double SecondiStart 
		{ 
			get 
			{
				if (App.Settings == null)
					App.Settings = new Settings() { SecondiStart = 5, };
				return (App.Settings.SecondiStart >= 5 ? App.Settings.SecondiStart : 5); 
			} 
			set 
			{
				if (App.Settings == null)
					App.Settings = new Settings() { SecondiStart = 5, };
				App.Settings.SecondiStart = value >= 5 ? value : 5; 
			} 
		}

		bool _canChooseContact = true;
		public SettingsPageVM()
		{
			ChooseContactCommand = new RelayCommand(ChooseContact, () => _canChooseContact);
			CreateContactCommand = new RelayCommand(CreateContact);

			// When no settings were loaded, a default contact is filled in and saved at once.
			if(App.Settings == null)
			{
				App.Settings = new Settings();
				GetDefaultContact();
			}
		}

		void ChooseContact()
		{
			// Disabling the command until Task_Completed re-enables it keeps the chooser from
			// being opened twice.
			_canChooseContact = false;
			ChooseContactCommand.RaiseCanExecuteChanged();
			PhoneNumberChooserTask task = new PhoneNumberChooserTask();
			task.Completed += Task_Completed;
			task.Show();
		}

		void CreateContact()
		{
			NavigateToCommand.Execute("/Views/CreateContactView.xaml");
		}

		/// <summary>
		/// The chooser can be opened again whatever it returned; a cancel leaves the contact as it is.
		/// The search by display name is what supplies the contact's picture.
		/// </summary>
		void Task_Completed(object sender, PhoneNumberResult e)
		{
			_canChooseContact = true;
			ChooseContactCommand.RaiseCanExecuteChanged();
			if (e.TaskResult != TaskResult.OK)
				return;
			Contacts contacts = new Contacts();
			contacts.SearchCompleted += new EventHandler<ContactsSearchEventArgs>(Contacts_SearchCompleted);
			contacts.SearchAsync(e.DisplayName, FilterKind.DisplayName, null);
		}

		void Contacts_SearchCompleted(object sender, ContactsSearchEventArgs e)
		{
			// With several matches, a name already set keeps the current contact unchanged; with
			// no name yet, the default contact is used.
			if (e.Results.Count() > 1)
			{
				if (CallingPerson.Name.Length > 0)
				{
					return;
				}

				GetDefaultContact();
				return;
			}
			else if (e.Results.Count() == 0)
			{
				GetDefaultContact();
				return;
			}

			// A contact without a number gets a random one: if Next(9999999, 99999999) returns
			// 12345678, the number is "012345678".
			if (e.Results.FirstOrDefault().PhoneNumbers.Count() == 0 || e.Results.FirstOrDefault().PhoneNumbers.FirstOrDefault().PhoneNumber == null)
			{
				CallingPerson.Number = "0" + new Random().Next(9999999, 99999999);
			}
			else
			{
				CallingPerson.Number = e.Results.FirstOrDefault().PhoneNumbers.FirstOrDefault().PhoneNumber;
			}
			CallingPerson.Name = e.Results.FirstOrDefault().DisplayName;
			var resPicture = e.Results.FirstOrDefault().GetPicture();
			// An empty BitmapImage replaces any earlier picture when the contact has none.
			if (resPicture != null)
			{
				var bi = new BitmapImage();
				bi.SetSource(resPicture);
				CallingPerson.Picture = bi;
			}
			else
				CallingPerson.Picture = new BitmapImage();
			RaisePropertyChanged("CallingPerson");
		}

		public void Save()
		{
			CallingPerson.Save();
			NavigateToCommand.Execute("/MainPage.xaml");
		}

		public void Cancel()
		{
			if (App.Settings == null || App.Settings.Firstrun)
				return;
			// Leaves the page only when both name and number are non-empty; on a first run Cancel
			// does nothing at all.
			if (CallingPerson.Name != string.Empty && CallingPerson.Number != string.Empty)
				NavigateToCommand.Execute("/MainPage.xaml");
		}

		public bool HasValidContact()
		{
			// Only null is rejected here; empty strings pass this check.
			if (CallingPerson == null || CallingPerson.Number == null || CallingPerson.Name == null)
			{
				MessageBox.Show(TranslationService.Default.GetTranslation("ERROR_CHOOSERIGHTCONTACT"));
				return false;
			}
			return true;
		}

		private void GetDefaultContact()
		{
			CallingPerson.Name = "Fabrikam";
			CallingPerson.Number = "0" + new Random().Next(9999999, 99999999);
			CallingPerson.Picture = ResourceHelper.GetBitmap("Resources/DefaultPicture.png", "CallMeNow");
			RaisePropertyChanged("CallingPerson");
			CallingPerson.Save();
		}
	}
}
