/*
 * Checks the rules the jobs rest on: the delay floor and countdown, how a chosen contact becomes
 * the caller, when cancel and back may leave a page, what ends a ringing call, and the trial
 * notice. Each test starts from the base class's clean phone and reads its results from the host's
 * log and screen dump.
 */
using System.IO;
using System.Linq;
using CallMeNow.Translations;
using Microsoft.Phone.Marketplace;
using WankoSoftUtils.Helpers;
using WindowsPhone;
using Xunit;

namespace CallMeNow.Tests
{
	/// <summary>
	/// The rules and branches that the jobs rest on.
	/// </summary>
	public class RuleTests : PhoneTest
	{
		[Fact]
		public void Start_TheCountdownIsTheDelayLessFiveSecondsAndIgnoreEndsIt()
		{
			Launch();
			PhoneHost.Type("SecondsBox", "12");
			PhoneHost.Tap("save");
			PhoneHost.Tap("start");
			// A 12 s delay gives a 7 s countdown, then the first ring 2 s later: none at 8.9 s,
			// one at 9.0 s.
			PhoneHost.Wait(8.9);
			Assert.Equal(0, Rings);
			PhoneHost.Wait(0.1);
			Assert.Equal(1, Rings);

			PhoneHost.Tap("IgnoreButton");
			PhoneHost.Tap("start");
			PhoneHost.Wait(3);
			// Ignoring 3 s into a second countdown must cancel it: 10 s later the count is still
			// the single ring from before.
			PhoneHost.Tap("IgnoreButton");
			PhoneHost.Wait(10);
			Assert.Equal(1, Rings);
		}

		[Fact]
		public void Settings_ADelayUnderFiveSecondsIsSavedAsFive()
		{
			Launch();
			PhoneHost.Type("SecondsBox", "3");
			PhoneHost.Tap("save");

			// A typed 3 is raised to the 5 s floor when saved.
			Assert.Equal(5, IsolatedStorageHelper.Load<Settings>("settings.xml").SecondiStart);
		}

		[Fact]
		public void ChooseContact_OneMatchGivesItsNumberAndPictureOrARandomNumber()
		{
			string photo = Path.GetTempFileName();
			File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
			PhoneHost.AddContact("Mario Rossi", "3331234567", photo);
			PhoneHost.AddContact("Ada", "", null);
			Launch();
			PhoneHost.Tap("ChooseContactButton");
			// Each tap opens the chooser, so two taps log two openings.
			PhoneHost.Tap("ChooseContactButton");
			PhoneHost.Choose("Mario Rossi");
			string mario = PhoneHost.Screen();
			PhoneHost.Tap("ChooseContactButton");
			PhoneHost.Choose("Ada");
			string ada = PhoneHost.Screen();

			Assert.Equal(2, PhoneHost.Log.Count(line => line == "PhoneNumberChooserTask opens"));
			Assert.Contains("Text=3331234567", mario);
			Assert.Contains("Source=picture of 3 bytes", mario);
			Assert.Contains("Text=Ada", ada);
			// A contact without a number gets a random one, matched up to the following
			// whitespace, and an empty picture.
			Assert.Matches("Text=0[0-9]{7,8}\\s", ada);
			Assert.Contains("Source=picture of 0 bytes", ada);
		}

		[Fact]
		public void ChooseContact_SeveralMatchesKeepANamedCallerElseGiveTheDefaultOne()
		{
			PhoneHost.AddContact("Ada", "1", null);
			PhoneHost.AddContact("Ada Lovelace", "2", null);
			Launch();
			string before = PhoneHost.Screen();
			PhoneHost.Tap("ChooseContactButton");
			PhoneHost.Choose("Ada");
			// While the caller has a name, choosing a name that two contacts match leaves the
			// screen as it was.
			Assert.Equal(before, PhoneHost.Screen());

			PhoneHost.Tap("CreateContactButton");
			PhoneHost.Type("NameBox", "");
			PhoneHost.Tap("save");
			PhoneHost.Tap("ChooseContactButton");
			PhoneHost.Choose("Ada");
			// With the name cleared, the same choice falls back to the default caller.
			Assert.Contains("Text=Fabrikam", PhoneHost.Screen());
		}

		[Fact]
		public void ChooseContact_CancelKeepsTheCaller()
		{
			PhoneHost.AddContact("Mario Rossi", "3331234567", null);
			Launch();
			PhoneHost.Tap("CreateContactButton");
			PhoneHost.Type("NameBox", "Bob");
			PhoneHost.Tap("save");
			PhoneHost.Tap("ChooseContactButton");
			PhoneHost.Cancel();

			Assert.Contains("Text=Bob", PhoneHost.Screen());
		}

		[Fact]
		public void Cancel_LeavesTheSettingsOnlyWithANameAndANumber()
		{
			Launch();
			PhoneHost.Tap("CreateContactButton");
			PhoneHost.Type("NameBox", "");
			PhoneHost.Tap("save");
			PhoneHost.Tap("cancel");
			// Cancel stays on settings while the caller has no name, and goes to the main page
			// once it has one.
			Assert.Equal("/Views/SettingsPageView.xaml", Page);

			PhoneHost.Tap("CreateContactButton");
			PhoneHost.Type("NameBox", "Bob");
			PhoneHost.Tap("save");
			PhoneHost.Tap("cancel");
			Assert.Equal("/MainPage.xaml", Page);
		}

		[Fact]
		public void Back_OnTheSettingsPageIsRefusedWithoutACaller()
		{
			// A stored number without a name is enough to launch, but not to leave settings by
			// Back.
			IsolatedStorageHelper.Save("settings.xml", new Settings { Numero = "3331234567" });
			Launch();
			PhoneHost.Tap("settings");
			PhoneHost.Back();

			Assert.Equal("message: " + EN.ERROR_CHOOSERIGHTCONTACT, PhoneHost.Log.Last());
			Assert.Equal("/Views/SettingsPageView.xaml", Page);
		}

		[Fact]
		public void Back_OnTheCallAndAnswerPagesGoesToTheMainPageWhereItLeavesTheApp()
		{
			LaunchAndSave();
			PhoneHost.Tap("start");
			PhoneHost.Back();
			Assert.Equal("/MainPage.xaml", Page);
			Ring();
			PhoneHost.Tap("AnswerButton");
			PhoneHost.Back();
			Assert.Equal("/MainPage.xaml", Page);
			Assert.True(PhoneHost.Running);

			// The app was still running after Back from the answer page; Back from the main page
			// stops it.
			PhoneHost.Back();
			Assert.False(PhoneHost.Running);
		}

		[Fact]
		public void Obscure_EndsTheCall()
		{
			LaunchAndSave();
			Ring();
			PhoneHost.Obscure(true);
			AssertTheCallEnded();
		}

		[Fact]
		public void Close_StopsTheRingingCall()
		{
			LaunchAndSave();
			Ring();
			PhoneHost.Close();

			Assert.Contains("vibration stops", PhoneHost.Log);
			Assert.Contains("sound stops", PhoneHost.Log);
		}

		[Fact]
		public void Trial_APaidAppShowsNoTrialNotice()
		{
			LicenseInformation.Paid = true;
			Launch();

			Assert.DoesNotContain("message: " + EN.DEMO, PhoneHost.Log);
			Assert.Contains("message: " + EN.FIRST_RUN, PhoneHost.Log);
		}
	}
}
