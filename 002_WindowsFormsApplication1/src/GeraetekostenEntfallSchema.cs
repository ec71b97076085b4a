using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 228: die Kostenspalten der Geraetekataloge und ihrer
    /// Kopien entfallen. Vorher legt der Schritt am Wechselrichter die
    /// Verweisspalten auf die Kostenvorlage an und saet die Verweise aus
    /// den Spaltenwerten. Danach bildet er die Pruefsummen der Zeilen neu,
    /// die in der alten Spaltenfolge stimmig waren.
    /// </summary>
    public static class GeraetekostenEntfallSchema
    {
        /// <summary>
        /// The step number appears in every error message through Nr.
        /// </summary>
        public const int SCHRITT = 228;

        public const string TAB_WR_STAMM = "Tab_Wechselrichter_STAMM";
        public const string TAB_WR = "Tab_Wechselrichter";
        public const string SPALTE_WR_KOSTEN = "Kosten";
        public const string SPALTE_WR_LEISTUNG = "P_AC_Nenn";
        public const string SPALTE_BHKW_INVESTITION_KWEL = "Investition_kwel";
        public const int KOMPONENTE_WECHSELRICHTER = 3;
        public const string BEZEICHNUNG_WECHSELRICHTER = "Wechselrichter";

        private static string Nr => SCHRITT.ToString(CultureInfo.InvariantCulture);

        private static string Verweistyp()
        {
            // ON DELETE SET NULL means deleting a template clears the reference instead of
            // blocking the delete.
            return "INTEGER REFERENCES \"Tab_KostenVorlage\" (\"ID\") ON DELETE SET NULL";
        }

        /// <summary>
        /// Das Gewerk des Wechselrichters: seine Kosten als Investition je
        /// kW an seiner Nennleistung.
        /// </summary>
        public static readonly Katalogkostengewerk GEWERK_WECHSELRICHTER = new(
            TAB_WR_STAMM, TAB_WR, KOMPONENTE_WECHSELRICHTER,
            new[]
            {
                new Katalogkostenfeld(SPALTE_WR_KOSTEN, 1,
                    "EUR_PRO_KW_ELEKTRISCH", BEZEICHNUNG_WECHSELRICHTER,
                    "KAPITALGEBUNDEN", 10, SPALTE_WR_LEISTUNG, 1.0),
            });

        /// <summary>
        /// Die Gewerke der Entfallspalten: die Investitionsgewerke ohne den
        /// Stromspeicher, dazu der Wechselrichter.
        /// </summary>
        public static readonly IReadOnlyList<Katalogkostengewerk> GEWERKE =
            KatalogkostenSaatSchema.GEWERKE
                .Where(g => !string.Equals(g.Kopie, "Tab_Stromspeicher", StringComparison.Ordinal))
                .Concat(new[] { GEWERK_WECHSELRICHTER })
                .ToArray();

        /// <summary>
        /// Die Verweisspalten auf die Kostenvorlage am Wechselrichter-Stamm
        /// und an seiner Kopie.
        /// </summary>
        public static readonly IReadOnlyList<(string Tabelle, string Spalte, string Typ)> SPALTEN =
            new[]
            {
                (TAB_WR_STAMM, "ID_KostenVorlageInvestition", Verweistyp()),
                (TAB_WR, "ID_KostenVorlageInvestition", Verweistyp()),
            };

        /// <summary>
        /// Je Katalogtabelle die entfallenden Spalten und die Stelle, an der
        /// sie in der alten Spaltenfolge standen; eine Stelle hinter dem
        /// Ende haengt die Spalte hinten an.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, IReadOnlyList<(string Spalte, int Einfuegestelle)>> ALTE_FOLGE =
            new Dictionary<string, IReadOnlyList<(string, int)>>(StringComparer.Ordinal)
            {
                // Each number is the index the dropped column held in the old order of that
                // catalog's domain columns.
                ["Tab_WP_STAMM"] = new[]
                {
                    ("Modulkosten", 10),
                },
                ["Tab_Heizkessel_STAMM"] = new[]
                {
                    ("Investitionskosten", 7),
                    ("Wartungskosten", 9),
                    ("Wartungskosten_Einheit", 20),
                },
                ["Tab_BHKW_STAMM"] = new[]
                {
                    (SPALTE_BHKW_INVESTITION_KWEL, 7),
                    ("Wartungskosten_kwhel", 9),
                    ("Kosten_Modul", 18),
                    ("Kosten_Montage", 19),
                    ("Kosten_Lieferung", 20),
                    ("Kosten_Schallschutzhaube", 21),
                    ("Kosten_Abgasreinigung", 22),
                },
                ["Tab_PV_STAMM"] = new[]
                {
                    ("Modulkosten", 15),
                },
                ["Tab_Pufferspeicher_STAMM"] = new[]
                {
                    ("Investitionskosten", 5),
                },
                ["Tab_Solarkollektoren_STAMM"] = new[]
                {
                    ("Investitionskosten", 11),
                },
                [TAB_WR_STAMM] = new[]
                {
                    (SPALTE_WR_KOSTEN, 23),
                },
                ["Tab_Kaeltemaschine_STAMM"] = new[]
                {
                    ("Modulkosten", 11),
                },
            };

        /// <summary>
        /// Wieviele der Spalten noch stehen (0 nach dem Lauf).
        /// </summary>
        public static int Offen()
        {
            // Nur Tabellen, die da sind; eine fehlende hat ihre Spalte nie
            // getragen.
            return Entfall.Count(s => Vorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>
        /// Ob der Schritt nichts mehr zu tun haette: keine Entfallspalte
        /// steht mehr, und alle Verweisspalten sind angelegt.
        /// </summary>
        public static bool Vollstaendig()
        {
            // A run that dropped everything but lacks a reference column is not complete.
            return Offen() == 0
                && SPALTEN.All(s => Vorhanden(s.Tabelle, s.Spalte));
        }

        /// <summary>
        /// Die Zeilen, die ohne Verweis auf eine Satzvorlage noch
        /// Kostenwerte oder Werte ohne Bezug tragen; an ihnen bricht der
        /// Lauf ab, bevor er Spalten entfernt.
        /// </summary>
        public static IReadOnlyList<string> OhneVerweis()
        {
            var ergebnis = new List<string>();
            foreach (var g in GEWERKE)
            {
                foreach (var tabelle in new[] { g.Katalog, g.Kopie })
                {
                    foreach (var befund in KatalogkostenSaatSchema.Befunde(g, tabelle))
                    {
                        // A Verweis of 0 means no template is referenced. A row with neither cost
                        // entries nor values lacking a basis has nothing to lose and is skipped.
                        if (befund.Verweis != 0 || (befund.Positionen.Count == 0 && befund.OhneBezug.Count == 0))
                            continue;
                        // Unreferenced values are listed by name when present. Otherwise the row
                        // is reported generically.
                        ergebnis.Add(tabelle + " ID " + befund.Id.ToString(CultureInfo.InvariantCulture)
                            + (befund.OhneBezug.Count > 0
                                ? ": " + string.Join(", ", befund.OhneBezug)
                                : ": Kostenwert ohne Satzvorlage"));
                    }
                }
            }
            return ergebnis;
        }

        /// <summary>
        /// Die Tabellen, die stehen muessen: die Kataloge der Gewerke und
        /// die Tabellen der Kostenvorlagen.
        /// </summary>
        public static IEnumerable<string> Voraussetzungen()
        {
            // Trades may share a catalog, so duplicates are removed.
            return GEWERKE.Select(g => g.Katalog)
                .Concat(new[] { "Tab_KostenVorlage", "Tab_KostenVorlagePosition" })
                .Distinct(StringComparer.Ordinal)
                .ToArray();
        }

        public static bool Vorhanden(string tabelle, string spalte)
        {
            return DataRepository.TabelleVorhanden(tabelle) && DataRepository.SpalteVorhanden(tabelle, spalte);
        }

        /// <summary>
        /// Fuehrt den Schritt aus und gibt die Zahl der Handgriffe zurueck.
        /// </summary>
        public static int Ausfuehren(IList<string>? bericht)
            => Lauf(bericht).Handgriffe;

        /// <summary>
        /// Der Lauf: Verweisspalten anlegen, saeen, pruefen, dass keine
        /// Zeile ohne Verweis bleibt, die stimmigen Saetze in der alten
        /// Folge merken, die Spalten entfernen und die Pruefsummen der
        /// gemerkten Saetze neu bilden.
        /// </summary>
        public static Laufergebnis Lauf(IList<string>? bericht)
        {
            // A missing catalog or template table means an earlier step did not run. The run stops
            // before changing anything.
            foreach (var tabelle in Voraussetzungen())
                if (!DataRepository.TabelleVorhanden(tabelle))
                    throw new InvalidOperationException($"Schemaschritt {Nr}: Die Tabelle {tabelle} fehlt; ein frueherer Schritt ist nicht gelaufen.");

            // The reference columns must exist before seeding, since seeding writes the template
            // IDs into them.
            var verweise = VerweisspaltenAnlegen(bericht);
            // Seeding fills the references from the cost columns that are about to be dropped, so
            // it has to finish before Entfernen.
            var gesaet = KatalogkostenSaatSchema.Saeen(bericht, GEWERKE);

            // This check sits between seeding and dropping. If any row still carries a cost value
            // without a template reference, the run throws, and all cost columns stay in place so
            // no price is lost.
            var ohne = OhneVerweis();
            if (ohne.Count > 0)
                throw new InvalidOperationException($"Schemaschritt {Nr}: {ohne.Count.ToString(CultureInfo.InvariantCulture)} Zeile(n) tragen einen Kostenwert ohne Satzvorlage; die Spalten bleiben stehen. "
                    + string.Join("; ", ohne.Take(10)) + (ohne.Count > 10 ? " …" : ""));

            // This must run while the old cost columns still stand, because a stored checksum can
            // only be matched against the old column order. Once Entfernen has dropped the
            // columns, no row can be recognised as consistent any more.
            var folge = StimmigeSaetze();
            var geloescht = Entfernen(bericht);
            var pruefsummen = PruefsummenNeuBilden(folge, bericht);
            if (bericht != null)
                bericht.Add("Rechenweg unberuehrt: Investition und Betrieb kommen aus Tab_ProjektWerte; " +
                    "der Referenzlauf bleibt byte-gleich");
            return new Laufergebnis(verweise, gesaet, geloescht, pruefsummen);
        }

        public static string Anlegen((string Tabelle, string Spalte, string Typ) s)
        {
            return "ALTER TABLE \"" + s.Tabelle + "\" ADD COLUMN \""
                + s.Spalte + "\" " + s.Typ;
        }

        /// <summary>
        /// Legt die fehlenden Verweisspalten in einem Vorgang ohne
        /// Fremdschluesselpruefung an; steht schon alles, bleibt es bei
        /// einer Meldung.
        /// </summary>
        private static int VerweisspaltenAnlegen(IList<string>? bericht)
        {
            var fehlend = SPALTEN.Where(s => DataRepository.TabelleVorhanden(s.Tabelle)
                && !DataRepository.SpalteVorhanden(s.Tabelle, s.Spalte)).ToList();
            // If the step is repeated after success, this branch runs, and the count 0 adds
            // nothing to Handgriffe.
            if (fehlend.Count == 0)
            {
                bericht?.Add("steht bereits - der Investitionsverweis am Wechselrichter; nichts zu tun");
                return 0;
            }
            // The ADD COLUMN carries a REFERENCES clause, so all new columns are added in one
            // transaction with foreign key checks off. On failure none of them remains.
            using var vorgang = DataRepository.VorgangOhneFremdschluessel();
            try
            {
                foreach (var spalte in fehlend)
                {
                    vorgang.Ausfuehren(Anlegen(spalte));
                    bericht?.Add(spalte.Tabelle + "." + spalte.Spalte + " angelegt (leer)");
                }
                vorgang.Commit();
            }
            catch
            {
                vorgang.Rollback();
                throw;
            }
            return fehlend.Count;
        }

        private static int Entfernen(IList<string>? bericht)
        {
            var entfernt = 0;
            // The list is taken as a snapshot before any column is dropped.
            foreach (var (tabelle, spalte) in Entfall.ToList())
            {
                // Only columns that still exist are dropped, so a repeat run or a partly finished
                // run does not fail on a column that is already gone.
                if (Vorhanden(tabelle, spalte))
                {
                    DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle
                        + "\" DROP COLUMN \"" + spalte + "\"");
                    entfernt++;
                    bericht?.Add(tabelle + "." + spalte + " entfernt");
                }
            }
            if (entfernt == 0)
                bericht?.Add("keine Kostenspalte mehr da; nichts zu tun");
            return entfernt;
        }

        /// <summary>
        /// Die Spalten, die der Lauf entfernt: je Gewerk die Kostenspalten
        /// im Katalog und in der Kopie.
        /// </summary>
        public static IEnumerable<(string Tabelle, string Spalte)> Entfall
        {
            get
            {
                foreach (var g in GEWERKE)
                    foreach (var tabelle in new[] { g.Katalog, g.Kopie })
                        foreach (var spalte in Kostenspalten(g))
                            yield return (tabelle, spalte);
            }
        }

        /// <summary>
        /// Die Kostenspalten eines Gewerkes: die Wertespalte und die
        /// Einheitenspalte jedes Feldes, ohne Doppelte; beim BHKW dazu
        /// Investition_kwel.
        /// </summary>
        public static IReadOnlyList<string> Kostenspalten(Katalogkostengewerk g)
        {
            var ergebnis = new List<string>();
            foreach (var k in g.Felder)
            {
                // Fields may share a value or unit column. Each name is kept once, so the same
                // column is not dropped twice.
                if (!ergebnis.Contains(k.Spalte, StringComparer.Ordinal))
                    ergebnis.Add(k.Spalte);
                if (!string.IsNullOrEmpty(k.Einheitspalte)
                    && !ergebnis.Contains(k.Einheitspalte, StringComparer.Ordinal))
                    ergebnis.Add(k.Einheitspalte);
            }
            // The BHKW investment per kW column belongs to no field, but it is dropped as well.
            if (string.Equals(g.Katalog, "Tab_BHKW_STAMM", StringComparison.Ordinal))
                ergebnis.Add(SPALTE_BHKW_INVESTITION_KWEL);
            return ergebnis;
        }

        // ------------------------------------------- die alte Folge

        /// <summary>
        /// Die Sicht einer Katalogtabelle in der alten Spaltenfolge.
        /// </summary>
        internal static (Katalogtabelle? Katalog, List<string>? Spalten) AlteSicht(string katalog)
            => AlteSicht(katalog, ALTE_FOLGE);

        /// <summary>
        /// Die Sicht einer Katalogtabelle in einer gegebenen Folge: die
        /// Fachspalten mit den entfallenden Spalten an ihren Stellen, davon
        /// nur die vorhandenen. Leer, wenn die Tabelle fehlt, sie nicht in
        /// der Folge steht oder keine der entfallenden Spalten mehr da ist.
        /// </summary>
        internal static (Katalogtabelle? Katalog, List<string>? Spalten) AlteSicht(
            string katalog, IReadOnlyDictionary<string, IReadOnlyList<(string Spalte, int Einfuegestelle)>> folge)
        {
            var original = Katalogfassung.Tabelle(katalog);
            if (original == null || !Katalogfassung.SpaltenVorhanden(katalog)
                || !folge.TryGetValue(katalog, out var fehlend))
                return (null, null);
            var mit = new List<string>(original.Fachspalten);
            // Positions count in the old full column order, so inserting in ascending order lets
            // earlier inserts shift the list for later ones. For example, with 18 domain columns
            // for Tab_Heizkessel_STAMM, inserting at 7 and then 9 gives 20 entries, and 20 then
            // appends at the end.
            foreach (var p in fehlend.OrderBy(p => p.Einfuegestelle))
            {
                // A position past the end is clamped to the list length, so the column is appended
                // instead of throwing.
                var index = Math.Min(p.Einfuegestelle, mit.Count);
                mit.Insert(index, p.Spalte);
            }
            // Nur die wirklich vorhandenen Spalten.
            var spalten = mit.Where(s => DataRepository.SpalteVorhanden(katalog, s)).ToList();
            // If none of the dropped columns is left, the old view is empty. A repeat run after
            // the drop therefore marks no rows and rebuilds no checksums.
            if (!fehlend.Any(p => DataRepository.SpalteVorhanden(katalog, p.Spalte)))
                return (null, null);
            return (new Katalogtabelle(original.Tabelle, original.Kuerzel, spalten.ToArray(), original.Kinder.ToArray())
            {
                Stufe = original.Stufe,
                Anzeigeschluessel = original.Anzeigeschluessel,
                Verweise = original.Verweise,
                Namensspalten = original.Namensspalten,
            }, spalten);
        }

        /// <summary>
        /// Je Katalogtabelle die IDs der Zeilen, deren gespeicherte
        /// Pruefsumme zur alten Sicht passt.
        /// </summary>
        internal static Dictionary<string, List<long>> StimmigeSaetze()
            => StimmigeSaetze(ALTE_FOLGE);

        /// <summary>
        /// Dieselbe Frage fuer eine gegebene Folge.
        /// </summary>
        internal static Dictionary<string, List<long>> StimmigeSaetze(
            IReadOnlyDictionary<string, IReadOnlyList<(string Spalte, int Einfuegestelle)>> folge)
        {
            var ergebnis = new Dictionary<string, List<long>>(StringComparer.Ordinal);
            foreach (var katalog in folge.Keys)
            {
                var ids = new List<long>();
                var (tab, spalten) = AlteSicht(katalog, folge);
                if (tab == null)
                {
                    ergebnis[katalog] = ids;
                    continue;
                }
                var alle = DataRepository.GetDataTable(
                    "SELECT \"ID\", \"Katalog_Pruefsumme\", " + Katalogfassung.Spaltentext(spalten!) + " FROM \""
                    + katalog + "\" WHERE \"Katalog_Pruefsumme\" IS NOT NULL");
                if (alle != null)
                    foreach (DataRow z in alle.Rows)
                        if (string.Equals(Convert.ToString(z["Katalog_Pruefsumme"], CultureInfo.InvariantCulture),
                                Katalogfassung.PruefsummeDerZeile(tab, spalten!, z, Katalogfassung.LeseOhneVorgang),
                            StringComparison.Ordinal))
                            ids.Add(Convert.ToInt64(z["ID"], CultureInfo.InvariantCulture));
                ergebnis[katalog] = ids;
            }
            return ergebnis;
        }

        /// <summary>
        /// Bildet fuer die gemerkten Zeilen die Pruefsumme aus den heute
        /// vorhandenen Fachspalten neu, je Tabelle in einem Vorgang.
        /// </summary>
        internal static int PruefsummenNeuBilden(Dictionary<string, List<long>>? je, IList<string>? bericht)
        {
            var ergebnis = 0;
            if (je == null) return 0;
            foreach (var eintrag in je)
            {
                // Tables with no marked rows are skipped without opening a transaction.
                if (eintrag.Value == null || eintrag.Value.Count == 0) continue;
                var tab = Katalogfassung.Tabelle(eintrag.Key);
                // If the catalog description or its columns are unavailable now, the marked rows
                // keep their old checksum.
                if (tab == null || !Katalogfassung.SpaltenVorhanden(eintrag.Key)) continue;
                // The checksum is now built from today's domain columns, which no longer include
                // the dropped cost columns.
                var spalten = Katalogfassung.VorhandeneFachspalten(tab);
                var neu = 0;
                // There is one transaction per table. A failure rolls back only that table's
                // rebuilt checksums, and tables already committed stay as they are.
                using var vorgang = DataRepository.Vorgang();
                try
                {
                    // Reads made while computing the checksum go through the same transaction, so
                    // they see its uncommitted updates.
                    DataTable? Lese(string sql, DbParam[] p) => vorgang.Lese(sql, p);
                    foreach (var id in eintrag.Value)
                    {
                        var t = vorgang.Lese("SELECT \"ID\", " + Katalogfassung.Spaltentext(spalten)
                            + " FROM \"" + eintrag.Key + "\" WHERE \"ID\" = ?",
                            new DbParam("@id", id));
                        // A marked row that has disappeared meanwhile is skipped and not counted.
                        if (t == null || t.Rows.Count == 0) continue;
                        var z = t.Rows[0];
                        vorgang.Ausfuehren("UPDATE \"" + eintrag.Key
                            + "\" SET \"Katalog_Pruefsumme\" = ? WHERE \"ID\" = ?",
                            new DbParam("@summe", Katalogfassung.PruefsummeDerZeile(tab, spalten, z, Lese)),
                            new DbParam("@id", id));
                        neu++;
                    }
                    vorgang.Commit();
                }
                catch
                {
                    vorgang.Rollback();
                    throw;
                }
                if (neu > 0)
                    bericht?.Add(neu.ToString(CultureInfo.InvariantCulture) + " Pruefsumme(n) von " + eintrag.Key + " neu gebildet");
                ergebnis += neu;
            }
            return ergebnis;
        }

        /// <summary>
        /// Das Ergebnis des Laufs: was er anlegte, saete, entfernte und
        /// neu bildete.
        /// </summary>
        public readonly record struct Laufergebnis(int Verweisspalten, int Gesaet, int Entfernt, int PruefsummenNeu)
        {
            /// <summary>
            /// This is the sum of all four counts. A repeat run with nothing left to do yields 0.
            /// </summary>
            public int Handgriffe => Verweisspalten + Gesaet + Entfernt + PruefsummenNeu;
        }
    }
}
