// Stand-in for the Windows Phone 8 shell, for the example and the tests: it launches the app as the
// phone does, passes the user's taps, keys and choices on, keeps the phone's clock, theme and phone
// book, and prints what the app shows or does.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.UserData;

namespace WindowsPhone
{
	public static class PhoneHost
	{
		private static readonly Queue<Action> _queue = new Queue<Action>();
		private static object _chooser;
		private static bool _background;

		internal static readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();
		internal static readonly List<Contact> PhoneBook = new List<Contact>();
		internal static PhoneApplicationFrame Frame;

		/// <summary>
		/// Every line printed, oldest first.
		/// </summary>
		public static readonly List<string> Log = new List<string>();

		static PhoneHost()
		{
			DarkTheme = true;
		}

		public static TimeSpan Clock { get; private set; }
		public static bool DarkTheme { get; private set; }
		public static bool Running { get; private set; }

		public static void Print(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>
		/// Launches the app: App, the Launching event, then the start page of WMAppManifest.xml.
		/// </summary>
		public static void Launch(Assembly app)
		{
			_queue.Clear();
			Timers.Clear();
			_chooser = null;
			_background = false;
			Running = true;
			Run(() =>
			{
				Activator.CreateInstance(app.GetTypes().First(type => type.IsSubclassOf(typeof(Application))));
				PhoneApplicationService.Current.OnLaunching();
				XElement task = XElement.Load(app.GetManifestResourceStream("Properties/WMAppManifest.xml")).Descendants().First(e => e.Name.LocalName == "DefaultTask");
				Frame.Navigate(new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative));
			});
		}

		public static void Deactivate()
		{
			_background = true;
			Run(PhoneApplicationService.Current.OnDeactivated);
		}

		public static void Activate()
		{
			_background = false;
			Run(PhoneApplicationService.Current.OnActivated);
		}

		/// <summary>
		/// Closes the app: the Closing event; what the app asks for while it closes does not happen.
		/// </summary>
		public static void Close()
		{
			Run(() =>
			{
				PhoneApplicationService.Current.OnClosing();
				_queue.Clear();
			});
			Running = false;
			Timers.Clear();
			Print("app closed");
		}

		public static void Obscure(bool obscured)
		{
			Run(() => Frame.OnObscured(obscured));
		}

		/// <summary>
		/// The Back key: the page's OnBackKeyPress first; unless it cancels, the frame goes back, and
		/// with an empty back stack the app closes before a navigation that the page asked for.
		/// </summary>
		public static void Back()
		{
			bool closes = false;
			Run(() =>
			{
				CancelEventArgs e = new CancelEventArgs();
				Frame.Page.OnBackKeyPress(e);
				if (e.Cancel)
					return;
				if (Frame.BackStack.Any())
					Frame.GoBack();
				else
				{
					_queue.Clear();
					closes = true;
				}
			});
			if (closes)
				Close();
		}

		/// <summary>
		/// Taps the element of the page on screen with that x:Name, Content or Text.
		/// </summary>
		public static void Tap(string name)
		{
			FrameworkElement element = Find(name);
			if (element == null)
				Print("nothing to tap: " + name);
			else
				Run(element.OnTap);
		}

		/// <summary>
		/// Types the text into a TextBox; a two-way binding takes it when the typing is done.
		/// </summary>
		public static void Type(string name, string text)
		{
			TextBox box = Find(name) as TextBox;
			if (box == null)
			{
				Print("no text box: " + name);
				return;
			}
			Run(() =>
			{
				box.Text = text;
				BindingExpression binding = box.GetBindingExpression(TextBox.TextProperty);
				if (binding != null && binding.TwoWay)
					binding.UpdateSource();
			});
		}

		/// <summary>
		/// Lets time pass: the timers tick in order on the phone's clock; in the background they wait.
		/// </summary>
		public static void Wait(double seconds)
		{
			TimeSpan end = Clock + TimeSpan.FromSeconds(seconds);
			DispatcherTimer next;
			while (!_background && (next = Timers.OrderBy(timer => timer.Due).FirstOrDefault()) != null && next.Due <= end)
			{
				Clock = next.Due;
				Run(() => { });
			}
			if (_background)
				Timers.ForEach(timer => timer.Due += end - Clock);
			Clock = end;
		}

