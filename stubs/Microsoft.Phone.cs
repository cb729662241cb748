// Stand-in for Microsoft.Phone of the Windows Phone 8 runtime: pages, frame, lifetime events, choosers,
// launchers, contacts, store and network, as far as the app calls them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using WindowsPhone;

namespace Microsoft.Phone.Controls
{
	public class PhoneApplicationPage : FrameworkElement
	{
		public NavigationService NavigationService { get; internal set; }

		protected void InitializeComponent()
		{
			Xaml.Load(this);
		}

		protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
		{
		}

		protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
		{
		}

		protected internal virtual void OnBackKeyPress(CancelEventArgs e)
		{
		}
	}

	/// <summary>
	/// The app's frame: the phone's shell navigates it to the start page and passes the Back key on.
	/// </summary>
	public class PhoneApplicationFrame : NavigationService
	{
		public PhoneApplicationFrame()
		{
			PhoneHost.Frame = this;
		}

		public event EventHandler<ObscuredEventArgs> Obscured;
		public event EventHandler Unobscured;

		internal void OnObscured(bool obscured)
		{
			if (obscured)
				Obscured?.Invoke(this, new ObscuredEventArgs());
			else
				Unobscured?.Invoke(this, EventArgs.Empty);
		}
	}

	public class ObscuredEventArgs : EventArgs
	{
	}
}

namespace Microsoft.Phone.Shell
{
	public class PhoneApplicationService
	{
		public PhoneApplicationService()
		{
			Current = this;
		}

		public static PhoneApplicationService Current { get; private set; }

		public event EventHandler<LaunchingEventArgs> Launching;
		public event EventHandler<ActivatedEventArgs> Activated;
		public event EventHandler<DeactivatedEventArgs> Deactivated;
		public event EventHandler<ClosingEventArgs> Closing;

		internal void OnLaunching()
		{
			Launching?.Invoke(this, new LaunchingEventArgs());
		}

		internal void OnActivated()
		{
			Activated?.Invoke(this, new ActivatedEventArgs());
		}

		internal void OnDeactivated()
		{
			Deactivated?.Invoke(this, new DeactivatedEventArgs());
		}

		internal void OnClosing()
		{
			Closing?.Invoke(this, new ClosingEventArgs());
		}
	}

	public class LaunchingEventArgs : EventArgs
	{
	}

	public class ActivatedEventArgs : EventArgs
	{
	}

	public class DeactivatedEventArgs : EventArgs
	{
	}

	public class ClosingEventArgs : EventArgs
	{
	}
}

namespace Microsoft.Phone.Tasks
{
	public enum TaskResult
	{
		None,
		OK,
		Cancel
	}

	public class TaskEventArgs : EventArgs
	{
		public Exception Error { get; internal set; }
		public TaskResult TaskResult { get; internal set; }
	}

	public class PhotoResult : TaskEventArgs
	{
		public Stream ChosenPhoto { get; internal set; }
	}

	public class PhoneNumberResult : TaskEventArgs
	{
		public string DisplayName { get; internal set; }
	}

	/// <summary>
	/// A chooser waits for the user's choice that the phone's shell passes on: a choice completes it
	/// with OK, a cancel with an empty result and Cancel.
	/// </summary>
	public abstract class ChooserBase<T> where T : TaskEventArgs, new()
	{
		public event EventHandler<T> Completed;

		public void Show()
		{
			PhoneHost.OpenChooser(this);
		}

		internal void Complete(T result)
		{
			if (result == null)
				result = new T { TaskResult = TaskResult.Cancel };
			else
				result.TaskResult = TaskResult.OK;
			Completed?.Invoke(this, result);
		}
	}

	public class PhotoChooserTask : ChooserBase<PhotoResult>
	{
		public int PixelHeight { get; set; }
		public int PixelWidth { get; set; }
		public bool ShowCamera { get; set; }
	}

	public class PhoneNumberChooserTask : ChooserBase<PhoneNumberResult>
	{
	}

	public class EmailComposeTask
	{
		public string To { get; set; }
		public string Subject { get; set; }

		public void Show()
		{
			PhoneHost.Print("mail to " + To + ", subject: " + Subject);
		}
	}

	public class MarketplaceDetailTask
	{
		public void Show()
		{
			PhoneHost.Print("store page of this app");
		}
	}
}

namespace Microsoft.Phone.UserData
{
	public enum FilterKind
	{
		None,
		DisplayName
	}

	public class ContactPhoneNumber
	{
		public string PhoneNumber { get; internal set; }
	}

	public class Contact
	{
		internal byte[] Picture;

		public string DisplayName { get; internal set; }
		public IEnumerable<ContactPhoneNumber> PhoneNumbers { get; internal set; }

		public Stream GetPicture()
		{
			return Picture == null ? null : new MemoryStream(Picture);
		}
	}

	public class ContactsSearchEventArgs : EventArgs
	{
		public IEnumerable<Contact> Results { get; internal set; }
	}

	/// <summary>
	/// Searches the phone book: by display name, the contacts whose name starts with the filter (an
	/// empty filter gives all); the results come after the caller returns.
	/// </summary>
	public class Contacts
	{
		public event EventHandler<ContactsSearchEventArgs> SearchCompleted;

		public void SearchAsync(string filter, FilterKind filterKind, object state)
		{
			List<Contact> results = PhoneHost.PhoneBook.Where(c => c.DisplayName.StartsWith(filter ?? "", StringComparison.OrdinalIgnoreCase)).ToList();
			PhoneHost.Post(() => SearchCompleted?.Invoke(this, new ContactsSearchEventArgs { Results = results }));
		}
	}
}

namespace Microsoft.Phone.Marketplace
{
	public class LicenseInformation
	{
		/// <summary>
		/// The store stand-in answers unpaid; only a test's own call sets it paid.
		/// </summary>
		internal static bool Paid;

		public bool IsTrial()
		{
			return !Paid;
		}
	}
}

namespace Microsoft.Phone.Net.NetworkInformation
{
	public static class DeviceNetworkInformation
	{
		public static string CellularMobileOperator
		{
			get { return "Stand-in Network"; }
		}
	}
}
