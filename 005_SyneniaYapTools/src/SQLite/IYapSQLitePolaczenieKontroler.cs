/*
 * Contract exposing an SQLiteConnection with its ConnectionState, and the current
 * SQLiteTransaction with a status flag. It adds a call to begin a transaction at a chosen
 * IsolationLevel, plus parameterless calls for the remaining steps.
 */
using System.Data;
using System.Data.SQLite;

namespace Synenia.YapTools.SQLite
{
    public interface IYapSQLitePolaczenieKontroler
    {
        void Inicjuj();
        void Polacz();
        SQLiteConnection Polaczenie { get; }
        void Rozlacz();
        ConnectionState Status { get; }
        SQLiteTransaction Transakcja { get; }
        void TransakcjaAnuluj();
        void TransakcjaStart(IsolationLevel PoziomIzolacji);
        bool TransakcjaStatus { get; }
        void TransakcjaZapisz();
        void Utworz();
    }

}