		/// <summary>
		/// Prints the page on screen with its elements and their values.
		/// </summary>
		public static string Screen()
		{
			StringBuilder screen = new StringBuilder("screen " + Frame.CurrentSource + Environment.NewLine);
			Run(() => Frame.Page.Print(screen, "  "));
			Print(screen.ToString().TrimEnd());
			return screen.ToString();
		}

		public static void SetTheme(bool dark)
		{
			DarkTheme = dark;
			if (Application.Current != null)
				Application.Current.Resources["PhoneDarkThemeVisibility"] = dark ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <summary>
		/// Adds an entry to the phone book; the number and the picture's file may be missing.
		/// </summary>
		public static void AddContact(string name, string number, string pictureFile)
		{
			PhoneBook.Add(new Contact
			{
				DisplayName = name,
				PhoneNumbers = string.IsNullOrEmpty(number) ? new ContactPhoneNumber[0] : new[] { new ContactPhoneNumber { PhoneNumber = number } },
				Picture = pictureFile == null ? null : File.ReadAllBytes(pictureFile)
			});
		}

		/// <summary>
		/// Chooses the phone book entry of that name in the open phone number chooser.
		/// </summary>
		public static void Choose(string name)
		{
			ChooserBase<PhoneNumberResult> chooser = _chooser as ChooserBase<PhoneNumberResult>;
			Contact contact = PhoneBook.FirstOrDefault(c => c.DisplayName == name);
			if (chooser == null || contact == null)
			{
				Print("nothing to choose: " + name);
				return;
			}
			_chooser = null;
			Run(() => chooser.Complete(new PhoneNumberResult { DisplayName = contact.DisplayName }));
		}

		/// <summary>
		/// Chooses the picture in the file in the open photo chooser.
		/// </summary>
		public static void Photo(string file)
		{
			ChooserBase<PhotoResult> chooser = _chooser as ChooserBase<PhotoResult>;
			if (chooser == null)
			{
				Print("no photo chooser is open");
				return;
			}
			_chooser = null;
			PhotoResult result = new PhotoResult { ChosenPhoto = new MemoryStream(File.ReadAllBytes(file)) };
			Run(() => chooser.Complete(result));
		}

		public static void Cancel()
		{
			object chooser = _chooser;
			_chooser = null;
			Run(() =>
			{
				if (chooser is ChooserBase<PhoneNumberResult>)
					((ChooserBase<PhoneNumberResult>)chooser).Complete(null);
				if (chooser is ChooserBase<PhotoResult>)
					((ChooserBase<PhotoResult>)chooser).Complete(null);
			});
		}

		private static FrameworkElement Find(string name)
		{
			return Frame.Page.Descendants().FirstOrDefault(e => e.Name == name || e.Get("Content") == name || e.Get("Text") == name);
		}

		internal static void OpenChooser(object chooser)
		{
			_chooser = chooser;
			Print(chooser.GetType().Name + " opens");
		}

		internal static void Post(Action action)
		{
			_queue.Enqueue(action);
		}

		/// <summary>
		/// Runs what the phone calls, then the work that it posted (navigations, Loaded, search
		/// results) and the timers that are due. An exception goes to Application.UnhandledException
		/// and is printed; one that stays unhandled is thrown on.
		/// </summary>
		private static void Run(Action action)
		{
			Invoke(action);
			while (true)
			{
				if (_queue.Count > 0)
				{
					Invoke(_queue.Dequeue());
					continue;
				}
				DispatcherTimer due = _background ? null : Timers.Where(timer => timer.Due <= Clock).OrderBy(timer => timer.Due).FirstOrDefault();
				if (due == null)
					return;
				due.Due += due.Interval;
				Invoke(due.OnTick);
			}
		}

		private static void Invoke(Action action)
		{
			try
			{
				action();
			}
			catch (Exception thrown)
			{
				Exception exception = thrown is TargetInvocationException ? thrown.InnerException : thrown;
				ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
				if (Application.Current != null)
					Application.Current.OnUnhandledException(e);
				Print("exception: " + exception.GetType().Name + ": " + exception.Message);
				if (!e.Handled)
					throw;
			}
		}
	}
}
