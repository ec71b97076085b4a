using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die 6 Kostenspalten des Stromspeichers aus den zwei Stammdatentabellen
    /// ziehen. Die Kosten kommen aus Position und Satzvorlage; die Spalten in
    /// Stamm <b>und</b> Kopie werden entfernt, sobald die Vorlagen gesät sind
    /// und keine Zeile einen Kostenwert ohne Satzvorlage trägt.
    /// </summary>
    public static class StromspeicherKostenSchema
    {
        /// <summary>
        /// Used only as the step number in the error messages, through Nr.
        /// </summary>
        public const int SCHRITT = 229;

        public const string TAB_STAMM = "Tab_Stromspeicher_STAMM";
        public const string TAB_KOPIE = "Tab_Stromspeicher";

        /// <summary>Die Komponente zur Gruppe. 5 = Speicher.</summary>
        public const int KOMPONENTE = 5;

        /// <summary>Das Gewerk: die 6 Kostenspalten von Stamm und Kopie.</summary>
        public static Katalogkostengewerk GEWERK => KatalogkostenSaatSchema.GEWERKE.First(g => string.Equals(g.Kopie, TAB_KOPIE, StringComparison.Ordinal));

        /// <summary>Das Gewerk als Liste für die Saat.</summary>
        public static IReadOnlyList<Katalogkostengewerk> GEWERKE => new[] { GEWERK };

        /// <summary>Dieselben 6 Spalten in fester Reihenfolge.</summary>
        public static IReadOnlyList<string> Kostenspalten => GEWERK.Felder.Select(f => f.Spalte).ToArray();

        /// <summary>Alle zu entfernenden Kostenspalten: 6 in <c>Tab_Stromspeicher_STAMM</c> und 6 in <c>Tab_Stromspeicher</c>.</summary>
        public static IEnumerable<(string Tabelle, string Spalte)> Entfall
        {
            get
            {
                // Yields 12 pairs: the master table first, then the copy, each with the six
                // columns in the Gewerk's field order.
                foreach (string tabelle in new[] { TAB_STAMM, TAB_KOPIE })
                    foreach (string d in Kostenspalten)
                        yield return (tabelle, d);
            }
        }

        /// <summary>Die Tabellen, die baulich vorhanden sein müssen: die zwei Kopien und die zwei Vorlagentabellen.</summary>
        public static IEnumerable<string> Voraussetzungen() => new[]
        {
            TAB_STAMM, TAB_KOPIE, "Tab_KostenVorlage", "Tab_KostenVorlagePosition"
        };

        /// <summary>Ist diese Kostenspalte am Stromspeicher noch da?</summary>
        public static bool Vorhanden(string tabelle, string spalte) =>
            DataRepository.TabelleVorhanden(tabelle) && DataRepository.SpalteVorhanden(tabelle, spalte);

        /// <summary>Wie viele der 12 Kostenspalten noch nicht entfernt sind; 0, wenn der Schritt vollständig ist.</summary>
        public static int Offen() => Entfall.Count(s => Vorhanden(s.Tabelle, s.Spalte));

        /// <summary>Unvollständig = die Kostenspalten sind noch da.</summary>
        public static bool Vollstaendig() => Offen() == 0;

        /// <summary>
        /// Die Sätze, die eine Kostenzahl tragen und zu keiner Satzvorlage finden:
        /// die Spalten zu entfernen hieße, diese Werte zu vernichten.
        /// </summary>
        public static IReadOnlyList<string> OhneVerweis()
        {
            var fehlender = new List<string>();
            Katalogkostengewerk gewerk = GEWERK;
            foreach (string tabelle in new[] { gewerk.Katalog, gewerk.Kopie })
            {
                // A row counts only when Verweis is 0 and it still carries a position or an
                // unreferenced value; rows without any cost value are not listed.
                foreach (KatalogkostenSaatSchema.Satzbefund zeile in KatalogkostenSaatSchema.Befunde(gewerk, tabelle))
                    if (zeile.Verweis == 0 && (zeile.Positionen.Count > 0 || zeile.OhneBezug.Count > 0))
                        fehlender.Add(tabelle + " ID " + zeile.Id.ToString(CultureInfo.InvariantCulture) + ": Kostenwert ohne Satzvorlage");
            }
            return fehlender;
        }

        /// <param name="bericht">Was der Lauf je Zeile sagt.</param>
        public static int Ausfuehren(IList<string>? bericht) => Lauf(bericht).Handgriffe;

        /// <summary>
        /// Der Lauf als Zahlen: wie viele Vorlagen gesät, wie viele Kostenspalten
        /// entfernt, wie viele Prüfsummen neu gebildet und an wie vielen
        /// Positionen die Nutzungsdauer nachgetragen wurde; <see cref="Ausfuehren"/>
        /// gibt die Zahl der Handgriffe.
        ///
        /// Tragen Zeilen einen Kostenwert ohne Satzvorlage, bricht der Lauf ab,
        /// bevor eine Spalte entfernt wird.
        /// </summary>
        public static Laufergebnis Lauf(IList<string>? bericht)
        {
            // All four tables are checked before anything is written, so a missing table stops the
            // run with the database untouched.
            foreach (string tabelle in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(tabelle))
                    throw new InvalidOperationException("Schemaschritt " + Nr + ": Die Tabelle " + tabelle + " fehlt; ein frueherer Schritt ist nicht gelaufen.");
            // Seeding comes before the orphan check so that rows can gain a Verweis first. If the
            // check then throws, the seeded templates and service lives stay written, but no
            // column is dropped.
            int gesaet = KatalogkostenSaatSchema.Saeen(bericht, GEWERKE);
            int nutzungsdauerNachgetragen = NutzungsdauerNachtragen(bericht);
            IReadOnlyList<string> ohneVerweis = OhneVerweis();
            if (ohneVerweis.Count > 0)
            {
                // The message lists at most the first 10 rows and appends an ellipsis when there
                // are more.
                throw new InvalidOperationException("Schemaschritt " + Nr + ": " + ohneVerweis.Count.ToString(CultureInfo.InvariantCulture) + " Zeile(n) tragen einen Kostenwert ohne Satzvorlage; die Spalten bleiben stehen. " + string.Join("; ", ohneVerweis.Take(10)) + (ohneVerweis.Count > 10 ? " …" : ""));
            }
            // Captured while the old cost columns still exist; PruefsummenNeuBilden uses this
            // snapshot after Entfernen has dropped them.
            Dictionary<string, List<long>> alteFolgeSaetze = GeraetekostenEntfallSchema.StimmigeSaetze(ALTE_FOLGE);
            int entfernt = Entfernen(bericht);
            int neu = GeraetekostenEntfallSchema.PruefsummenNeuBilden(alteFolgeSaetze, bericht);
            if (bericht != null)
                bericht.Add("Rechenweg: die vier Speichersaetze kommen aus Position und Satzvorlage; dieselben Zahlen wie aus den Spalten");
            return new Laufergebnis(gesaet, entfernt, neu, nutzungsdauerNachgetragen);
        }

        /// <summary>Die Nutzungsdauer der gesäten Investitionspositionen nachtragen, sofern Tabelle und Spalte da sind.</summary>
        public static int NutzungsdauerNachtragen(IList<string>? bericht)
        {
            // Without both the table and the column, the method returns 0 and adds no report line.
            if (!DataRepository.TabelleVorhanden("Tab_Nutzungsdauer")
                || !DataRepository.SpalteVorhanden("Tab_KostenVorlagePosition", "NutzungsdauerID"))
                return 0;
            int nachgetragen = NutzungsdauerSchema.ZuordnungSchreiben();
            if (bericht != null)
                bericht.Add(nachgetragen > 0
                    ? "Nutzungsdauer an " + nachgetragen.ToString(CultureInfo.InvariantCulture) + " gesaeter Investitionsposition(en) nachgetragen"
                    : "Nutzungsdauer der gesaeten Investitionspositionen: nichts nachzutragen");
            return nachgetragen;
        }

        /// <summary>Die sechs Kostenspalten gehen — am Stamm und an seiner Kopie.</summary>
        private static int Entfernen(IList<string>? bericht)
        {
            int entfernt = 0;
            // Each column is checked before it is dropped, so a rerun drops only what is left. A
            // second run drops nothing and reports that instead.
            foreach (var s in Entfall.ToList())
            {
                if (Vorhanden(s.Tabelle, s.Spalte))
                {
                    // Table and column names are quoted as identifiers; they come from the
                    // constants and the Gewerk fields, not from row data.
                    DataRepository.ExecuteNonQuery("ALTER TABLE \"" + s.Tabelle + "\" DROP COLUMN \"" + s.Spalte + "\"");
                    entfernt++;
                    if (bericht != null)
                        bericht.Add(s.Tabelle + "." + s.Spalte + " entfernt");
                }
            }
            if (entfernt == 0 && bericht != null)
                bericht.Add("keine Kostenspalte des Stromspeichers mehr da; nichts zu tun");
            return entfernt;
        }

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Die alte Feldfolge des Speichers: je Tabelle die Spalte und ihre Feldnummer.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, IReadOnlyList<(string Spalte, int Feld)>> ALTE_FOLGE =
            new Dictionary<string, IReadOnlyList<(string Spalte, int Feld)>>(StringComparer.Ordinal)
            {
                [TAB_STAMM] = new[] { ("Modulkosten", 6), ("Verschleisskosten", 9), ("Leistungskosten", 10), ("Investition_Fix", 11) },
            };

        public readonly record struct Laufergebnis(int Gesaet, int Entfernt, int PruefsummenNeu, int NutzungsdauerNachgetragen = 0)
        {
            /// <summary>
            /// Example: 1 template seeded, 12 columns dropped, 3 checksums rebuilt and 2 service
            /// lives filled give 18, which Ausfuehren returns.
            /// </summary>
            public int Handgriffe => Gesaet + Entfernt + PruefsummenNeu + NutzungsdauerNachgetragen;
        }
    }
}
