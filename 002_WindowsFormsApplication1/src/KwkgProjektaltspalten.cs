/*
 * Lists the old KWKG columns of Tab_ProjektWirtschaftlichkeit in two separate groups: six columns
 * in Spalten, and KWKG_Kostenanteil alone in Spalten91. Anweisungen and Anweisungen91 turn each
 * column that still exists into a label plus an ALTER TABLE DROP COLUMN statement. Offen and
 * Offen91 count the columns still present. Existence is checked only while a sequence is
 * enumerated, so enumerating again after the drops yields only what remains.
 */
using System.Collections.Generic;

using ClosedXML.Excel;

namespace WindowsFormsApplication1
{
    // Die alten KWKG-Projektspalten in Tab_ProjektWirtschaftlichkeit, die entfernt werden.
    // Die Befehle liegen als auswertbare Liste vor, also kann der Umbau vorab geprueft werden.
    public static class KwkgProjektaltspalten
    {
        public const string TABELLE = "Tab_ProjektWirtschaftlichkeit";
        public const string SPALTE_BONUS = "KWKG_Bonus";
        public const string SPALTE_BONUS_EINSPEISUNG = "KWKG_Bonus_Einspeisung";
        public const string SPALTE_KONTINGENT = "KWKG_Vbh_Kontingent";
        public const string SPALTE_JAHRESDECKEL = "KWKG_Vbh_Jahresdeckel";
        public const string SPALTE_TATBESTAND = "KWKG_Tatbestand";
        public const string SPALTE_ANLAGENART = "KWKG_Anlagenart";
        public const string KOSTENANTEIL = "KWKG_Kostenanteil";

        /// <summary>
        /// Each pair is (table, column). KWKG_Kostenanteil is deliberately absent here; it only
        /// comes through Spalten91.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> Spalten
        {
            get
            {
                yield return Paar(TABELLE, SPALTE_BONUS);
                yield return Paar(TABELLE, SPALTE_BONUS_EINSPEISUNG);
                yield return Paar(TABELLE, SPALTE_KONTINGENT);
                yield return Paar(TABELLE, SPALTE_JAHRESDECKEL);
                yield return Paar(TABELLE, SPALTE_TATBESTAND);
                yield return Paar(TABELLE, SPALTE_ANLAGENART);
            }
        }

        /// <summary>
        /// The key is a readable label such as "Tab_ProjektWirtschaftlichkeit.KWKG_Bonus entfernen"
        /// and the value is the statement. Nothing is queried until iteration, and columns already
        /// dropped are skipped, so a finished migration yields an empty sequence.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> Anweisungen
        {
            get
            {
                foreach (KeyValuePair<string, string> spalte in Spalten)
                {
                    if (Vorhanden(spalte.Key, spalte.Value))
                    {
                        yield return new KeyValuePair<string, string>(
                            spalte.Key + "." + spalte.Value + " entfernen",
                            SqlSpalteEntfernen(spalte.Key, spalte.Value));
                    }
                }
            }
        }

        public static IEnumerable<KeyValuePair<string, string>> Spalten91
        {
            get { yield return Paar(TABELLE, KOSTENANTEIL); }
        }

        public static IEnumerable<KeyValuePair<string, string>> Anweisungen91
        {
            get
            {
                foreach (KeyValuePair<string, string> spalte in Spalten91)
                {
                    if (Vorhanden(spalte.Key, spalte.Value))
                    {
                        yield return new KeyValuePair<string, string>(
                            spalte.Key + "." + spalte.Value + " entfernen",
                            SqlSpalteEntfernen(spalte.Key, spalte.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Checks the same single column that Spalten91 yields.
        /// </summary>
        public static bool Vorhanden91()
        {
            return Vorhanden(TABELLE, KOSTENANTEIL);
        }

        /// <summary>
        /// The result is only ever 0 or 1.
        /// </summary>
        public static int Offen91()
        {
            int anzahl = 0;
            foreach (KeyValuePair<string, string> spalte in Spalten91)
            {
                if (Vorhanden(spalte.Key, spalte.Value)) anzahl++;
            }
            return anzahl;
        }


        public static bool Vorhanden(string tabelle, string spalte)
        {
            return DataRepository.SpalteVorhanden(tabelle, spalte);
        }

        /// <summary>
        /// The result ranges from 0 to 6, one for each column in Spalten that still exists.
        /// </summary>
        public static int Offen()
        {
            int anzahl = 0;
            foreach (KeyValuePair<string, string> spalte in Spalten)
            {
                if (Vorhanden(spalte.Key, spalte.Value)) anzahl++;
            }
            return anzahl;
        }

        private static KeyValuePair<string, string> Paar(string tabelle, string spalte)
        {
            return new KeyValuePair<string, string>(tabelle, spalte);
        }

        private static string SqlSpalteEntfernen(string tabelle, string spalte)
        {
            // Example: "ALTER TABLE \"Tab_ProjektWirtschaftlichkeit\" DROP COLUMN \"KWKG_Bonus\"",
            // with both identifiers in double quotes.
            return "ALTER TABLE \"" + tabelle + "\" DROP COLUMN \"" + spalte + "\"";
        }
    }

}
