// Stand-in for System.Windows of the Windows Phone 8 runtime: only the members that the app calls,
// with no layout or rendering.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Resources;
using WindowsPhone;

namespace System.Windows
{
	public class Application
	{
		public Application()
		{
			Current = this;
			Host = new SilverlightHost();
			Resources = new ResourceDictionary();
			Resources["PhoneDarkThemeVisibility"] = PhoneHost.DarkTheme ? Visibility.Visible : Visibility.Collapsed;
		}

		public static Application Current { get; private set; }
		public ResourceDictionary Resources { get; private set; }
		public SilverlightHost Host { get; private set; }
		public object RootVisual { get; set; }

		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		/// <summary>
		/// A resource of an assembly, as "/Assembly;component/path"; null when there is none.
		/// </summary>
		public static StreamResourceInfo GetResourceStream(Uri uriResource)
		{
			string[] parts = uriResource.OriginalString.TrimStart('/').Split(new[] { ";component/" }, 2, StringSplitOptions.None);
			Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
			return stream == null ? null : new StreamResourceInfo { Stream = stream };
		}

		protected void InitializeComponent()
		{
			Xaml.Load(this);
		}

		internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
		{
			UnhandledException?.Invoke(this, e);
		}
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public Exception ExceptionObject { get; internal set; }
		public bool Handled { get; set; }
	}

	public class ResourceDictionary : Dictionary<object, object>
	{
	}

	public enum Visibility
	{
		Visible,
		Collapsed
	}

	public class RoutedEventArgs : EventArgs
	{
	}

	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	public class DependencyProperty
	{
		internal string Name;
	}

	public static class MessageBox
	{
		/// <summary>
		/// Only prints the text here. The platform's MessageBox.Show shows a modal dialog, waits
		/// for the user and returns a MessageBoxResult.
		/// </summary>
		public static void Show(string messageBoxText)
		{
			PhoneHost.Print("message: " + messageBoxText);
		}
	}

	/// <summary>
	/// An element of a page as its XAML gives it: its literal and bound values, its children, and the
	/// events that the XAML joins to the page's handlers.
	/// </summary>
	public class FrameworkElement
	{
		private object _dataContext;
		internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
		internal readonly Dictionary<string, BindingExpression> Bindings = new Dictionary<string, BindingExpression>();
		internal readonly List<FrameworkElement> Children = new List<FrameworkElement>();
		internal FrameworkElement Parent;
		internal string TypeName;

		public string Name { get; set; }

		public object DataContext
		{
			get { return _dataContext ?? (Parent == null ? null : Parent.DataContext); }
			set { _dataContext = value; }
		}

		public event RoutedEventHandler Loaded;
		public event RoutedEventHandler Click;
		public event EventHandler<GestureEventArgs> Tap;

		public BindingExpression GetBindingExpression(DependencyProperty dp)
		{
			BindingExpression binding;
			return Bindings.TryGetValue(dp.Name, out binding) ? binding : null;
		}

		/// <summary>
		/// The value shown for a property: a literal, else the bound value (a command by its path).
		/// </summary>
		internal string Get(string property)
		{
			string value;
			BindingExpression binding;
			if (Values.TryGetValue(property, out value))
				return value;
			if (!Bindings.TryGetValue(property, out binding))
				return null;
			return property == "Command" ? "{Binding " + binding.Path + "}" : Convert.ToString(binding.Value, CultureInfo.InvariantCulture);
		}

		internal IEnumerable<FrameworkElement> Descendants()
		{
			return Children.SelectMany(child => new[] { child }.Concat(child.Descendants()));
		}

		internal void Print(StringBuilder screen, string indent)
		{
			screen.Append(indent).Append(TypeName ?? GetType().Name).Append(Name == null ? "" : " " + Name).Append(": ");
			screen.AppendLine(string.Join(", ", Values.Keys.Union(Bindings.Keys).Select(key => key + "=" + Get(key))));
			foreach (FrameworkElement child in Children)
				child.Print(screen, indent + "  ");
		}

		internal void OnLoaded()
		{
			Loaded?.Invoke(this, new RoutedEventArgs());
		}

		internal void OnTap()
		{
			BindingExpression command;
			if (Bindings.TryGetValue("Command", out command))
				((ICommand)command.Value).Execute(null);
			Click?.Invoke(this, new RoutedEventArgs());
			Tap?.Invoke(this, new GestureEventArgs());
		}
	}
}

namespace System.Windows.Controls
{
	public class TextBox : FrameworkElement
	{
		public static readonly DependencyProperty TextProperty = new DependencyProperty { Name = "Text" };

		public string Text
		{
			// An unset, unbound box gives null here, where the platform's TextBox gives an empty
			// string.
			get { return Get("Text"); }
			set
			{
				Values["Text"] = value;
				TextChanged?.Invoke(this, new TextChangedEventArgs());
			}
		}

		public event EventHandler<TextChangedEventArgs> TextChanged;
	}

	public class TextChangedEventArgs : RoutedEventArgs
	{
	}
}

namespace System.Windows.Data
{
	public interface IValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}

	/// <summary>
	/// A binding of an element's property to a path of its data context or of a source.
	/// </summary>
	public class BindingExpression
	{
		internal FrameworkElement Target;
		internal string Property;
		internal string Path = "";
		internal object Source;
		internal bool TwoWay;
		internal IValueConverter Converter;
		internal object ConverterParameter;

		internal object Value
		{
			get
			{
				object value = Walk(Path.Split('.'));
				// The converter always gets object as its target type here, whereas the platform
				// passes the type of the bound property.
				return Converter == null ? value : Converter.Convert(value, typeof(object), ConverterParameter, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// Writes the element's value back to the last property of the path.
		/// </summary>
		public void UpdateSource()
		{
			string[] names = Path.Split('.');
			object owner = Walk(names.Take(names.Length - 1));
			PropertyInfo property = owner.GetType().GetProperty(names.Last());
			// The text goes back through Convert.ChangeType only. Unlike the platform's binding, a
			// converter's ConvertBack is never called.
			property.SetValue(owner, System.Convert.ChangeType(Target.Get(Property), property.PropertyType, CultureInfo.InvariantCulture));
		}

		private object Walk(IEnumerable<string> names)
		{
			object value = Source ?? Target.DataContext;
			foreach (string name in names.Where(name => name.Length > 0))
				value = value == null ? null : value.GetType().GetProperty(name).GetValue(value);
			return value;
		}
	}
}

namespace System.Windows.Input
{
	public class GestureEventArgs : RoutedEventArgs
	{
	}
}

namespace System.Windows.Interop
{
	public class SilverlightHost
	{
		public SilverlightHost()
		{
			Settings = new Settings();
		}

		public Settings Settings { get; private set; }
	}

	public class Settings
	{
		/// <summary>
		/// Only stored here. No counter is shown, unlike the phone, which draws frame rates on
		/// screen when this is true.
		/// </summary>
		public bool EnableFrameRateCounter { get; set; }
	}
}

namespace System.Windows.Resources
{
	public class StreamResourceInfo
	{
		public Stream Stream { get; internal set; }
	}
}
