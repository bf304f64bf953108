/*
 * Eleven language codes; RU comes first, so it is the zero default.
 */
namespace Mimenia.SDK
{
    public enum LanguageCode { RU, EN, ES, DE, KO, FR, JA, PT, ZH, IT, TH }
}
