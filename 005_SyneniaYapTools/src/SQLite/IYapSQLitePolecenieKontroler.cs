/*
 * Contract for running SQL text with a parameter list and getting back either a DataTable or an
 * int. The connection and transaction are assigned beforehand through write-only setters.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Synenia.YapTools.SQLite
{
    public interface IYapSQLitePolecenieKontroler
    {
        DataTable OdczytajTabele(string PolecenieSQL, List<IYapSQLiteParametr> Parametry);
        SQLiteConnection Polaczenie { set; }
        SQLiteTransaction Transakcja { set; }
        int ZapiszRekord(string PolecenieSQL, List<IYapSQLiteParametr> Parametry);
    }

}
