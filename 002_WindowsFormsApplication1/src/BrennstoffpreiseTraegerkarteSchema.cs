namespace WindowsFormsApplication1
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    /// <summary>AGL10-Ziff.214.227 — Brennstoffpreise von der Stammtabelle `Tab_Brennstoff_Stamm` auf `energy_carrier`.</summary>
    public static class BrennstoffpreiseTraegerkarteSchema
    {
        public const int SCHRITT = 227;
        public const string TAB_STAMM = "Tab_Brennstoff_Stamm";
        public const string TAB_PROJEKT = "Tab_Brennstoff";
        public const string TAB_TRAEGER = "energy_carrier";
        public const string SPALTE_MODUS = "price_power_modus";
        public const string SPALTE_VERWEIS = "ID_Brennstoff";

        /// <summary>Je Preisspalte: Zielspalte auf energy_carrier und alte Spalte im Vorgänger — in ALTER TABLE lassen sich keine Bezeichner binden.</summary>
        public static readonly IReadOnlyList<(string Ziel, string Alt)> PAARE = new (string, string)[]
        {
            ("price_work", "Standard_Arbeitspreis"),
            ("price_base", "Standard_Grundpreis"),
            ("price_power", "Standard_Leistungspreis")
        };

        public static readonly IReadOnlyList<string> ALTSPALTEN = new[]
        {
            "ID_Kategorie", "Bezeichner", "Einheit", "PreisEinheit", "Hi", "Hs",
            "CO2", "SO2", "NOx", "Staub", "PE_Faktor",
            "Standard_Grundpreis", "Standard_Arbeitspreis", "Standard_Leistungspreis"
        };

        public readonly record struct Laufergebnis(int Uebertragen, int Entfernt, int PruefsummenNeu)
        {
            /// <summary>
            /// Total of all changes made; Ausfuehren returns this, so zero means the run found
            /// nothing to do.
            /// </summary>
            public int Handgriffe { get { return Uebertragen + Entfernt + PruefsummenNeu; } }
        }

        public static IEnumerable<string> Voraussetzungen()
        {
            yield return TAB_STAMM;
            yield return TAB_TRAEGER;
        }

        public static IEnumerable<KeyValuePair<string, string>> Spalten
        {
            get
            {
                // Yields the catalog table's columns before the project table's, so each old price
                // column is dropped from the catalog first.
                foreach ((_, string standard) in PAARE) yield return new KeyValuePair<string, string>(TAB_STAMM, standard);
                foreach ((_, string standard) in PAARE) yield return new KeyValuePair<string, string>(TAB_PROJEKT, standard);
            }
        }

        public static bool Vorhanden(string tabelle, string spalte) { return DataRepository.TabelleVorhanden(tabelle) && DataRepository.SpalteVorhanden(tabelle, spalte); }
        /// <summary>
        /// Counts the legacy price columns still present; zero means the step is complete and
        /// Vollstaendig reports true.
        /// </summary>
        public static int Offen() { int n = 0; foreach (var (tabelle, spalte) in Spalten) if (Vorhanden(tabelle, spalte)) n++; return n; }
        public static bool Vollstaendig() { return Offen() == 0; }

        /// <summary>Träger mit Verweis auf einen Stammsatz, dessen Preis vorhanden, der eigene aber leer ist.</summary>
        public static int Uebertragbar()
        {
            // Returns zero without querying when none of the three source columns remains, which
            // is the state after a completed run.
            if (!Vorhanden(TAB_STAMM, PAARE[0].Alt) && !Vorhanden(TAB_STAMM, PAARE[1].Alt) && !Vorhanden(TAB_STAMM, PAARE[2].Alt)) return 0;
            int summe = 0;
            foreach ((string ziel, string standard) in PAARE)
            {
                if (!Vorhanden(TAB_STAMM, standard)) continue;
                object? wert = DataRepository.ExecuteScalar($"SELECT COUNT(*) FROM {Q(TAB_TRAEGER)} WHERE {Bedingung(ziel, standard)}");
                if (wert != null && !ReferenceEquals(wert, DBNull.Value)) summe += Convert.ToInt32(wert, CultureInfo.InvariantCulture);
            }
            return summe;
        }

        /// <summary>Oeffentlicher Einstieg.</summary>
        public static int Ausfuehren(IList<string>? bericht) { return Lauf(bericht).Handgriffe; }

        public static Laufergebnis Lauf(IList<string>? bericht)
        {
            // Übertragen zuerst — die Prüfsumme des Katalogsatzes wird restlos aus den Fachspalten gebildet und liest damit
            // auch seine Preisfelder. Wer sie vorher neu bildet, fasst den Stammsatz nach fachlicher Rangfolge als verändert an:
            // der Katalogabgleich sähe dann nur den Unterschied der Preisspalte als solchen und schriebe ihn zurück — und die
            // Aktion liefe bei jedem Öffnen erneut.
            int uebertragen = Uebertragen(bericht);
            // Checksums must be matched against the pre-drop column set, so the consistent records
            // are collected after the transfer but before Entfernen removes the price columns;
            // afterwards AlteSicht would find the full reduced set and return nothing.
            List<long> ids = StimmigeSaetze();
            int entfernt = Entfernen(bericht);
            // Only records whose stored checksum still matched the old column view get a new one;
            // a record that was already inconsistent keeps its stale checksum, so its deviation
            // stays visible to the catalog comparison.
            int summen = PruefsummenNeuBilden(ids);
            if (bericht != null && summen > 0) bericht.Add(summen.ToString(CultureInfo.InvariantCulture) + " Pruefsumme(n) des Brennstoffkatalogs neu gebildet");
            return new Laufergebnis(uebertragen, entfernt, summen);
        }

        /// <summary>Wie bei der WP-Übernahme: NICHT `Standard_X IS NOT NULL` fragen — die Stammspalten sind generisch `DOUBLE`
        /// und tragen `0`. Die Bedingung wäre immer wahr, der Schritt fände jedes Projekt offen und `SchemaMigration` liefe
        /// bei jedem Öffnen.</summary>
        private static string Bedingung(string traegerspalte, string standardspalte)
        {
            // All three conditions use IFNULL so that NULL and 0 count alike: a record needs a
            // nonzero reference, an empty own price and a positive catalog price. A carrier price
            // of 0 is therefore overwritten, while a nonzero one is never touched, which keeps
            // repeated runs from changing anything.
            return "IFNULL(" + Q(SPALTE_VERWEIS) + ", 0) > 0"
                + " AND IFNULL(" + Q(traegerspalte) + ", 0) = 0"
                + " AND IFNULL(" + Unterabfrage(standardspalte) + ", 0) > 0";
        }

        private static string Unterabfrage(string standardspalte)
        {
            // Correlated on the carrier row's own reference; if several catalog rows shared an ID
            // the scalar subquery would not be single-valued.
            return "(SELECT b." + Q(standardspalte) + " FROM " + Q(TAB_STAMM) + " AS b WHERE b." + Q("ID") + " = " + Q(TAB_TRAEGER) + "." + Q(SPALTE_VERWEIS) + ")";
        }

        /// <summary>Jede Preisspalte wird für sich übertragen, und keine setzt eine andere voraus.</summary>
        private static int Uebertragen(IList<string>? bericht)
        {
            var zaehler = 0;
            foreach ((string ziel, string standard) in PAARE)
            {
                if (!Vorhanden(TAB_STAMM, standard)) continue;
                // Die Modusspalte gehört nur zum Leistungspreis: ein leerer Modus wird beim Übernehmen auf 'JAHR' gesetzt,
                // ein bereits gesetzter bleibt.
                bool modusToleranz = string.Equals(ziel, PAARE[2].Ziel, StringComparison.Ordinal) && DataRepository.SpalteVorhanden(TAB_TRAEGER, SPALTE_MODUS);
                string befehl = "UPDATE " + Q(TAB_TRAEGER) + " SET " + Q(ziel) + " = " + Unterabfrage(standard)
                    + (modusToleranz ? ", " + Q(SPALTE_MODUS) + " = IIF(IFNULL(" + Q(SPALTE_MODUS) + ", '') = '', ?, " + Q(SPALTE_MODUS) + ")" : "")
                    + " WHERE " + Bedingung(ziel, standard);
                // The mode value is bound as a parameter only when the mode clause is present,
                // since the plain statement contains no placeholder.
                int anzahl = modusToleranz ? DataRepository.ExecuteNonQuery(befehl, new[] { new DbParam("@modus", "JAHR") }) : DataRepository.ExecuteNonQuery(befehl);
                // Columns that moved nothing add no report line.
                if (anzahl <= 0) continue;
                zaehler += anzahl;
                if (bericht != null) bericht.Add(anzahl.ToString(CultureInfo.InvariantCulture) + " x " + TAB_TRAEGER + "." + ziel + " aus " + TAB_STAMM + "." + standard + " uebernommen");
            }
            return zaehler;
        }

        private static int Entfernen(IList<string>? bericht)
        {
            var zaehler = 0;
            // Spalten is copied into a list first so the column checks and drops run against a
            // fixed sequence rather than the lazy iterator.
            foreach (var (tabelle, spalte) in new List<KeyValuePair<string, string>>(Spalten))
            {
                if (!Vorhanden(tabelle, spalte)) continue;
                // Identifiers cannot be bound as parameters, so names come only from the constant
                // PAARE table and are quoted by Q.
                DataRepository.ExecuteNonQuery("ALTER TABLE " + Q(tabelle) + " DROP COLUMN " + Q(spalte));
                zaehler++;
                if (bericht != null) bericht.Add(tabelle + "." + spalte + " entfernt");
            }
            return zaehler;
        }

        /// <summary>Die Katalogfassung des Vorgänger­stands (AGL10-Ziff.214.222): dieselben Tabellen und Verweise, aber ohne
        /// den Anteil, den dies Schreiben je Tabelle fortnimmt.</summary>
        private static (Katalogtabelle? Tabelle, List<string>? Spalten) AlteSicht()
        {
            Katalogtabelle? stammAlt = Katalogfassung.Tabelle(TAB_STAMM);
            if (stammAlt == null || !Katalogfassung.SpaltenVorhanden(TAB_STAMM)) return (null, null);
            // The old view is built from whichever legacy columns still exist, so a partly dropped
            // table yields a checksum over the remaining subset.
            List<string> spalten = ALTSPALTEN.Where(delegate (string s) { return DataRepository.SpalteVorhanden(TAB_STAMM, s); }).ToList();
            // When exactly the three price columns are gone, the drop has already happened and
            // there is no old view to compare against, so the caller treats this as having no
            // predecessor.
            if (spalten.Count == ALTSPALTEN.Count - PAARE.Count) return (null, null);
            return (new Katalogtabelle(stammAlt.Tabelle, stammAlt.Kuerzel, spalten.ToArray())
            {
                Stufe = stammAlt.Stufe, Anzeigeschluessel = stammAlt.Anzeigeschluessel,
                Verweise = stammAlt.Verweise, Namensspalten = stammAlt.Namensspalten
            }, spalten);
        }

        /// <summary>Die Pruefsumme, die der Vorgänger­stand für den Satz mit dieser ID geführt hat — oder `null` ohne Vorgänger.</summary>
        internal static string? AltePruefsumme(long id)
        {
            (Katalogtabelle? tabelle, List<string>? spalten) = AlteSicht();
            if (tabelle == null) return null;
            DataTable? satz = DataRepository.GetDataTable("SELECT " + Q("ID") + ", " + Katalogfassung.Spaltentext(spalten) + " FROM " + Q(TAB_STAMM) + " WHERE " + Q("ID") + " = ?", new[] { new DbParam("@id", id) });
            if (satz == null || satz.Rows.Count == 0) return null;
            return Katalogfassung.PruefsummeDerZeile(tabelle, spalten, satz.Rows[0], Katalogfassung.LeseOhneVorgang);
        }

        /// <summary>Die Sätze, deren gespeicherte Prüfsumme der Vorgänger­stand noch bilden kann — nur deren Prüfsumme wird
        /// nach dem Entfernen neu gebildet.</summary>
        private static List<long> StimmigeSaetze()
        {
            var ids = new List<long>();
            (Katalogtabelle? tabelle, List<string>? spalten) = AlteSicht();
            if (tabelle == null) return ids;
            // Rows without a stored checksum are skipped, so they are never reported as consistent
            // and never receive a new one.
            DataTable? alle = DataRepository.GetDataTable("SELECT " + Q("ID") + ", " + Q("Katalog_Pruefsumme") + ", " + Katalogfassung.Spaltentext(spalten) + " FROM " + Q(TAB_STAMM) + " WHERE " + Q("Katalog_Pruefsumme") + " IS NOT NULL");
            if (alle == null) return ids;
            foreach (DataRow zeile in alle.Rows)
            {
                // A stored value that converts to null becomes the empty string, which cannot
                // match a computed checksum and so keeps the row out of the list.
                string gespeichert = Convert.ToString(zeile["Katalog_Pruefsumme"], CultureInfo.InvariantCulture) ?? "";
                if (string.Equals(gespeichert, Katalogfassung.PruefsummeDerZeile(tabelle, spalten, zeile, Katalogfassung.LeseOhneVorgang), StringComparison.Ordinal))
                    ids.Add(Convert.ToInt64(zeile["ID"], CultureInfo.InvariantCulture));
            }
            return ids;
        }

        private static int PruefsummenNeuBilden(List<long> ids)
        {
            if (ids == null || ids.Count == 0) return 0;
            Katalogtabelle? tabelle = Katalogfassung.Tabelle(TAB_STAMM);
            if (tabelle == null || !Katalogfassung.SpaltenVorhanden(TAB_STAMM)) return 0;
            // The new checksum covers the columns that exist after the drop, not the legacy list.
            List<string> spalten = Katalogfassung.VorhandeneFachspalten(tabelle);
            var zaehler = 0;
            using (DbVorgang vorgang = DataRepository.Vorgang())
            {
                try
                {
                    // The checksum reads through the open transaction so that it sees the rows it
                    // is rewriting.
                    Func<string, DbParam[], DataTable?> lese = delegate (string sql, DbParam[] p) { return vorgang.Lese(sql, p); };
                    foreach (long id in ids)
                    {
                        DataTable? satz = vorgang.Lese("SELECT " + Q("ID") + ", " + Katalogfassung.Spaltentext(spalten) + " FROM " + Q(TAB_STAMM) + " WHERE " + Q("ID") + " = ?", new[] { new DbParam("@id", id) });
                        // A record deleted since it was collected is skipped and not counted.
                        if (satz == null || satz.Rows.Count == 0) continue;
                        vorgang.Ausfuehren("UPDATE " + Q(TAB_STAMM) + " SET " + Q("Katalog_Pruefsumme") + " = ? WHERE " + Q("ID") + " = ?", new[] { new DbParam("@summe", Katalogfassung.PruefsummeDerZeile(tabelle, spalten, satz.Rows[0], lese)), new DbParam("@id", id) });
                        zaehler++;
                    }
                    vorgang.Commit();
                }
                catch { vorgang.Rollback(); throw; }
            }
            return zaehler;
        }

        /// <summary>
        /// Wraps a name in double quotes without escaping, so it is only fed the constant names of
        /// this class.
        /// </summary>
        private static string Q(string name) { return "\"" + name + "\""; }
    }
}
