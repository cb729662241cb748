using System.Globalization;
using System.IO.IsolatedStorage;
using System.Linq;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Marketplace;
using WindowsPhone;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CallMeNow.Tests
{
	/// <summary>
	/// Each test starts from an empty isolated store and an empty phone book, on a phone in English
	/// with the dark theme whose store says unpaid.
	/// </summary>
	public abstract class PhoneTest
	{
		protected PhoneTest()
		{
			EmptyStore();
			PhoneHost.PhoneBook.Clear();
			PhoneHost.SetTheme(true);
			LicenseInformation.Paid = false;
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		}

		protected static void EmptyStore()
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
				foreach (string file in store.GetFileNames())
					store.DeleteFile(file);
		}

		/// <summary>
		/// Launches the app as a new process would find it: fresh static state, the store as it is.
		/// </summary>
		protected static void Launch()
		{
			SimpleIoc.Default.Reset();
			Messenger.Reset();
			App.Settings = null;
			PhoneHost.Log.Clear();
			PhoneHost.Launch(typeof(App).Assembly);
		}

		/// <summary>
		/// A first launch, the default caller saved, back on the main page.
		/// </summary>
		protected static void LaunchAndSave()
		{
			Launch();
			PhoneHost.Tap("save");
		}

		/// <summary>
		/// Starts a call with the delay of 5 s (no countdown) and waits for the first ring.
		/// </summary>
		protected static void Ring()
		{
			PhoneHost.Tap("start");
			PhoneHost.Wait(2);
			Assert.Equal("vibrates for 1.5 s", PhoneHost.Log.Last());
		}

		/// <summary>
		/// After the call's first ring: the vibration stopped, no ring came in 10 s, the main page shows.
		/// </summary>
		protected static void AssertTheCallEnded()
		{
			PhoneHost.Wait(10);
			Assert.Equal(1, Rings);
			Assert.Contains("vibration stops", PhoneHost.Log);
			Assert.Equal("/MainPage.xaml", Page);
		}

		protected static string Page
		{
			get { return PhoneHost.Frame.CurrentSource.OriginalString; }
		}

		protected static int Rings
		{
			get { return PhoneHost.Log.Count(line => line == "sound plays for 1 s"); }
		}
	}
}
