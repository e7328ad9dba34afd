/*
 * Platform hook to get and set the culture and to read and save translation JSON.
 */
using System.Globalization;

namespace Lornebex.Mobile.Interfaces
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();

        void SetLocale(CultureInfo ci);

        string ReadTranslationTextFile();

        bool SaveTranslationTextFile(string json);
    }
}
