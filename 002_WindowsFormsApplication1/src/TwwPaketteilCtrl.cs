using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Technik der Paketteile des Trinkwarmwasser-Katalogs: Schlüssel und Kennung eines
    /// Eintrags im Protokoll, die Spaltentypen einer Zieltabelle und das Lesen der CSV-Tabellen
    /// eines Pakets samt der Umwandlung eines Feldes in den Wert seiner Spalte.
    /// </summary>
    internal static class TwwPaketteilCtrl
    {
        /// <summary>Trennt Bezeichner und Katalogversion im Protokollschlüssel.</summary>
        internal const string SCHLUESSEL_TRENNER = "@";

        /// <summary>Trennt Tabelle und Schlüssel in der Kennung.</summary>
        internal const string KENNUNG_TRENNER = "/";

        /// <summary>
        /// Der Protokollschlüssel eines Eintrags: der getrimmte Bezeichner und die getrimmte
        /// Katalogversion, zusammengehalten vom <see cref="SCHLUESSEL_TRENNER"/>. Fehlende Teile
        /// zählen als leer.
        /// </summary>
        internal static string Protokollschluessel(string bezeichner, string katalogversion)
            => (bezeichner ?? "").Trim() + SCHLUESSEL_TRENNER + (katalogversion ?? "").Trim();

        /// <summary>
        /// Die Kennung eines Eintrags über alle Tabellen eines Pakets: Tabelle und Schlüssel.
        /// Gleiche Schlüssel verschiedener Tabellen ergeben verschiedene Kennungen.
        /// </summary>
        internal static string Kennung(string tabelle, string schluessel)
            => (tabelle ?? "").Trim() + KENNUNG_TRENNER + (schluessel ?? "");

        /// <summary>
        /// Die Spalten einer Tabelle mit ihrem vereinbarten Typ in Großbuchstaben (INTEGER, REAL,
        /// TEXT, ...). Eine fehlende Tabelle gibt ein leeres Verzeichnis; die Namen werden genau
        /// verglichen.
        /// </summary>
        internal static Dictionary<string, string> Spaltentypen(string tabelle)
        {
            var spalten = new Dictionary<string, string>(StringComparer.Ordinal);
            if (string.IsNullOrWhiteSpace(tabelle) || !DataRepository.TabelleVorhanden(tabelle)) return spalten;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"name\", \"type\" FROM pragma_table_info(?) ORDER BY \"cid\"", new DbParam("?", tabelle));
            if (dt == null) return spalten;
            foreach (DataRow r in dt.Rows)
            {
                string name = Convert.ToString(r[0], CultureInfo.InvariantCulture) ?? "";
                string typ = r[1] == DBNull.Value ? "" : Convert.ToString(r[1], CultureInfo.InvariantCulture) ?? "";
                spalten[name] = typ.Trim().ToUpperInvariant();
            }
            return spalten;
        }

        /// <summary>
        /// Zerlegt den Text einer CSV-Tabelle in Zeilen und Felder. Das Trennzeichen ist das
        /// Semikolon, wenn die erste Zeile eines enthält, sonst das Komma. Felder in
        /// Anführungszeichen dürfen Trennzeichen und Zeilenumbrüche enthalten; ein verdoppeltes
        /// Anführungszeichen steht für eines. Ein leerer Text gibt keine Zeile.
        /// </summary>
        internal static List<List<string>> CsvLesen(string text)
        {
            var zeilen = new List<List<string>>();
            if (string.IsNullOrEmpty(text)) return zeilen;
            char trenner = Trennzeichen(text);
            var zeile = new List<string>();
            var feld = new StringBuilder();
            bool inZitat = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (inZitat)
                {
                    if (c == '"')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '"') { feld.Append('"'); i++; }
                        else inZitat = false;
                    }
                    else feld.Append(c);
                    continue;
                }
                if (c == '"') inZitat = true;
                else if (c == trenner) { zeile.Add(feld.ToString()); feld.Clear(); }
                else if (c == '\r' || c == '\n')
                {
                    // CRLF counts as one line break.
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    zeile.Add(feld.ToString()); feld.Clear();
                    zeilen.Add(zeile);
                    zeile = new List<string>();
                }
                else feld.Append(c);
            }
            if (inZitat) throw new InvalidDataException("CSV: ein Anführungszeichen ist nicht geschlossen.");
            // A last line without a line break still counts; a trailing break adds no empty line.
            if (feld.Length > 0 || zeile.Count > 0)
            {
                zeile.Add(feld.ToString());
                zeilen.Add(zeile);
            }
            return zeilen;
        }

        /// <summary>
        /// Der Wert eines CSV-Feldes für eine Spalte des Typs <paramref name="typ"/>: ein leeres
        /// Feld wird NULL, eine INTEGER-Spalte bekommt eine ganze Zahl (long), eine REAL-,
        /// FLOAT-, DOUBLE- oder NUMERIC-Spalte eine Kommazahl mit Punkt als Dezimalzeichen, jede
        /// andere Spalte den Text. Ein Feld, das nicht in seine Spalte passt, wirft eine
        /// <see cref="InvalidDataException"/>, die <paramref name="ort"/> nennt.
        /// </summary>
        internal static object Feldwert(string text, string typ, string ort)
        {
            if (string.IsNullOrEmpty(text)) return DBNull.Value;
            string t = (typ ?? "").ToUpperInvariant();
            if (t.Contains("INT", StringComparison.Ordinal))
            {
                if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long ganz)) return ganz;
                throw new InvalidDataException(ort + ": \"" + text + "\" ist keine ganze Zahl.");
            }
            if (t.Contains("REAL", StringComparison.Ordinal) || t.Contains("FLOA", StringComparison.Ordinal)
                || t.Contains("DOUB", StringComparison.Ordinal) || t.Contains("NUMERIC", StringComparison.Ordinal))
            {
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double zahl)
                    && !double.IsNaN(zahl) && !double.IsInfinity(zahl)) return zahl;
                throw new InvalidDataException(ort + ": \"" + text + "\" ist keine Zahl.");
            }
            return text;
        }

        /// <summary>Das Trennzeichen aus der ersten Zeile (außerhalb von Anführungszeichen).</summary>
        private static char Trennzeichen(string text)
        {
            bool inZitat = false;
            foreach (char c in text)
            {
                if (c == '"') inZitat = !inZitat;
                else if (!inZitat && (c == '\r' || c == '\n')) break;
                else if (!inZitat && c == ';') return ';';
            }
            return ',';
        }
    }
}
