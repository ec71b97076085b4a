using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Arbeitsgang auf der Datenbank: eine eigene Verbindung mit einer offenen Transaktion.
    /// Was er schreibt, gilt erst nach <see cref="Commit"/>; <see cref="Rollback"/> oder das
    /// Verwerfen ohne Commit nehmen alles zurück.
    /// </summary>
    public sealed class DbVorgang : IDisposable
    {
        internal DbVorgang(SqliteConnection verbindung)
        {
            Verbindung = verbindung;
            Transaktion = verbindung.BeginTransaction();
        }

        /// <summary>Die Verbindung des Vorgangs.</summary>
        public SqliteConnection Verbindung { get; }

        /// <summary>Die Transaktion; <c>null</c>, sobald sie bestätigt oder verworfen ist.</summary>
        public SqliteTransaction Transaktion { get; private set; }

        /// <summary>Ist die Transaktion noch offen?</summary>
        public bool Offen => Transaktion != null;

        /// <summary>Führt einen Befehl aus und liefert die Zahl der geänderten Zeilen.</summary>
        public int Ausfuehren(string sql, params DbParam[] p)
        {
            using (var befehl = DbBefehl.Bilden(Verbindung, Transaktion, sql, p))
                return befehl.ExecuteNonQuery();
        }

        /// <summary>Liest das Ergebnis einer Abfrage.</summary>
        public DataTable Lese(string sql, params DbParam[] p)
        {
            using (var befehl = DbBefehl.Bilden(Verbindung, Transaktion, sql, p))
                return DbBefehl.Tabelle(befehl);
        }

        /// <summary>
        /// Der erste Wert der ersten Zeile; <c>null</c> ohne Zeile, <see cref="DBNull"/> bei NULL.
        /// </summary>
        public object Skalar(string sql, params DbParam[] p)
        {
            using (var befehl = DbBefehl.Bilden(Verbindung, Transaktion, sql, p))
                return befehl.ExecuteScalar();
        }

        /// <summary>Führt ein INSERT aus und liefert die ID der neuen Zeile.</summary>
        public int EinfuegenUndId(string sql, params DbParam[] p)
        {
            Ausfuehren(sql, p);
            return Convert.ToInt32(Skalar("SELECT last_insert_rowid()"), CultureInfo.InvariantCulture);
        }

        /// <summary>Bestätigt alles, was der Vorgang geschrieben hat.</summary>
        public void Commit()
        {
            if (Transaktion == null)
                throw new InvalidOperationException("Der Vorgang hat keine offene Transaktion mehr.");
            Transaktion.Commit();
            Transaktion.Dispose();
            Transaktion = null;
        }

        /// <summary>Verwirft alles, was der Vorgang geschrieben hat; ohne offene Transaktion nichts.</summary>
        public void Rollback()
        {
            if (Transaktion == null) return;
            try { Transaktion.Rollback(); }
            finally
            {
                Transaktion.Dispose();
                Transaktion = null;
            }
        }

        /// <summary>Schließt die Verbindung; eine noch offene Transaktion wird verworfen.</summary>
        public void Dispose()
        {
            try { Rollback(); }
            finally { Verbindung.Dispose(); }
        }
    }

    /// <summary>
    /// Bildet Befehle mit Parametern nach der Stelle und liest Ergebnisse in Tabellen.
    /// </summary>
    internal static class DbBefehl
    {
        /// <summary>
        /// Der Befehl zu <paramref name="sql"/>: jedes Fragezeichen außerhalb von Texten,
        /// Bezeichnern und Kommentaren wird zu <c>@pN</c> und bekommt den N-ten Parameter.
        /// </summary>
        internal static SqliteCommand Bilden(SqliteConnection verbindung, SqliteTransaction transaktion,
            string sql, DbParam[] p)
        {
            int stellen;
            string text = Nummerieren(sql, out stellen);
            int zahl = p == null ? 0 : p.Length;
            if (zahl < stellen)
                throw new ArgumentException("Der Befehl hat " + stellen.ToString(CultureInfo.InvariantCulture)
                    + " Platzhalter, aber nur " + zahl.ToString(CultureInfo.InvariantCulture)
                    + " Parameter: " + sql);
            var befehl = verbindung.CreateCommand();
            befehl.Transaction = transaktion;
            befehl.CommandText = text;
            for (int i = 0; i < stellen; i++)
                befehl.Parameters.AddWithValue("@p" + (i + 1).ToString(CultureInfo.InvariantCulture), Wert(p[i]));
            return befehl;
        }

        /// <summary>Ersetzt die Fragezeichen der Reihe nach durch @p1, @p2, ...</summary>
        internal static string Nummerieren(string sql, out int stellen)
        {
            stellen = 0;
            if (string.IsNullOrEmpty(sql) || sql.IndexOf('?') < 0) return sql;
            var aus = new StringBuilder(sql.Length + 16);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int ende = -1;
                if (c == '\'' || c == '"' || c == '`') ende = Schluss(sql, i, c);
                else if (c == '[') ende = sql.IndexOf(']', i + 1);
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-') ende = sql.IndexOf('\n', i);
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    ende = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    if (ende >= 0) ende++;
                }
                else if (c == '?')
                {
                    stellen++;
                    aus.Append("@p").Append(stellen.ToString(CultureInfo.InvariantCulture));
                    i++;
                    continue;
                }
                else
                {
                    aus.Append(c);
                    i++;
                    continue;
                }
                // A quoted part or comment is copied unchanged; unclosed, it runs to the end.
                if (ende < 0) ende = sql.Length - 1;
                aus.Append(sql, i, ende - i + 1);
                i = ende + 1;
            }
            return aus.ToString();
        }

        /// <summary>Das schließende Zeichen ab <paramref name="start"/>; verdoppelt gilt es als Inhalt.</summary>
        private static int Schluss(string sql, int start, char zeichen)
        {
            int i = start + 1;
            while (i < sql.Length)
            {
                if (sql[i] == zeichen)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == zeichen) { i += 2; continue; }
                    return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>Der zu bindende Wert, gewandelt nach dem Typ des Parameters.</summary>
        internal static object Wert(DbParam p)
        {
            object w = p?.Wert;
            if (w == null || w is DBNull) return DBNull.Value;
            var kultur = CultureInfo.InvariantCulture;
            switch (p.Typ)
            {
                case DbParamTyp.Integer:
                case DbParamTyp.BigInt:
                    return w is bool b ? (b ? 1L : 0L) : Convert.ToInt64(w, kultur);
                case DbParamTyp.Boolean:
                    return Convert.ToBoolean(w, kultur) ? 1L : 0L;
                case DbParamTyp.Double:
                case DbParamTyp.Decimal:
                    return Convert.ToDouble(w, kultur);
                case DbParamTyp.VarWChar:
                case DbParamTyp.LongVarWChar:
                case DbParamTyp.Guid:
                    return Convert.ToString(w, kultur);
                case DbParamTyp.Date:
                    return w is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", kultur) : Convert.ToString(w, kultur);
            }
            // Untyped values: SQLite has no decimal, enum or Guid, so they are stored as number or text.
            switch (w)
            {
                case bool b: return b ? 1L : 0L;
                case decimal m: return (double)m;
                case Enum e: return Convert.ToInt64(e, kultur);
                case Guid g: return g.ToString();
                case char z: return z.ToString();
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss", kultur);
            }
            return w;
        }

        /// <summary>
        /// Liest alle Zeilen in eine Tabelle.  Die Spalten sind vom Typ <see cref="object"/>, denn
        /// eine SQLite-Spalte kann in jeder Zeile einen anderen Typ tragen; NULL wird
        /// <see cref="DBNull"/>.
        /// </summary>
        internal static DataTable Tabelle(SqliteCommand befehl)
        {
            var tabelle = new DataTable { Locale = CultureInfo.InvariantCulture };
            using (var leser = befehl.ExecuteReader())
            {
                var namen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < leser.FieldCount; i++)
                {
                    // Two result columns of the same name get a numbered suffix, as a DataTable
                    // cannot hold the same name twice.
                    string name = leser.GetName(i);
                    string frei = name;
                    for (int n = 1; !namen.Add(frei); n++) frei = name + n.ToString(CultureInfo.InvariantCulture);
                    tabelle.Columns.Add(frei, typeof(object));
                }
                var werte = new object[leser.FieldCount];
                tabelle.BeginLoadData();
                while (leser.Read())
                {
                    leser.GetValues(werte);
                    tabelle.Rows.Add(werte);
                }
                tabelle.EndLoadData();
            }
            tabelle.AcceptChanges();
            return tabelle;
        }
    }
}
