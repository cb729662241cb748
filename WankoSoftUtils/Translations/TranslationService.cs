using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace WankoSoftUtils.Translations
{
	/// <summary>
	/// Texts from the registered classes of static string properties, one class a language, named
	/// after it (EN, IT, ...). The class of the phone's UI language gives the text, else the default
	/// language, which also gives the keys that the other one lacks.
	/// </summary>
	public class TranslationService
	{
		private static readonly TranslationService _default = new TranslationService();
		private readonly Dictionary<string, Type> _languages = new Dictionary<string, Type>();
		private Type _defaultLanguage;

		public static TranslationService Default
		{
			get { return _default; }
		}

		public void Register<T>(TranslationClassType classType)
		{
			if (classType == TranslationClassType.defaultLanguage)
				_defaultLanguage = typeof(T);
			_languages[typeof(T).Name] = typeof(T);
		}

		public string GetTranslation(string key)
		{
			Type language;
			if (!_languages.TryGetValue(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant(), out language))
				language = _defaultLanguage;
			return Read(language, key) ?? Read(_defaultLanguage, key);
		}

		private static string Read(Type language, string key)
		{
			PropertyInfo property = language.GetProperty(key, BindingFlags.Public | BindingFlags.Static);
			return property == null ? null : (string)property.GetValue(null);
		}
	}
}
