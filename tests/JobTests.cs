/*
 * Drives the app through the phone host, one job per test, and checks the host's log and screen
 * dump. Each test starts from the clean phone the base class sets up. A second Launch within a
 * test starts fresh but reads back what the first left in isolated storage, so persistence is
 * checked across a restart. Rings are counted from the log, at points reached with the host's
 * Wait.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using CallMeNow.Translations;
using WankoSoftUtils.Helpers;
using WindowsPhone;
using Xunit;

namespace CallMeNow.Tests
{
	/// <summary>
	/// One test a job, run as the user would on the phone.
	/// </summary>
	public class JobTests : PhoneTest
	{
		[Fact]
		public void Launch_ShowsTheNoticesAndTheSettingsWithTheDefaultCaller()
		{
			Launch();

			// On a first launch with an unpaid license, the trial notice comes before the
			// first-run notice and the app ends on the settings page; the whole log must match in
			// this order.
			Assert.Equal(new[] { "page /Views/BlackPage.xaml", "page /MainPage.xaml", "message: " + EN.DEMO, "message: " + EN.FIRST_RUN, "page /Views/SettingsPageView.xaml" }, PhoneHost.Log);
			Settings saved = IsolatedStorageHelper.Load<Settings>("settings.xml");
			Assert.Equal("Fabrikam", saved.Nome);
			// The default caller's number is random, so only its shape is checked: a 0 followed by
			// seven or eight digits.
			Assert.Matches("^0[0-9]{7,8}$", saved.Numero);
			Assert.Contains("Text=" + saved.Numero, PhoneHost.Screen());
			// The saved default picture must be exactly as long as the embedded resource it comes
			// from.
			long picture = typeof(App).Assembly.GetManifestResourceStream("Resources/DefaultPicture.png").Length;
			Assert.Equal("picture of " + picture + " bytes", IsolatedStorageHelper.LoadImage("Picture").ToString());
		}

		[Fact]
		public void Settings_TheChosenCallerAndDelayAreThereOnTheNextLaunch()
		{
			PhoneHost.AddContact("Mario Rossi", "3331234567", null);
			Launch();
			PhoneHost.Tap("ChooseContactButton");
			PhoneHost.Choose("Mario Rossi");
			PhoneHost.Type("SecondsBox", "12");
			PhoneHost.Tap("save");
			Assert.Equal("/MainPage.xaml", Page);
			// Closing and launching again checks that the chosen caller and the 12 s delay come
			// back from storage, not from memory.
			PhoneHost.Close();

			Launch();
			PhoneHost.Tap("settings");
			string screen = PhoneHost.Screen();
			Assert.Contains("Text=Mario Rossi", screen);
			Assert.Contains("Text=3331234567", screen);
			Assert.Contains("Text=12", screen);
		}

		[Fact]
		public void CreateContact_SaveCopiesIntoTheCallerAndCancelLeavesIt()
		{
			string photo = Path.GetTempFileName();
			File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
			Launch();
			PhoneHost.Tap("CreateContactButton");
			PhoneHost.Type("NameBox", "Ada");
			PhoneHost.Type("NumberBox", "0612345678");
			PhoneHost.Tap("ChoosePictureButton");
			PhoneHost.Photo(photo);
			PhoneHost.Tap("save");
			PhoneHost.Tap("CreateContactButton");
			PhoneHost.Type("NameBox", "Nobody");
			// The second contact is cancelled, so the settings must still show the first one, with
			// its 3-byte photo.
			PhoneHost.Tap("cancel");
			Assert.Equal("/Views/SettingsPageView.xaml", Page);
			PhoneHost.Tap("save");

			Launch();
			PhoneHost.Tap("settings");
			string screen = PhoneHost.Screen();
			Assert.Contains("Text=Ada", screen);
			Assert.Contains("Text=0612345678", screen);
			Assert.Contains("Source=picture of 3 bytes", screen);
		}

		[Fact]
		public void StartCall_RingsAndVibratesEveryTwoClipLengthsOnTheCallPage()
		{
			LaunchAndSave();
			PhoneHost.Tap("start");
			// With the default 5 s delay there is no countdown and a ring comes every 2 s: none at
			// 1.9 s, one at 2.0 s, the second at 4.0 s.
			PhoneHost.Wait(1.9);
			Assert.Equal(0, Rings);
			PhoneHost.Wait(0.1);
			PhoneHost.Wait(2);

			Assert.Equal(2, Rings);
			Assert.Equal(2, PhoneHost.Log.Count(line => line == "vibrates for 1.5 s"));
			string screen = PhoneHost.Screen();
			Assert.StartsWith("screen /Views/CallView.xaml", screen);
			Assert.Contains("Text=Fabrikam", screen);
			Assert.Contains("Text=Stand-in Network", screen);
		}

		[Fact]
		public void Answer_StopsTheRingingAndCountsFromZeroOnEveryCall()
		{
			LaunchAndSave();
			Ring();
			PhoneHost.Tap("AnswerButton");
			// Only the last three log lines are compared, so vibration and sound must both stop
			// before the answer page opens.
			Assert.Equal(new[] { "vibration stops", "sound stops", "page /Views/AnswerView.xaml" }, PhoneHost.Log.Skip(PhoneHost.Log.Count - 3));
			PhoneHost.Wait(65);
			// 65 s of talk reads 01:05, minutes then seconds; the second answer must restart at
			// 00:00.
			Assert.Contains("Text=01:05", PhoneHost.Screen());
			Assert.Equal(1, Rings);
			PhoneHost.Tap("EndCallButton");
			Assert.Equal("/MainPage.xaml", Page);

			Ring();
			PhoneHost.Tap("AnswerButton");
			Assert.Contains("Text=00:00", PhoneHost.Screen());
			PhoneHost.Wait(9);
			Assert.Contains("Text=00:09", PhoneHost.Screen());
		}

		[Fact]
		public void Ignore_StopsTheRingingAndReturnsToTheMainPage()
		{
			LaunchAndSave();
			Ring();
			PhoneHost.Tap("IgnoreButton");
			AssertTheCallEnded();
			// Deactivating after the call has ended must not log an exception.
			PhoneHost.Deactivate();
			Assert.DoesNotContain(PhoneHost.Log, line => line.StartsWith("exception: "));
		}

		[Fact]
		public void About_ShowsTheVersionSendsTheReviewMailAndOpensTheStore()
		{
			LaunchAndSave();
			PhoneHost.Tap("about");
			Assert.Contains("Text=1.4.0", PhoneHost.Screen());
			PhoneHost.Tap("SendMailButton");
			PhoneHost.Tap("RateButton");
			PhoneHost.Back();
			// Rate and buy each log one store page, hence the count of two.
			PhoneHost.Tap("buy");

			Assert.Contains("mail to feedback@developer.example, subject: Review for Call Me Now - Version 1.4.0", PhoneHost.Log);
			Assert.Equal(2, PhoneHost.Log.Count(line => line == "store page of this app"));
		}

		[Fact]
		public void Deactivate_StopsTheRingingAndActivationShowsTheMainPage()
		{
			LaunchAndSave();
			Ring();
			PhoneHost.Deactivate();
			PhoneHost.Activate();
			AssertTheCallEnded();
		}

		[Fact]
		public void Languages_TheNoticesFollowThePhonesLanguageAndFallBackToEnglish()
		{
			foreach (string language in new[] { "it-IT", "de-DE", "es-ES", "fr-FR" })
			{
				CultureInfo.CurrentUICulture = new CultureInfo(language);
				EmptyStore();
				Launch();
				// For fr-FR the English text is expected. For the others, the expected text comes
				// from the translation set named by the region part: it-IT gives
				// CallMeNow.Translations.IT, read with the invariant culture.
				Assert.Contains("message: " + (language == "fr-FR" ? EN.FIRST_RUN : new ResourceManager("CallMeNow.Translations." + language.Substring(3), typeof(App).Assembly).GetString("FIRST_RUN", CultureInfo.InvariantCulture)), PhoneHost.Log);
			}
		}

		[Fact]
		public void Theme_TheCallAndAnswerPagesFollowIt()
		{
			LaunchAndSave();
			PhoneHost.Tap("start");
			string dark = PhoneHost.Screen();
			// The theme changes between the two screens, so the call page keeps the dark colours
			// and the answer page, shown after the change, takes the light ones.
			PhoneHost.SetTheme(false);
			PhoneHost.Tap("AnswerButton");
			string light = PhoneHost.Screen();

			Assert.Contains("Background=#FF212121", dark);
			Assert.Contains("Source=/CallMeNow;component/Resources/Buttons/darktheme/answer.png", dark);
			Assert.Contains("Background=#FFEFEFEF", light);
			Assert.Contains("Source=/CallMeNow;component/Resources/Buttons/lighttheme/endcall.png", light);
		}
	}
}
