using System.Resources;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using CallMeNow.ViewModels;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Devices;

namespace CallMeNow
{
    public partial class App : Application
    {
        public static Settings Settings { get; set; }

        /// <summary>
        /// Set on launch and activation; the first page that loads clears it, and some pages use it
        /// to send the user to the main page.
        /// </summary>
        public static bool JustLoaded { get; set; }

        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions.
            UnhandledException += Application_UnhandledException;

            InitializeComponent();
            InitializePhoneApplication();

			// frame rate counter
			RootFrame.Obscured += new System.EventHandler<ObscuredEventArgs>(OnObscured);
			// When the frame is obscured, CallVM.ExitHack runs; nothing happens when it is
			// uncovered again.
			RootFrame.Unobscured += new System.EventHandler(OnUnobscured);
			Current.Host.Settings.EnableFrameRateCounter = false;
        }

		public bool IsTrial { get; set; }

		/// <summary>
		/// Runs on every launch and activation. A phone matched by IsMyPhone is never treated as
		/// trial. The result is copied to ViewModelLocator.IsDemo, which the main page reads.
		/// </summary>
		private void DetermineIsTrail()
		{
			Microsoft.Phone.Marketplace.LicenseInformation license = new Microsoft.Phone.Marketplace.LicenseInformation();
			IsTrial = license.IsTrial();

			if (WankoSoftUtils.Helpers.MyPhoneHelper.IsMyPhone)
				IsTrial = false;

			ViewModelLocator.IsDemo = IsTrial;
		}

		private void OnObscured(object sender, ObscuredEventArgs e)
		{
			ViewModelLocator.GetInstance<CallVM>().ExitHack();
		}

		private void OnUnobscured(object sender, System.EventArgs e)
		{
		}

		// Code to execute when the application is launching (eg, from Start)
		// This code will not execute when the application is reactivated
		private void Application_Launching(object sender, LaunchingEventArgs e)
		{
			DetermineIsTrail();
			RegisterTranslations();
			// If this yields null, MainPage treats it as first run and SettingsPageVM creates
			// default settings.
			Settings = WankoSoftUtils.Helpers.IsolatedStorageHelper.Load<Settings>("settings.xml");
			JustLoaded = true;
		}

		// Code to execute when the application is activated (brought to foreground)
		// This code will not execute when the application is first launched
		private void Application_Activated(object sender, ActivatedEventArgs e)
		{
			DetermineIsTrail();
			// Static state can survive a deactivation, so settings are reloaded only when missing.
			if (Settings == null)
				Settings = WankoSoftUtils.Helpers.IsolatedStorageHelper.Load<Settings>("settings.xml");
			JustLoaded = true;
			// Every activation returns to the main page, whatever page was showing before.
			ViewModelLocator.GetInstance<CallMeNow.ViewModels.MainPageVM>().NavigateToCommand.Execute("/MainPage.xaml");
		}

		// Code to execute when the application is deactivated (sent to background)
		// This code will not execute when the application is closing
		private void Application_Deactivated(object sender, DeactivatedEventArgs e)
		{
			// The "Deactivate" message and the vibration stop run on both deactivation and
			// closing, so no fake call keeps going after the app leaves the foreground.
			Messenger.Default.Send<string>("Deactivate");
			VibrateController.Default.Stop();
		}

		// Code to execute when the application is closing (eg, user hit Back)
		// This code will not execute when the application is deactivated
		private void Application_Closing(object sender, ClosingEventArgs e)
		{
			Messenger.Default.Send<string>("Deactivate");
			VibrateController.Default.Stop();
		}

		// Code to execute if a navigation fails
		private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
		{
			// Marking failures handled keeps the app running instead of terminating it.
			e.Handled = true;
		}

		// Code to execute on Unhandled Exceptions
		private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
		{
			// Every unhandled exception is marked handled, so the app is never closed by one.
			e.Handled = true;
		}

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion

		#region Translations

		private void RegisterTranslations()
		{
			// Each language is registered in its own try so one failure does not block the rest;
			// EN is the default and the others are custom.
			try { WankoSoftUtils.Translations.TranslationService.Default.Register<Translations.EN>(WankoSoftUtils.Translations.TranslationClassType.defaultLanguage); } catch { }
			try { WankoSoftUtils.Translations.TranslationService.Default.Register<Translations.IT>(WankoSoftUtils.Translations.TranslationClassType.customLanguage); } catch { }
			try { WankoSoftUtils.Translations.TranslationService.Default.Register<Translations.DE>(WankoSoftUtils.Translations.TranslationClassType.customLanguage); } catch { }
			try { WankoSoftUtils.Translations.TranslationService.Default.Register<Translations.ES>(WankoSoftUtils.Translations.TranslationClassType.customLanguage); } catch { }
		}

		#endregion
    }
}
