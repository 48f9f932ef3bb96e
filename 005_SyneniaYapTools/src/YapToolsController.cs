using Synenia.YapTools.Email;
using Synenia.YapTools.Ini;
using Synenia.YapTools.NET;

namespace Synenia.YapTools
{
    /// <summary>
    /// Entry point to the tools: each call builds a new controller of the kind asked for.
    /// </summary>
    public class YapToolsController
    {
        public YapToolsController()
        {
        }
        public IYapNetKontroler NetKontroler()
        {
            return new YapNetKontroler();
        }
        public IYapEmailKontroler EmailKontroler()
        {
            return new YapEmailKontroler();
        }
        /// <summary>
        /// The file is read once, here; later changes to it are not seen by the returned reader.
        /// </summary>
        public IYapIniController IniKontroler(string KonfigIniSciezka)
        {
            return new YapIniController(KonfigIniSciezka);
        }
    }
}
