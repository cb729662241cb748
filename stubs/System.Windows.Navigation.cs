// Stand-in for the navigation of the Windows Phone 8 runtime: a navigation completes after the
// handler that asked for it returns, as on the phone; the back stack keeps the pages that were left.
using System;
using System.Collections.Generic;
using Microsoft.Phone.Controls;
using WindowsPhone;

namespace System.Windows.Navigation
{
	public class NavigationEventArgs : EventArgs
	{
	}

	public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

	public class NavigationFailedEventArgs : EventArgs
	{
		public Exception Exception { get; internal set; }
		public bool Handled { get; set; }
	}

	public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

	public class JournalEntry
	{
		internal PhoneApplicationPage Page;

		public Uri Source { get; internal set; }
	}

	public class NavigationService
	{
		private readonly Stack<JournalEntry> _backStack = new Stack<JournalEntry>();
		private JournalEntry _current;

		public event NavigatedEventHandler Navigated;
		public event NavigationFailedEventHandler NavigationFailed;

		public IEnumerable<JournalEntry> BackStack
		{
			get { return _backStack; }
		}

		public Uri CurrentSource
		{
			get { return _current == null ? null : _current.Source; }
		}

		internal PhoneApplicationPage Page
		{
			get { return _current == null ? null : _current.Page; }
		}

		public bool Navigate(Uri source)
		{
			PhoneHost.Post(() => Show(new JournalEntry { Source = source }, false));
			return true;
		}

		public JournalEntry RemoveBackEntry()
		{
			return _backStack.Count == 0 ? null : _backStack.Pop();
		}

		internal void GoBack()
		{
			Show(_backStack.Pop(), true);
		}

		/// <summary>
		/// Opens the page of the entry, a new one for a new entry: the page that was left goes on the
		/// back stack unless this goes back, then OnNavigatedFrom, Navigated, OnNavigatedTo and Loaded.
		/// </summary>
		private void Show(JournalEntry entry, bool back)
		{
			if (entry.Page == null)
			{
				Type page = Xaml.ClassOf(Application.Current.GetType().Assembly, entry.Source.OriginalString.TrimStart('/'));
				if (page == null)
				{
					NavigationFailedEventArgs failed = new NavigationFailedEventArgs { Exception = new ArgumentException("no page at " + entry.Source) };
					NavigationFailed?.Invoke(this, failed);
					if (!failed.Handled)
						throw failed.Exception;
					return;
				}
				entry.Page = (PhoneApplicationPage)Activator.CreateInstance(page);
			}
			NavigationEventArgs e = new NavigationEventArgs();
			JournalEntry left = _current;
			_current = entry;
			entry.Page.NavigationService = this;
			if (left != null)
			{
				if (!back)
					_backStack.Push(left);
				left.Page.OnNavigatedFrom(e);
			}
			PhoneHost.Print("page " + entry.Source);
			Navigated?.Invoke(this, e);
			PhoneHost.Post(entry.Page.OnLoaded);
			entry.Page.OnNavigatedTo(e);
		}
	}
}
