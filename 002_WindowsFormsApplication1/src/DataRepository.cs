using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Zugang zur Datenbank: Prüfen von Tabellen und Spalten, einzelne Abfragen und Befehle,
    /// Vorgänge mit Transaktion und der Pfad der Datenbankdatei.  Platzhalter sind Fragezeichen,
    /// die der Reihe nach mit den Parametern gefüllt werden.
    /// </summary>
    public static class DataRepository
    {
        /// <summary>Die Tabelle der Trinkwasserzonen.</summary>
        public const string TAB_TWW_ZONE = "Tab_TwwZone";

        private static IDatenzugriff _zugriff;

        /// <summary>
        /// Der Bestand, auf dem alle Zugriffe laufen; ohne eigene Zuweisung die Datenbankdatei
        /// aus den Einstellungen.
        /// </summary>
        public static IDatenzugriff Zugriff
        {
            get { return _zugriff ??= new Datenbankdatei(Datenbankpfad()); }
            set { _zugriff = value; }
        }

        /// <summary>Der volle Pfad der Datenbankdatei.</summary>
        public static string GetDBPath() => Zugriff.Pfad;

        /// <summary>Gibt es die Datenbankdatei?</summary>
        public static bool DatenbankVorhanden() => File.Exists(GetDBPath());

        /// <summary>Öffnet eine neue Verbindung mit geprüften Fremdschlüsseln.</summary>
        public static SqliteConnection OeffneVerbindung() => Zugriff.OeffneVerbindung(true);

        /// <summary>Beginnt einen Vorgang mit eigener Verbindung und Transaktion.</summary>
        public static DbVorgang Vorgang() => NeuerVorgang(true);

        /// <summary>
        /// Wie <see cref="Vorgang"/>, aber die Verbindung prüft keine Fremdschlüssel
        /// (PRAGMA foreign_keys = OFF, gesetzt vor Beginn der Transaktion).
        /// </summary>
        public static DbVorgang VorgangOhneFremdschluessel() => NeuerVorgang(false);

        /// <summary>Gibt es die Tabelle?  Ein Fehler beim Nachsehen gilt als nein.</summary>
        public static bool TabelleVorhanden(string tabelle)
        {
            try
            {
                return Zahl(ExecuteScalar(
                    "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE",
                    new DbParam("@t", tabelle))) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Hat die Tabelle die Spalte?  Ein Fehler beim Nachsehen gilt als nein.</summary>
        public static bool SpalteVorhanden(string tabelle, string spalte)
        {
            try
            {
                return Zahl(ExecuteScalar(
                    "SELECT COUNT(*) FROM pragma_table_info(?) WHERE name = ? COLLATE NOCASE",
                    new DbParam("@t", tabelle), new DbParam("@s", spalte))) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Die Spaltennamen der Tabelle in ihrer Reihenfolge; leer, wenn es sie nicht gibt.</summary>
        public static IEnumerable<string> SpaltenVonTabelle(string tabelle)
        {
            var namen = new List<string>();
            foreach (DataRow zeile in GetDataTable("SELECT name FROM pragma_table_info(?) ORDER BY cid",
                         new DbParam("@t", tabelle)).Rows)
                namen.Add(Convert.ToString(zeile[0], CultureInfo.InvariantCulture));
            return namen;
        }

        /// <summary>Liest das Ergebnis einer Abfrage.</summary>
        public static DataTable GetDataTable(string sql, params DbParam[] p) =>
            Mit(v => v.Lese(sql, p), (c, t) => { using (var b = DbBefehl.Bilden(c, t, sql, p)) return DbBefehl.Tabelle(b); });

        /// <summary>
        /// Der erste Wert der ersten Zeile; <c>null</c> ohne Zeile, <see cref="DBNull"/> bei NULL.
        /// </summary>
        public static object ExecuteScalar(string sql, params DbParam[] p) =>
            Mit(v => v.Skalar(sql, p), (c, t) => { using (var b = DbBefehl.Bilden(c, t, sql, p)) return b.ExecuteScalar(); });

        /// <summary>Führt einen Befehl aus und liefert die Zahl der geänderten Zeilen.</summary>
        public static int ExecuteNonQuery(string sql, params DbParam[] p) =>
            Mit(v => v.Ausfuehren(sql, p), (c, t) => { using (var b = DbBefehl.Bilden(c, t, sql, p)) return b.ExecuteNonQuery(); });

        /// <summary>
        /// Führt einen Befehl aus; ein Fehler wird gemeldet und ergibt <c>false</c>.
        /// </summary>
        public static bool ExecuteSQL(string sql, params DbParam[] p)
        {
            try
            {
                ExecuteNonQuery(sql, p);
                return true;
            }
            catch (Exception ausnahme)
            {
                FehlerMelden(ausnahme.Message);
                return false;
            }
        }

        /// <summary>Der größte Wert der Spalte; 0 für eine leere Tabelle.</summary>
        public static int GetMaxID(string tabelle, string spalte)
        {
            object wert = ExecuteScalar("SELECT MAX(" + Bezeichner(spalte) + ") FROM " + Bezeichner(tabelle));
            return wert == null || wert is DBNull ? 0 : Convert.ToInt32(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>Ein Parameter nach der Stelle.</summary>
        public static DbParam P(string name, object wert) => new DbParam(name, wert);

        /// <summary>Meldet einen Datenbankfehler an den Anwender.</summary>
        public static void FehlerMelden(string meldung) => Dienste.Dialog.Warnung(meldung, "Datenbank");

        /// <summary>Der Datenbankpfad aus den Einstellungen.</summary>
        private static string Datenbankpfad()
        {
            var einstellungen = Dienste.Einstellungen;
            if (einstellungen is Einstellungsdatei datei) return datei.Datenbankpfad();
            string wert = einstellungen.Lies(Einstellungsdatei.SCHLUESSEL_DATENBANK, null);
            return string.IsNullOrWhiteSpace(wert) ? Einstellungsdatei.VORGABE_DATENBANK : wert;
        }

        private static DbVorgang NeuerVorgang(bool fremdschluessel)
        {
            var verbindung = Zugriff.OeffneVerbindung(fremdschluessel);
            try
            {
                return new DbVorgang(verbindung);
            }
            catch
            {
                verbindung.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Im offenen Vorgang der <see cref="Vorgangsklammer"/> dieses Threads, sonst auf einer
        /// eigenen Verbindung.
        /// </summary>
        private static T Mit<T>(Func<DbVorgang, T> imVorgang, Func<SqliteConnection, SqliteTransaction, T> eigen)
        {
            DbVorgang laufend = Vorgangsklammer.Aktueller;
            if (laufend != null) return imVorgang(laufend);
            using (var verbindung = OeffneVerbindung())
                return eigen(verbindung, null);
        }

        private static long Zahl(object wert) =>
            wert == null || wert is DBNull ? 0 : Convert.ToInt64(wert, CultureInfo.InvariantCulture);

        private static string Bezeichner(string name) => "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
    }
}
