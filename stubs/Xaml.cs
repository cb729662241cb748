// Stand-in for the phone's XAML loader. It honours only: x:Key resources, x:Name, event attributes
// that name a handler of the component, {Binding Path, Mode, Source, Converter, ConverterParameter},
// a DataContext binding, and MVVM Light's EventToCommand on the Loaded event. Other elements are kept
// as plain elements, never laid out or drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;

namespace WindowsPhone
{
	internal static class Xaml
	{
		private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

		/// <summary>
		/// Loads the component's own XAML: the embedded .xaml whose x:Class is the component's type.
		/// </summary>
		internal static void Load(object component)
		{
			Assembly assembly = component.GetType().Assembly;
			XElement root = assembly.GetManifestResourceNames().Where(name => name.EndsWith(".xaml"))
				.Select(name => XElement.Load(assembly.GetManifestResourceStream(name)))
				.First(xaml => (string)xaml.Attribute(X + "Class") == component.GetType().FullName);
			Apply(root, component, component);
		}

		/// <summary>
		/// The class of the XAML at the path, or null when there is none.
		/// </summary>
		internal static Type ClassOf(Assembly assembly, string path)
		{
			Stream stream = assembly.GetManifestResourceStream(path);
			return stream == null ? null : assembly.GetType((string)XElement.Load(stream).Attribute(X + "Class"));
		}

		private static void Apply(XElement xaml, object target, object component)
		{
			FrameworkElement element = target as FrameworkElement;
			foreach (XAttribute attribute in xaml.Attributes().Where(a => !a.IsNamespaceDeclaration))
			{
				string name = attribute.Name.LocalName;
				EventInfo handler = target.GetType().GetEvent(name);
				if (attribute.Name.Namespace == X)
				{
					if (name == "Name")
						element.Name = attribute.Value;
					else if (name == "Key")
						Application.Current.Resources[attribute.Value] = target;
				}
				else if (handler != null)
				{
					MethodInfo method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, component, method));
					if (element != null)
						element.Values[name] = attribute.Value;
				}
				else if (attribute.Value.StartsWith("{Binding"))
				{
					BindingExpression binding = Binding(attribute.Value, element, name);
					if (name == "DataContext")
						element.DataContext = binding.Value;
					else
						element.Bindings[name] = binding;
				}
				else if (element != null)
					element.Values[name] = attribute.Value;
			}
			foreach (XElement child in xaml.Elements())
			{
				if (child.Name.LocalName.Contains("."))
					Apply(child, target, component);
				else if (child.Name.LocalName == "EventTrigger" && (string)child.Attribute("EventName") == "Loaded")
				{
					foreach (XElement action in child.Elements())
					{
						BindingExpression command = Binding((string)action.Attribute("Command"), element, "Command");
						element.Loaded += (sender, e) => ((ICommand)command.Value).Execute(null);
					}
				}
				else
				{
					object created = Create(child.Name);
					FrameworkElement createdElement = created as FrameworkElement;
					if (createdElement != null && element != null)
					{
						createdElement.Parent = element;
						element.Children.Add(createdElement);
					}
					Apply(child, created, component);
				}
			}
		}

		/// <summary>
		/// An object of the element's type: a clr-namespace names its namespace, the default one is
		/// System.Windows.Controls; a type that nothing holds becomes a plain element.
		/// </summary>
		private static object Create(XName name)
		{
			string space = name.NamespaceName.StartsWith("clr-namespace:") ? name.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls";
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(space + "." + name.LocalName)).FirstOrDefault(t => t != null);
			return type == null ? new FrameworkElement { TypeName = name.LocalName } : Activator.CreateInstance(type);
		}

		private static BindingExpression Binding(string text, FrameworkElement target, string property)
		{
			BindingExpression binding = new BindingExpression { Target = target, Property = property };
			foreach (Match part in Regex.Matches(text.Substring(8, text.Length - 9), @"\s*(?:(\w+)=)?(\{[^}]*\}|[^,]+)"))
			{
				string value = part.Groups[2].Value.Trim();
				object resource = value.StartsWith("{StaticResource") ? Application.Current.Resources[value.Substring(15, value.Length - 16).Trim()] : null;
				switch (part.Groups[1].Value)
				{
					case "":
					case "Path":
						binding.Path = value;
						break;
					case "Mode":
						binding.TwoWay = value == "TwoWay";
						break;
					case "Source":
						binding.Source = resource;
						break;
					case "Converter":
						binding.Converter = (IValueConverter)resource;
						break;
					case "ConverterParameter":
						binding.ConverterParameter = value;
						break;
				}
			}
			return binding;
		}
	}
}
