using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 144 (<see cref="NachtzeitSchema"/>): die Nachtzeiten des Gebaeudes - Beginn
    /// und Ende der Nachtabsenkung als volle Stunde (0 bis 23, siehe <see cref="Nachtzeit"/>) - an
    /// Tab_Gebaeude und Tab_Gebaeude_STAMM. Leer gilt das Nachtfenster 22 bis 6 Uhr.
    /// </summary>
    public static partial class GebaeudeSchema
    {
        /// <summary>Die Beginnstunde der Nachtabsenkung.</summary>
        public const string SPALTE_NACHT_BEGINN = "Nachtabsenkung_Beginn";

        /// <summary>Die Endstunde der Nachtabsenkung.</summary>
        public const string SPALTE_NACHT_ENDE = "Nachtabsenkung_Ende";

        /// <summary>Die Gebaeudetabellen, die die Nachtzeiten fuehren: Projekt und Katalog.</summary>
        public static readonly IReadOnlyList<string> NACHTZEIT_TABELLEN = new[] { "Tab_Gebaeude", "Tab_Gebaeude_STAMM" };

        /// <summary>Je Gebaeudetabelle die beiden Stundenspalten.</summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte)> NACHTZEIT_SPALTEN =
            NACHTZEIT_TABELLEN.SelectMany(t => new[] { (t, SPALTE_NACHT_BEGINN), (t, SPALTE_NACHT_ENDE) }).ToList();

        /// <summary>Stehen beide Gebaeudetabellen mit beiden Nachtspalten? Ein Fehler bei der Pruefung gilt als "nein".</summary>
        public static bool NachtzeitVollstaendig()
        {
            try
            {
                return NACHTZEIT_TABELLEN.All(DataRepository.TabelleVorhanden)
                    && NACHTZEIT_SPALTEN.All(s => DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte));
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Legt die fehlenden Nachtspalten in einem Vorgang an (leer, kein DML an Bestandsdaten).
        /// Liefert die Zahl der angelegten Spalten; 0 heisst, es war nichts zu tun.
        /// </summary>
        public static int NachtzeitAlle(IList<string> bericht)
        {
            foreach (string t in NACHTZEIT_TABELLEN)
                if (!DataRepository.TabelleVorhanden(t))
                    throw new InvalidOperationException("Schemaschritt "
                        + NachtzeitSchema.SCHRITT.ToString(CultureInfo.InvariantCulture) + ": Die Tabelle " + t
                        + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            var fehlende = NACHTZEIT_SPALTEN.Where(s => !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            if (fehlende.Count == 0)
            {
                bericht?.Add("steht bereits - " + SPALTE_NACHT_BEGINN + " und " + SPALTE_NACHT_ENDE
                    + " an beiden Gebaeudetabellen; nichts zu tun");
                return 0;
            }
            using (var vorgang = DataRepository.Vorgang())
            {
                try
                {
                    foreach (var (tabelle, spalte) in fehlende)
                        vorgang.Ausfuehren("ALTER TABLE \"" + tabelle + "\" ADD COLUMN \"" + spalte + "\" INTEGER");
                    vorgang.Commit();
                }
                catch
                {
                    vorgang.Rollback();
                    throw;
                }
            }
            if (bericht != null)
            {
                foreach (var (tabelle, spalte) in fehlende)
                    bericht.Add(tabelle + "." + spalte + " angelegt (leer)");
                bericht.Add("KEIN DML an Bestandsdaten - leer heisst 22 bis 6 Uhr; der Referenzlauf bleibt byte-gleich");
            }
            return fehlende.Count;
        }
    }
}
