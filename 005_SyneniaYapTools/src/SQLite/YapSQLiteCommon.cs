/*
 * Factory contract that creates parameters, connection controllers for a named database and
 * command controllers, and checks whether a table exists. A parameter is a read-only triple of
 * name, DbType and value.
 */
using System.Data;

namespace Synenia.YapTools.SQLite
{
    public interface IYapSQLiteKontroler
    {
        IYapSQLiteParametr SQLiteParametr(string Nazwa, DbType Typ, object Wartosc);
        IYapSQLitePolaczenieKontroler SQLitePolaczenieKontroler(string BazaDanych);
        IYapSQLitePolecenieKontroler SQLitePolecenieKontroler();
        bool TabelaCzyIstnieje(IYapSQLitePolaczenieKontroler Polaczenie, string TabelaNazwa);
    }
    public interface IYapSQLiteParametr
    {
        string Nazwa { get; }
        DbType Typ { get; }
        object Wartosc { get; }
    }

}
