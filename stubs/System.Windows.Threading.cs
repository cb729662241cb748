// Stand-in for the DispatcherTimer of the Windows Phone 8 runtime: it runs on the phone's clock, which
// moves only when the host lets time pass.
using System;
using WindowsPhone;

namespace System.Windows.Threading
{
	public class DispatcherTimer
	{
		internal TimeSpan Due;

		public TimeSpan Interval { get; set; }
		public bool IsEnabled { get; private set; }

		public event EventHandler Tick;

		public void Start()
		{
			Due = PhoneHost.Clock + Interval;
			IsEnabled = true;
			PhoneHost.Timers.Remove(this);
			PhoneHost.Timers.Add(this);
		}

		public void Stop()
		{
			IsEnabled = false;
			PhoneHost.Timers.Remove(this);
		}

		internal void OnTick()
		{
			Tick?.Invoke(this, EventArgs.Empty);
		}
	}
}
