/*
 * Simulates an incoming call. Start arms a countdown; when it expires, a loop timer repeatedly
 * plays a ring WAV and vibrates, and it sets IsCalling on the first ring. Answer stops the ringing
 * and opens the answer page. Ignore, or a "Deactivate" message, stops the ringing and leaves
 * through ExitHack to the main page. LoadSound builds the sound, its instance and the loop timer
 * once. It also refetches the vibration controller, which ExitHack clears.
 */
using System;
using System.IO;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Microsoft.Devices;
using WankoSoftUtils.Navigation;
using CallMeNow.Views;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using WankoSoftUtils.Helpers;
using Microsoft.Phone.Net.NetworkInformation;

namespace CallMeNow.ViewModels
{
    public class CallVM : ViewModelBase
    {
        Stream stream;

        SoundEffect effect;
        SoundEffectInstance effectInstance;
        /// <summary>
        /// This timer is created once in LoadSound and ticks every two sound lengths.
        /// </summary>
        DispatcherTimer loopTimer;
        /// <summary>
        /// Holds the pending countdown and is null once it has fired.
        /// </summary>
        DispatcherTimer _countDownTimer;
        
        private VibrateController _vibrateController;
        private bool _isCalling;

        public RelayCommand AnswerCommand { get; set; }
        public RelayCommand IgnoreCommand { get; set; }

        public CallingPersonVM CallingPerson
        {
            get { return ViewModelLocator.GetInstance<CallingPersonVM>(); }
        }

        public VibrateController VibrateController
        {
            get { return _vibrateController; }
            set
            {
                _vibrateController = value;
            }
        }

        public bool IsCalling
        {
            get { return _isCalling; }
            set
            {
                _isCalling = value;
                RaisePropertyChanged("IsCalling");
            }
        }

        /// <summary>
        /// The current time of day is formatted as a TimeSpan, for example "14:05:09.1234567". It
        /// is recomputed on each read and raises no change notification.
        /// </summary>
        public string Ora
        {
            get
            {
                return DateTime.Now.TimeOfDay.ToString();
            }
        }

        public string Operatore
        {
            get
            {
                return DeviceNetworkInformation.CellularMobileOperator;
            }
        }
        public CallVM()
        {
            RemoveBackEntry = true;

            AnswerCommand = new RelayCommand(OnAnswer);
            IgnoreCommand = new RelayCommand(OnIgnore);
            
            // LoadSound runs here so that effectInstance and loopTimer exist before any command
            // can run; OnAnswer, OnIgnore and ExitHack use them without null checks.
            LoadSound();

            // Any string sent with the "Deactivate" token is handled like Ignore; the payload
            // itself is not used.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>("Deactivate", (a) => OnIgnore());
        }

        private void OnAnswer()
        {
            // OnAnswer expects Start to have run since the last ExitHack, because ExitHack sets
            // the controller to null and only LoadSound restores it.
            VibrateController.Stop();
            effectInstance.Stop();
            loopTimer.Stop();

            IsCalling = false;

            NavigateToCommand.Execute("/Views/AnswerView.xaml");
        }

        private void OnIgnore()
        {
            if (VibrateController != null) VibrateController.Stop();
            effectInstance.Stop();
            loopTimer.Stop();

            ExitHack();
        }

        /// <summary>
        /// Stops the ringing or the countdown to it, releases the vibration controller and returns
        /// to the main page. LoadSound fetches the controller again on the next Start.
        /// </summary>
        public void ExitHack()
        {
            // The countdown is stopped first, so a call ended before ringing starts never rings.
            if (_countDownTimer != null) _countDownTimer.Stop();
            loopTimer.Stop();
            if (VibrateController != null) VibrateController.Stop();
            VibrateController = null;

            IsCalling = false;

            NavigateToCommand.Execute("/MainPage.xaml");
        }

        private void LoadSound()
        {
            if (effect == null)
            {
                stream = ResourceHelper.GetStream(@"Resources\Ring.wav", "CallMeNow");
                effect = SoundEffect.FromStream(stream);
                
                effectInstance = effect.CreateInstance();

                VibrateController = VibrateController.Default;

                loopTimer = new DispatcherTimer();
                // The interval is twice the WAV's duration, so each tick plays the sound once and
                // is followed by an equal silence. For example, a 3 s WAV ticks every 6 s.
                loopTimer.Interval = effect.Duration.Add(effect.Duration);
                loopTimer.Tick += new EventHandler(loopTimer_Tick);
            }

            if (VibrateController == null)
            {
                VibrateController = VibrateController.Default;
            }
        }

        void loopTimer_Tick(object sender, EventArgs e)
        {
            // A tick that arrives after Stop has been called does nothing.
            if (loopTimer.IsEnabled)
            {
                if (!IsCalling)
                {
                    IsCalling = true;
                }

                // XNA audio needs FrameworkDispatcher.Update to be pumped before Play when used
                // outside an XNA game loop.
                FrameworkDispatcher.Update();
                effectInstance.Play();

                VibrateController.Start(new TimeSpan(0, 0, 0, 1, 500));
            }
        }

        public void Start(double seconds)
        {
            IsCalling = false;
            LoadSound();

            // The countdown is shortened by 5 s, with 5 s as the minimum. For example,
            // SecondiStart 12.7 gives (int)12.7 - 5 = 7 s; any value below 5 gives 0 s. The first
            // ring then comes one loop interval after the countdown ends.
            if (seconds < 5) seconds = 5;

            _countDownTimer = new DispatcherTimer();
            _countDownTimer.Tick += new EventHandler(_countDownTimer_Tick);
            _countDownTimer.Interval = new TimeSpan(0, 0, (int)seconds - 5);
            _countDownTimer.Start();
        }

        void _countDownTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer and clearing the field makes the countdown fire once and then
            // start the loop.
            if (_countDownTimer == null) return;

            _countDownTimer.Stop();
            _countDownTimer = null;
            
            loopTimer.Start(); 
        }
    }
}
