/*
 * Main page commands. Start arms CallVM's countdown from the saved seconds and then shows the call
 * page. The other two commands only navigate, to the settings page or the about page.
 */
using GalaSoft.MvvmLight.Command;
using WankoSoftUtils.Navigation;

namespace CallMeNow.ViewModels
{
    public class MainPageVM : ViewModelBase
    {
        public RelayCommand StartCommand
        {
            get; set;
        }

        public RelayCommand GoToSettingsCommand
        {
            get; set;
        }

        public RelayCommand GoToAboutCommand
        {
            get; set;
        }

        public MainPageVM()
        {
            StartCommand = new RelayCommand(OnStart);
            GoToSettingsCommand = new RelayCommand(NavigateToSettings);
            GoToAboutCommand = new RelayCommand(NavigateToAbout);
        }

        private void OnStart()
        {
            // App.Settings must be non-null here, since SecondiStart is read without a check. The
            // countdown is armed before navigation, so it is already running when the call page
            // opens.
            ViewModelLocator.GetInstance<CallVM>().Start(App.Settings.SecondiStart);

            NavigateToCommand.Execute("/Views/CallView.xaml");
        }

        private void NavigateToSettings()
        {
            NavigateToCommand.Execute("/Views/SettingsPageView.xaml");
        }

        private void NavigateToAbout()
        {
            NavigateToCommand.Execute("/Views/ContactView.xaml");
        }
    }
}
