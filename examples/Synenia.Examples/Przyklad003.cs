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
            Action<string[]> Format;
            if (args.Length == 0 || !_Formaty.TryGetValue(args[0], out Format))
            {
                Console.WriteLine("Użycie: 003 " + string.Join("|", _Formaty.Keys) + " [argumenty]");
                return;
            }
            string[] Reszta = new string[args.Length - 1];
            Array.Copy(args, 1, Reszta, 0, Reszta.Length);
            Format(Reszta);
        }
    }
}
