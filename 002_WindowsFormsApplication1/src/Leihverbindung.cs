using System;
using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine geliehene Verbindung samt Transaktion.  Ist sie <c>eigen</c>, gehört sie der Leihe
    /// und wird mit ihr geschlossen; sonst bleibt sie dem verleihenden Vorgang.
    /// </summary>
    internal sealed class Leihverbindung : IDisposable
    {
        private readonly bool _eigen;

        internal Leihverbindung(SqliteConnection verbindung, SqliteTransaction transaktion, bool eigen)
        {
            Verbindung = verbindung;
            Transaktion = transaktion;
            _eigen = eigen;
        }

        internal SqliteConnection Verbindung { get; }

        internal SqliteTransaction Transaktion { get; }

        public void Dispose()
        {
            if (_eigen) Verbindung?.Dispose();
        }
    }
}
