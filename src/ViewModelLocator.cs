/*
 * Registers the view models with the SimpleIoc container and hands them out in two ways: the
 * static GetInstance, or instance properties that XAML can bind to. Both routes reach the same
 * container, because the constructor points ServiceLocator at SimpleIoc.Default. The property
 * getters therefore rely on a locator having been constructed first.
 */
using CallMeNow.ViewModels;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;

namespace CallMeNow
{
    public class ViewModelLocator
    {
		/// <summary>
		/// Trial flag, written by App at launch and activation and read by MainPage to decide on
		/// the demo message.
		/// </summary>
		public static bool IsDemo { get; set; }

        public ViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            SimpleIoc.Default.Register<MainPageVM>();
			SimpleIoc.Default.Register<CallVM>();
			SimpleIoc.Default.Register<SettingsPageVM>();
			SimpleIoc.Default.Register<AnswerVM>();
			SimpleIoc.Default.Register<CallingPersonVM>();
			SimpleIoc.Default.Register<ContactViewModel>();
        }

        /// <summary>
        /// Goes straight to SimpleIoc, so it also serves CallingPersonVM, which has no property
        /// here.
        /// </summary>
        public static T GetInstance<T>()
        {
            return SimpleIoc.Default.GetInstance<T>();
        }

        /// <summary>
        /// Gets the MainPageVM property.
        /// </summary>
        public MainPageVM MainPageVM
        {
            get 
            {
                return ServiceLocator.Current.GetInstance<MainPageVM>();
            }
        }

		/// <summary>
		/// Gets the CallVM property.
		/// </summary>
		public CallVM CallVM
		{
			get
			{
				return ServiceLocator.Current.GetInstance<CallVM>();
			}
		}

		/// <summary>
		/// Gets the SettingsPageVM property.
		/// </summary>
		public SettingsPageVM SettingsPageVM
		{
			get
			{
				return ServiceLocator.Current.GetInstance<SettingsPageVM>();
			}
		}

		/// <summary>
		/// Gets the AnswerVM property.
		/// </summary>
		public AnswerVM AnswerVM
		{
			get
			{
				return ServiceLocator.Current.GetInstance<AnswerVM>();
			}
		}

		/// <summary>
		/// Gets the ContactViewModel property.
		/// </summary>
		public ContactViewModel ContactViewModel
		{
			get
			{
				return ServiceLocator.Current.GetInstance<ContactViewModel>();
			}
		}
	}
}
