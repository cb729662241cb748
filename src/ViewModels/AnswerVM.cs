/*
 * Backs the answered-call page. Each time the page loads, it runs an mm:ss call timer from its own
 * DispatcherTimer. The caller's details come from the CallingPersonVM held by the locator. Closing
 * the call hands off to CallVM.ExitHack, which stops the call and returns to the main page.
 */
using GalaSoft.MvvmLight.Command;
using Microsoft.Phone.Tasks;
using System;
using System.Windows.Threading;
using WankoSoftUtils.Navigation;

namespace CallMeNow.ViewModels
{
    public class AnswerVM : ViewModelBase
    {
        private DispatcherTimer _dTimer;

        /// <summary>
        /// These counters are cleared on each load and advanced once per tick; Timer is built from
        /// them.
        /// </summary>
        private int minuti;
        private int secondi;

        private string _timer;

        public RelayCommand LoadedCommand { get; set; }
        public RelayCommand ChiudiChiamataCommand { get; set; }

        public CallingPersonVM CallingPerson
        {
            get { return ViewModelLocator.GetInstance<CallingPersonVM>(); }
        }

        public string Timer
        {
            get { return _timer; }
            set
            {
                _timer = value;
                RaisePropertyChanged("Timer");
            }
        }
        public AnswerVM()
        {
            RemoveBackEntry = true;

            LoadedCommand = new RelayCommand(OnLoaded);
            ChiudiChiamataCommand = new RelayCommand(ChiudiChiamata);
        }


        /// <summary>
        /// The counters and the time shown restart at 00:00 each time the page loads, and a new
        /// one-second timer replaces the one of the last call.
        /// </summary>
        private void OnLoaded()
        {
            minuti = 0;
            secondi = 0;
            Timer = "00:00";

            if (_dTimer != null) _dTimer.Stop();
            _dTimer = new DispatcherTimer();
            _dTimer.Tick += new EventHandler(Timer_Tick);
            _dTimer.Interval = new TimeSpan(0, 0, 1);
            _dTimer.Start();
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            // When secondi reaches 60, it rolls over into minuti. For example, 09:59 ticks to
            // secondi 60, which becomes 0, and minuti becomes 10, giving "10:00". Minutes past 99
            // print as three digits.
            secondi++;

            if (secondi == 60)
            {
                secondi = 0;
                minuti++;
            }

            Timer = (minuti < 10 ? "0" + minuti : minuti.ToString()) + ":" + (secondi < 10 ? "0" + secondi : secondi.ToString());
        }

        private void ChiudiChiamata()
        {
            // Ending the call goes through CallVM so its ringing and vibration cleanup runs in one
            // place.
            ViewModelLocator.GetInstance<CallVM>().ExitHack();
        }
    }
}
