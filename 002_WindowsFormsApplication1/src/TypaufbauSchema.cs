using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 192: die Spalte Typaufbau in Tab_Bauteilaufbau_STAMM und Tab_Bauteilaufbau,
    /// ihre Pruefklausel ueber die Codes der Typaufbausaat und das Saeen der Typaufbauten als
    /// schreibgeschuetzte STAMM-Zeilen. Spalte und Klausel stehen im Basisschema; die Saat selbst
    /// steht nicht im Baum (<see cref="TypaufbauSaattabelle"/> ist leer).
    /// </summary>
    public static class TypaufbauSchema
    {
        /// <summary>Die Spalte der Typaufbauten.</summary>
        public const string SPALTE = "Typaufbau";

        /// <summary>Der Katalog, in den gesaet wird.</summary>
        public const string TAB_STAMM = "Tab_Bauteilaufbau_STAMM";

        /// <summary>Die Aufbauten der Projekte.</summary>
        public const string TAB_PROJEKT = "Tab_Bauteilaufbau";

        /// <summary>Die Herkunft der gesaeten Zeilen.</summary>
        public const string HERKUNFT_SAAT = "VORGABE";

        /// <summary>Die Tabellen, die die Spalte tragen.</summary>
        public static IReadOnlyList<string> Voraussetzungen() => new[] { TAB_STAMM, TAB_PROJEKT };

        /// <summary>Die Spalte Typaufbau in beiden Tabellen.</summary>
        public static bool SpaltenVorhanden()
            => Voraussetzungen().All(t => DataRepository.SpalteVorhanden(t, SPALTE));

        /// <summary>
        /// Die Pruefklausel der Spalte Typaufbau ueber alle Codes der Saat. Ohne Saat laesst sie nur
        /// NULL zu; genau dieser Text steht im Basisschema.
        /// </summary>
        public static string Pruefklausel => Klausel(TypaufbauSaattabelle.Alle.Select(t => t.Code));

        /// <summary>
        /// Die Pruefklausel ueber die genannten Codes: NULL oder einer der Codes. Leere Codes zaehlen
        /// nicht; ein Hochkomma im Code wird verdoppelt.
        /// </summary>
        internal static string Klausel(IEnumerable<string> codes)
        {
            var liste = (codes ?? Enumerable.Empty<string>())
                .Where(c => !string.IsNullOrEmpty(c))
                .Select(c => "'" + c.Replace("'", "''") + "'");
            return "CHECK (\"" + SPALTE + "\" IS NULL OR \"" + SPALTE + "\" IN (" + string.Join(",", liste) + "))";
        }

        /// <summary>
        /// Saet die Typaufbauten, deren Code im STAMM noch keine schreibgeschuetzte Zeile hat, als
        /// Kopfzeile (Bezeichner, Bauteilart, Code, Beschreibung; ReadOnly, Herkunft VORGABE), in
        /// EINEM Vorgang. <see cref="TypaufbauSchicht"/> traegt keine Werte, daher entstehen keine
        /// Schichtzeilen.
        /// </summary>
        /// <returns>Anzahl der gesaeten Zeilen</returns>
        internal static int SaatSchreiben(DbVorgang v, IEnumerable<TypaufbauSaat> typen)
        {
            if (v == null || typen == null) return 0;
            int n = 0;
            var gesehen = new HashSet<string>(StringComparer.Ordinal);
            foreach (var typ in typen)
            {
                // Without a code a row could never be found again, and a code seen twice is seeded
                // once.
                if (typ == null || string.IsNullOrEmpty(typ.Code) || !gesehen.Add(typ.Code)) continue;
                long vorhanden = Convert.ToInt64(v.Skalar(
                    "SELECT COUNT(*) FROM \"" + TAB_STAMM + "\" WHERE \"" + SPALTE + "\" = ? AND \"ReadOnly\" = 1",
                    new DbParam("@t", typ.Code)) ?? 0L, CultureInfo.InvariantCulture);
                if (vorhanden > 0) continue;
                v.Ausfuehren(
                    "INSERT INTO \"" + TAB_STAMM + "\" (\"Bezeichner\", \"Bauteilart\", \"" + SPALTE + "\", \"Beschreibung\", \"ReadOnly\", \"Herkunft\") VALUES (?, ?, ?, ?, 1, ?)",
                    BaustoffCtrl.Text("@b", typ.Bezeichner), BaustoffCtrl.Text("@a", typ.Bauteilart),
                    new DbParam("@t", typ.Code), BaustoffCtrl.Text("@d", typ.Beschreibung),
                    new DbParam("@h", HERKUNFT_SAAT));
                n++;
            }
            return n;
        }
    }
}
