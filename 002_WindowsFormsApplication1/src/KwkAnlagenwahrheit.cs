/*
 * Builds SQL text that copies KWKG values from each project row in Tab_ProjektWirtschaftlichkeit
 * into still-empty columns of the type-11 rows in Tab_Energieanlagen that share its ID_Projekt.
 * Paare lists the column pairs, and Anwendbar checks that both columns of a pair exist.
 * Uebertragung builds the UPDATE and Zaehlung builds a COUNT with the identical WHERE clause, so a
 * caller can count the affected rows before updating. For each pair, its two flags decide what
 * counts as empty in the target and what counts as usable in the source.
 */
using System.Collections.Generic;

using ClosedXML.Excel;

namespace WindowsFormsApplication1
{
    // Uebertraegt die KWKG-Werte aus Tab_ProjektWirtschaftlichkeit in die noch leeren
    // Zellen der zugehoerigen KWK-Anlagen in Tab_Energieanlagen.
    public static class KwkAnlagenwahrheit
    {
        public const string TABELLE = "Tab_Energieanlagen";
        public const string QUELLE = "Tab_ProjektWirtschaftlichkeit";

        // Eine Spalte der Anlage und ihr Gegenstueck am Projekt. Text: leer heisst NULL
        // oder ''. NullWieLeer: leer heisst NULL oder 0, uebertragen wird nur ein Wert > 0.
        public sealed class Paar
        {
            public readonly string Anlage;
            public readonly string Projekt;
            public readonly bool Text;
            public readonly bool NullWieLeer;
            public Paar(string anlage, string projekt, bool text, bool nullWieLeer)
            { Anlage = anlage; Projekt = projekt; Text = text; NullWieLeer = nullWieLeer; }
        }

        /// <summary>
        /// A new array is built on each read. The two text pairs also set NullWieLeer, but Text is
        /// checked first in both conditions, so it wins.
        /// </summary>
        public static IReadOnlyList<Paar> Paare => new[]
        {
            new Paar("KWKG_Satz_Eigen", "KWKG_Bonus", false, true),
            new Paar("KWKG_Satz_Einspeisung", "KWKG_Bonus_Einspeisung", false, true),
            new Paar("KWKG_Vbh_Kontingent", "KWKG_Vbh_Kontingent", false, true),
            new Paar("KWKG_Vbh_Jahresdeckel", "KWKG_Vbh_Jahresdeckel", false, true),
            new Paar("KWKG_Kostenanteil", "KWKG_Kostenanteil", false, true),
            new Paar("KWKG_Anlagenart", "KWKG_Anlagenart", true, true),
            new Paar("KWKG_Eigenstromfall", "KWKG_Tatbestand", true, true),
            new Paar("KWKG_Stichtag", "KWKG_Stichtag", false, false),
            new Paar("KWKG_Inbetriebnahme", "KWKG_Inbetriebnahme", false, false)
        };

        public static bool Anwendbar(Paar paar)
        {
            // A null pair returns false before any schema lookup.
            return paar != null
                && DataRepository.SpalteVorhanden(QUELLE, paar.Projekt)
                && DataRepository.SpalteVorhanden(TABELLE, paar.Anlage);
        }

        public static string Uebertragung(Paar paar)
        {
            // This correlated subquery fetches the project value for the current plant row. It
            // appears in both SET and WHERE, so a plant with no matching project gets NULL here
            // and fails the source condition instead of being overwritten.
            string unterabfrage = "(SELECT w.[" + paar.Projekt + "] FROM " + QUELLE + " AS w"
                + " WHERE w.ID_Projekt = " + TABELLE + ".ID_Projekt)";
            return "UPDATE " + TABELLE + " SET [" + paar.Anlage + "] = " + unterabfrage
                + " WHERE " + Zielbedingung(paar) + " AND " + Quellbedingung(paar, unterabfrage);
        }

        public static string Zaehlung(Paar paar)
        {
            string unterabfrage = "(SELECT w.[" + paar.Projekt + "] FROM " + QUELLE + " AS w"
                + " WHERE w.ID_Projekt = " + TABELLE + ".ID_Projekt)";
            // The WHERE clause is the same as in Uebertragung, so at the same moment the count
            // equals the number of rows that update would change.
            return "SELECT COUNT(*) FROM " + TABELLE
                + " WHERE " + Zielbedingung(paar) + " AND " + Quellbedingung(paar, unterabfrage);
        }

        private static string Zielbedingung(Paar paar)
        {
            // Example: KWKG_Kostenanteil (Text false, NullWieLeer true) gives ([KWKG_Kostenanteil]
            // IS NULL OR [KWKG_Kostenanteil] = 0), while KWKG_Stichtag only matches IS NULL.
            string leer = paar.Text
                ? "([" + paar.Anlage + "] IS NULL OR [" + paar.Anlage + "] = '')"
                : paar.NullWieLeer
                    ? "([" + paar.Anlage + "] IS NULL OR [" + paar.Anlage + "] = 0)"
                    : "[" + paar.Anlage + "] IS NULL";
            // Only rows with ID_Type 11 are ever targeted.
            return "ID_Type = 11 AND " + leer;
        }

        private static string Quellbedingung(Paar paar, string unterabfrage)
        {
            if (paar.Text) return unterabfrage + " IS NOT NULL AND " + unterabfrage + " <> ''";
            // NULL, 0 and negative project values all fail this test and are never copied.
            if (paar.NullWieLeer) return unterabfrage + " > 0";
            return unterabfrage + " IS NOT NULL";
        }
    }
}
