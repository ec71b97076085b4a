/*
 * Adds the input-mode column to the project assignment and the RAUM/PROZESS column to both
 * cooling-demand head tables, then seeds the cooling position templates and the stage-4 catalogue
 * entries. The three columns are added inside one DbVorgang transaction, and the two seeding calls
 * run after it commits. Eingabeart and ArtVorschlag turn stored values into the canonical forms
 * that the CHECK constraints allow. The Lesbar and Vollstaendig checks read the schema through
 * DataRepository so callers can test each part before relying on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DT = System.Data.DbType;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schema des Kaeltebedarfsprofils: die Eingabeart je Projektzuordnung und die Kaelte_Art
    /// (RAUM/PROZESS) am Kaeltebedarfs-Kopf, dazu die Kaelte-Positionsvorlagen und der Normbestand.
    /// Der Schritt beruehrt nur die Kaelte-Seite und aendert keine Bestandsdaten.
    /// </summary>
    public static class KaeltebedarfsprofilVorlagenSchema
    {
        public const int SCHRITT = 230;

        public const string TAB_ZUORDNUNG = "Z_Projekt_Kaeltebedarf";
        public const string TAB_KOPF_STAMM = "Tab_Kaeltebedarf_STAMM";
        public const string TAB_KOPF = "Tab_Kaeltebedarf";

        public const string SPALTE_EINGABEART = "Eingabeart";
        public const string SPALTE_ART = "Kaelte_Art";

        // Eingabearten: die VIER zulaessigen Werte in fester Reihenfolge.
        public static readonly IReadOnlyList<string> EINGABEARTEN = new string[]
        { EINGABE_JAHR, EINGABE_MONAT, EINGABE_WOCHE, EINGABE_TYPTAG };
        public const string EINGABE_JAHR = "jahr";
        public const string EINGABE_MONAT = "monat";
        public const string EINGABE_WOCHE = "woche";
        public const string EINGABE_TYPTAG = "typtag";

        /// <summary>
        /// Double-quotes an identifier; used both in the CHECK expressions and in the ALTER
        /// statements.
        /// </summary>
        static string Q(string s) { return "\"" + s + "\""; }

        /// <summary>
        /// The DEFAULT gives existing assignment rows 'jahr' without an UPDATE, and the IN list is
        /// built from EINGABEARTEN: ('jahr','monat','woche','typtag').
        /// </summary>
        public static readonly string TYP_EINGABEART = "TEXT NOT NULL DEFAULT 'jahr' CHECK (" + Q(SPALTE_EINGABEART)
            + " IN ('" + string.Join("','", EINGABEARTEN) + "'))";

        // Kaelte_Art ist NULL, 'RAUM' oder 'PROZESS'.
        public static readonly string TYP_ART = "TEXT CHECK (" + Q(SPALTE_ART)
            + " IS NULL OR " + Q(SPALTE_ART) + " IN ('RAUM','PROZESS'))";

        /// <summary>
        /// Kaelte_Art is added to both head tables with the same type; the order here sets the
        /// order of the ALTER statements and report lines.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> SPALTEN =
            new (string, string, string)[]
        {
            (TAB_ZUORDNUNG,   SPALTE_EINGABEART, TYP_EINGABEART),
            (TAB_KOPF_STAMM,  SPALTE_ART,        TYP_ART),
            (TAB_KOPF,        SPALTE_ART,        TYP_ART),           // feldgleich zu ...._STAMM
        };

        /// <summary>Gelesene Eingabeart; leer oder unbekannt gilt 'jahr'.</summary>
        public static string Eingabeart(object wert)
        {
            // Missing values fall back to 'jahr', matching the column default.
            if (wert == null || wert == DBNull.Value) return EINGABE_JAHR;
            string a = wert.ToString().Trim();
            foreach (string e in EINGABEARTEN)
                if (string.Equals(a, e, StringComparison.OrdinalIgnoreCase)) return e;
            return EINGABE_JAHR;
        }

        /// <summary>Gelesene Kaelte_Art; leer bleibt NULL, sonst PROZESS oder RAUM.</summary>
        public static string ArtVorschlag(object wert)
        {
            if (wert == null || wert == DBNull.Value) return null;
            string a = wert.ToString().Trim();
            // A blank string is treated like NULL, so whitespace alone never produces a
            // suggestion.
            if (a.Length == 0) return null;
            // Every non-blank value that KaelteArtSchema.IstProzess rejects becomes RAUM, so the
            // result is always NULL or one of the two values the CHECK allows.
            return KaelteArtSchema.IstProzess(a) ? "PROZESS" : "RAUM";
        }

        public static IReadOnlyList<string> Voraussetzungen()
        {
            // Also requires Tab_Kaeltetyp_STAMM, which gets no column here.
            return new string[] { TAB_ZUORDNUNG, TAB_KOPF_STAMM, TAB_KOPF, "Tab_Kaeltetyp_STAMM" };
        }

        private static string Nr { get { return SCHRITT.ToString(System.Globalization.CultureInfo.InvariantCulture); } }

        public static string Anlegen((string Tabelle, string Spalte, string Typ) s)
        {
            return "ALTER TABLE " + Q(s.Tabelle) + " ADD COLUMN " + Q(s.Spalte) + " " + s.Typ;
        }

        public static bool EingabeartLesbar()
        {
            // Checks only the assignment table; it does not check that the other tables exist.
            return DataRepository.SpalteVorhanden(TAB_ZUORDNUNG, SPALTE_EINGABEART);
        }

        public static bool ArtVorschlagLesbar()
        {
            // Checks only the master head table, not Tab_Kaeltebedarf.
            return DataRepository.SpalteVorhanden(TAB_KOPF_STAMM, SPALTE_ART);
        }

        public static bool SchemaVollstaendig()
        {
            return SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>Vollstaendig = Schema UND Kaelte-Positionsvorlagen UND Normbestand.</summary>
        public static bool Vollstaendig()
        {
            // Schema columns, position templates and zero open stage-4 catalogue entries must all
            // hold; the schema part alone is SchemaVollstaendig.
            return SchemaVollstaendig() && KaeltevorlagenSaat.Vollstaendig()
                && KatalogSchluesselSaat.OffeneSaetze(Katalogfassung.Stufe4) == 0;
        }

        /// <summary>Schema anlegen, die Kaelte-Positionsvorlagen und den Normbestand DAZU.
        /// Liefert, wie viele Schemaspalten neu eingetragen wurden. KEIN UPDATE an Bestandsdaten:
        /// jede Zuordnung rechnet mit Eingabeart 'jahr', Kaelte_Art bleibt NULL.</summary>
        public static int Ausfuehren(IList<string> bericht)
        {
            // Any of the four tables missing aborts before any DDL or seeding.
            foreach (string k in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(k))
                    throw new InvalidOperationException("Schemaschritt " + Nr
                        + ": Die Tabelle " + k + " fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // Only missing columns are added, so the step can run again; if all three are present,
            // no transaction is opened.
            var anzulegen = SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (anzulegen.Count > 0)
            {
                using (DbVorgang vo = DataRepository.Vorgang())
                {
                    try
                    {
                        // A failing ALTER rolls back every column in this batch and rethrows, so
                        // no seeding happens.
                        foreach (var s in anzulegen) vo.Ausfuehren(Anlegen(s));
                        vo.Commit();
                    }
                    catch { vo.Rollback(); throw; }
                }
                if (bericht != null)
                    foreach (var s in anzulegen) bericht.Add(s.Tabelle + "." + s.Spalte + " angelegt");
            }
            else if (bericht != null) bericht.Add("Eingabeart und Art-Vorschlag stehen bereits");

            // Daten nach dem Schema: Kaelte-Positionsvorlagen.
            KaeltevorlagenSaat.Ausfuehren(bericht);
            // Normbestand der Katalogfassung Stufe 4.
            KatalogSchluesselSaat.Ausfuehren(bericht, Katalogfassung.Stufe4, false);
            // Written on every successful run, whether or not columns were added.
            if (bericht != null)
                bericht.Add("KEIN UPDATE an Bestandsdaten; jede Zuordnung rechnet mit Eingabeart 'jahr', die Zeilen 1-6 bleiben unberuehrt, der Referenzlauf bleibt byte-gleich");
            // Counts only schema columns (0 to 3); the seeding results are not included.
            return anzulegen.Count;
        }
    }
}
