/*
 * A mutable value type with public fields and no logic. Assignment copies every field, so changing
 * a copy leaves the original unchanged. The ARGS array reference is copied, though, not the array
 * itself.
 */
namespace Synenia.YapTools
{
    public struct YapArgs
    {
        public string DaneTyp;
        public int AktualizacjaInterwal;
        public string KatalogIn;
        public string KatalogTmp;
        public string KatalogOut;
        public string DziennikZdarzenWindows;
        public bool DebugMode;
        public string[] ARGS;
        public string UserLogPlik;
        public string KatalogKonfig;
        public int KomunikacjaIloscPonowien;
        public int KomunikacjaCzasPrzerwyPrzyPonowieniu;
        public bool KomunikacjaKolejkaStatus;
        public int FTPCzasUspieniaNaUpload;
        public bool IloscDanychDoWyslaniaLogowac;
    }
}
