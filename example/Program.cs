// Plays the phone for CallMeNow: launches the app as the phone does, then passes on the user's
// actions, one a line, from standard input. --new starts a newly installed app.
using System;
using System.Globalization;
using System.IO.IsolatedStorage;
using WindowsPhone;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			// --new may stand anywhere among the arguments. Deleting every file in the store
			// before launch makes each IsolatedStorageHelper.Load return null.
			if (Array.IndexOf(args, "--new") >= 0)
			{
				using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
					foreach (string file in store.GetFileNames())
						store.DeleteFile(file);
			}
			PhoneHost.Launch(typeof(CallMeNow.App).Assembly);
			string line;
			// Stops at the end of input or once the app has closed, for example after "close" or
			// after a "back" with an empty back stack.
			while (PhoneHost.Running && (line = Console.ReadLine()) != null)
			{
				// Echoing piped input puts each action above the lines it causes.
				if (Console.IsInputRedirected)
					Console.WriteLine("> " + line);
				string[] words = line.Trim().Split(new[] { ' ' }, 2);
				string rest = words.Length > 1 ? words[1] : "";
				// For "type NameBox Hello world", rest is "NameBox Hello world", and parts gives
				// the box "NameBox" and the text "Hello world".
				string[] parts = rest.Split(new[] { ' ' }, 2);
				// For "contact Office;0123;office.jpg", this gives the name, number and picture
				// file. A missing number becomes empty and a missing file becomes null.
				string[] contact = rest.Split(';');
				switch (words[0])
				{
					case "tap": PhoneHost.Tap(rest); break;
					case "type": PhoneHost.Type(parts[0], parts.Length > 1 ? parts[1] : ""); break;
					case "back": PhoneHost.Back(); break;
					case "wait": PhoneHost.Wait(double.Parse(rest, CultureInfo.InvariantCulture)); break;
					case "screen": PhoneHost.Screen(); break;
					case "contact": PhoneHost.AddContact(contact[0], contact.Length > 1 ? contact[1] : "", contact.Length > 2 ? contact[2] : null); break;
					case "choose": PhoneHost.Choose(rest); break;
					case "photo": PhoneHost.Photo(rest); break;
					case "cancel": PhoneHost.Cancel(); break;
					case "deactivate": PhoneHost.Deactivate(); break;
					case "activate": PhoneHost.Activate(); break;
					case "close": PhoneHost.Close(); break;
					case "obscure": PhoneHost.Obscure(true); break;
					case "unobscure": PhoneHost.Obscure(false); break;
					case "theme": PhoneHost.SetTheme(rest == "dark"); break;
					case "": break;
					default: Console.WriteLine("unknown action: " + line); break;
				}
			}
		}
	}
}
