/*
 * Choice of scheme: Brak or RSA.
 */
namespace Synenia.YapTools.Szyfrowanie
{
    public enum YapSzyfrowanieTyp { Brak, RSA };   
}
