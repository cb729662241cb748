/*
 * Tells Register whether the language class also becomes the default one.
 */
namespace WankoSoftUtils.Translations
{
	public enum TranslationClassType
	{
		defaultLanguage,
		customLanguage
	}
}
