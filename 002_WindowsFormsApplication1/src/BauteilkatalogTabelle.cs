/*
 * Holds one imported catalog table as raw string rows together with a map from header names to
 * column indexes, and converts a row's cells into typed values. Every accessor goes through Roh,
 * so a missing column and a blank cell both yield null before Text, Zahl, Ganz, Schalter, Kennung
 * or Datum trim or parse the value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>Eingelesene Katalogtabelle mit Spaltenzuordnung nach Kopfnamen.</summary>
    public sealed class BauteilkatalogTabelle
    {
        internal BauteilkatalogTabelle(string datei, Dictionary<string, int> spalten, List<string[]> zeilen)
        {
            Datei = datei;
            Spalten = spalten;
            Zeilen = zeilen;
        }

        public string Datei { get; }

        internal Dictionary<string, int> Spalten { get; }

        internal List<string[]> Zeilen { get; }

        public int Anzahl
        {
            get { return Zeilen.Count; }
        }

        /// <summary>Zellinhalt; null bei fehlender Spalte oder leerem Inhalt.</summary>
        internal string Roh(string[] z, string spalte)
        {
            int index;
            if (!Spalten.TryGetValue(spalte, out index)) return null;
            // The row must have at least index + 1 cells; a whitespace-only cell is treated like
            // an empty one.
            var wert = z[index];
            return string.IsNullOrWhiteSpace(wert) ? null : wert;
        }

        internal string Text(string[] z, string spalte)
        {
            return Roh(z, spalte)?.Trim();
        }

        internal double? Zahl(string[] z, string spalte)
        {
            return BauteilkatalogQuelle.Zahl(Roh(z, spalte));
        }

        /// <summary>Ganzzahl; auch eine ganzzahlige Dezimalangabe im Bereich von int.</summary>
        internal int? Ganz(string[] z, string spalte)
        {
            var roh = Roh(z, spalte);
            if (roh == null) return null;
            int ganz;
            // Plain integers are parsed with the invariant culture before the decimal fallback is
            // tried.
            if (int.TryParse(roh.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out ganz)) return ganz;
            var zahl = BauteilkatalogQuelle.Zahl(roh);
            // If Zahl parses "3.0" as 3, it passes the floor and range checks and returns 3. A
            // value of 3.5 fails the floor check, and magnitudes at or above int.MaxValue are
            // rejected, so the cast cannot overflow.
            if (!zahl.HasValue || zahl.Value != Math.Floor(zahl.Value) || !(Math.Abs(zahl.Value) < int.MaxValue)) return null;
            return (int)zahl.Value;
        }

        /// <summary>1 für «1»/«true», 0 für «0»/«false», sonst null.</summary>
        internal int? Schalter(string[] z, string spalte)
        {
            var wert = Roh(z, spalte)?.Trim();
            if (wert == null) return null;
            // Text values are compared ignoring case, so "TRUE" and "False" are accepted as well.
            if (wert == "1" || wert.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1;
            if (wert == "0" || wert.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0;
            return null;
        }

        internal string Kennung(string[] z, string spalte)
        {
            return BauteilkatalogQuelle.Kennung(Roh(z, spalte));
        }

        internal DateTime? Datum(string[] z, string spalte)
        {
            var wert = Roh(z, spalte)?.Trim();
            if (wert == null) return null;
            DateTime datum;
            // Parsed with the invariant culture and an assumed local time zone; text that cannot
            // be parsed yields null instead of throwing.
            if (!DateTime.TryParse(wert, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out datum)) return null;
            return datum;
        }
    }
}
