using System;
using System.Collections.Generic;

namespace Synenia.Examples
{
    /// <summary>
    /// 003 FORMAT ...: imports (and exports, reports) scale data files through
    /// YapDataInterfaceController; each format's example is in its own file of this partial class.
    /// </summary>
    internal static partial class Przyklad003
    {
        private static readonly Dictionary<string, Action<string[]>> _Formaty = new Dictionary<string, Action<string[]>>
        {
            { "YapNET", YapNET },
            { "Brarito_DigiScales_V1", a => Brarito("Brarito_DigiScales_V1", a) },
            { "Brarito_DigiScales_V2", a => Brarito("Brarito_DigiScales_V2", a) },
            { "Brarito_InScalesInSklad_V1", a => Brarito("Brarito_InScalesInSklad_V1", a) },
            { "SM_ETH", SmEth },
            { "PelroRo_V1", PelroRo },
        };

        public static void Uruchom(string[] args)
        {
            Program.Wybierz(_Formaty, args, "003");
        }
    }
}
