/*
 * Builds a side-by-side comparison of energy key figures for several variants, with the base
 * variant at index 0. Vergleiche records which variants have results and picks the emissions mode
 * from them via ModusAusVarianten. It then takes the catalog figures that pass GehoertDazu, sorts
 * each into a group bucket via Gruppe, and gets each variant's number via Wert. Deviations from
 * the base are flagged by comparing rounded texts, with a percent text from Prozent. Per-carrier
 * final-energy rows from Traegerzeilen are appended, and the buckets are joined in GRUPPEN order.
 * Rows with no value in any variant are dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>Gruppenkopf im Energievergleich.</summary>
    public sealed class EnergievergleichGruppe
    {
        public string Schluessel { get; }
        public bool VorgabeOffen { get; }

        public EnergievergleichGruppe(string schluessel, bool vorgabeOffen)
        {
            Schluessel = schluessel;
            VorgabeOffen = vorgabeOffen;
        }
    }

    /// <summary>Zeile des Energievergleichs, je Prüfling ein Wert.</summary>
    public sealed class EnergievergleichZeile
    {
        /// <summary>Schlüssel der Gruppe, in der die Zeile steht.</summary>
        public string Gruppe = "";
        /// <summary>Stabiler Schlüssel der Größe.</summary>
        public string Schluessel = "";
        /// <summary>Bezeichnung im Dialog.</summary>
        public string Bezeichnung = "";
        /// <summary>Einheit, leer für einheitenlose Größen.</summary>
        public string Einheit = "";
        /// <summary>Je Prüfling der Wert, null ohne Rechnung.</summary>
        public List<double?> Werte = new List<double?>();
        /// <summary>Je Prüfling der gerundet angezeigte Text.</summary>
        public List<string> Texte = new List<string>();
        /// <summary>Je Prüfling: weicht er gerundet vom Stamm ab?</summary>
        public List<bool> WeichtAb = new List<bool>();
        /// <summary>Je Abweichung vom Stamm die Prozenttext; leer ohne Abweichung.</summary>
        public List<string> Abweichung = new List<string>();

        /// <summary>
        /// True when at least one variant's rounded text differs from the base; the base entry
        /// itself is never flagged.
        /// </summary>
        public bool IrgendeineAbweichung
        {
            get { return WeichtAb.Any(w => w); }
        }
    }

    /// <summary>
    /// Ergebnis des Energievergleichs. Der Stamm steht an Index 0.
    /// </summary>
    public sealed class EnergievergleichErgebnis
    {
        /// <summary>Je Prüfling: mit Ergebnis.</summary>
        public List<bool> Simuliert = new List<bool>();
        /// <summary>Zeilen in Reihenfolge der Gruppen, leere Gruppen entfallen.</summary>
        public List<EnergievergleichZeile> Zeilen = new List<EnergievergleichZeile>();

        /// <summary>Keiner der Prüflinge eine simulierte Datei.</summary>
        public bool KeineSimuliert
        {
            // Also true when Simuliert is empty, because Any on an empty list is false.
            get { return !Simuliert.Any(s => s); }
        }
    }

    /// <summary>
    /// Energievergleich: die Energiekennzahlen der Varianten nebeneinander.
    ///
    /// <para>
    /// Die Größen stammen aus dem KennzahlenKatalog. Eine Größe ohne Rechnung
    /// im Stand einer Datei bleibt dort ohne Zahl – nie 0.
    /// </para>
    /// </summary>
    public static class Energievergleich
    {
        /// <summary>
        /// These keys are the dictionary keys of the group buckets in Vergleiche. Gruppenname also
        /// upper-cases them into resource names, so "bedarf" looks up "BK_ERG_GR_BEDARF".
        /// </summary>
        public const string GRUPPE_BEDARF = "bedarf";
        public const string GRUPPE_ERZEUGUNG = "erzeugung";
        public const string GRUPPE_STROM = "strom";
        public const string GRUPPE_ENDENERGIE = "endenergie";
        public const string GRUPPE_DECKUNG = "deckung";
        public const string GRUPPE_KAELTE = "kaelte";
        public const string GRUPPE_EFFIZIENZ = "effizienz";
        public const string GRUPPE_EFFIZIENZ_WEITERE = "effizienz_weitere";
        public const string GRUPPE_GEBAEUDE = "gebaeude";
        public const string GRUPPE_EMISSIONEN = "emissionen";

        /// <summary>Präfix der je Energieträger erzeugten Zeilen (Endenergie).</summary>
        public const string PRAEFIX_TRAEGER = "endenergie:";
        /// <summary>Präfix der Kältestromzeilen.</summary>
        public const string PRAEFIX_KAELTESTROM = "endenergie:kaeltestrom:";

        /// <summary>Gruppen in der Reihenfolge des Dialogs, mit Vorgabeoffenheit.</summary>
        public static readonly IReadOnlyList<EnergievergleichGruppe> GRUPPEN_DATEN =
            new[]
            {
                new EnergievergleichGruppe(GRUPPE_BEDARF, vorgabeOffen: true),
                new EnergievergleichGruppe(GRUPPE_ERZEUGUNG, vorgabeOffen: true),
                new EnergievergleichGruppe(GRUPPE_STROM, vorgabeOffen: true),
                new EnergievergleichGruppe(GRUPPE_ENDENERGIE, vorgabeOffen: true),
                new EnergievergleichGruppe(GRUPPE_DECKUNG, vorgabeOffen: true),
                new EnergievergleichGruppe(GRUPPE_EFFIZIENZ, vorgabeOffen: true),
                new EnergievergleichGruppe(GRUPPE_KAELTE, vorgabeOffen: false),
                new EnergievergleichGruppe(GRUPPE_EFFIZIENZ_WEITERE, vorgabeOffen: false),
                new EnergievergleichGruppe(GRUPPE_GEBAEUDE, vorgabeOffen: false),
                new EnergievergleichGruppe(GRUPPE_EMISSIONEN, vorgabeOffen: false),
            };

        /// <summary>Schlüssel in der Dialogreihenfolge.</summary>
        public static readonly IReadOnlyList<string> GRUPPEN =
            GRUPPEN_DATEN.Select(g => g.Schluessel).ToArray();

        /// <summary>Gruppe eines Kennzahlschlüssels.</summary>
        private static readonly Dictionary<string, string> s_zuordnung =
            new Dictionary<string, string>
            {
                ["energie.waermebedarf"] = GRUPPE_BEDARF,
                ["energie.waermebedarf_heizung"] = GRUPPE_BEDARF,
                ["energie.waermebedarf_brauchwasser"] = GRUPPE_BEDARF,
                ["energie.waermebedarf_prozess"] = GRUPPE_BEDARF,
                ["energie.waermelast"] = GRUPPE_BEDARF,
                ["kaelte.jahresbedarf"] = GRUPPE_BEDARF,
                ["kaelte.spitze"] = GRUPPE_BEDARF,
                ["kaelte.stunden"] = GRUPPE_BEDARF,
                ["energie.strombedarf"] = GRUPPE_BEDARF,
                ["energie.strombedarf_mit_erzeugern"] = GRUPPE_BEDARF,
                ["energie.strommax"] = GRUPPE_BEDARF,

                ["energie.wp_waerme"] = GRUPPE_ERZEUGUNG,
                ["energie.bhkw_waerme"] = GRUPPE_ERZEUGUNG,
                ["energie.kessel_waerme"] = GRUPPE_ERZEUGUNG,
                ["energie.solar_waerme"] = GRUPPE_ERZEUGUNG,

                ["energie.bhkw_strom"] = GRUPPE_STROM,
                ["energie.pv_strom"] = GRUPPE_STROM,
                ["energie.einspeisung"] = GRUPPE_STROM,
                ["energie.bhkw_einspeisung"] = GRUPPE_STROM,
                ["energie.pv_abregelung"] = GRUPPE_STROM,
                ["energie.speicher_standby"] = GRUPPE_STROM,
                ["eff.pv_eigen"] = GRUPPE_STROM,
                ["eff.autarkie"] = GRUPPE_STROM,
                ["energie.laden_gesamt"] = GRUPPE_STROM,
                ["energie.laden_bhkw"] = GRUPPE_STROM,
                ["energie.laden_netz"] = GRUPPE_STROM,
                ["energie.laden_netz_rueckfall"] = GRUPPE_STROM,
                ["energie.laden_fremd"] = GRUPPE_STROM,
                ["eff.laden_pv_anteil"] = GRUPPE_STROM,
                ["eff.laden_gewinn"] = GRUPPE_STROM,

                ["energie.brennstoff"] = GRUPPE_ENDENERGIE,
                ["energie.netzbezug"] = GRUPPE_ENDENERGIE,
                ["energie.endenergie"] = GRUPPE_ENDENERGIE,

                ["energie.wp_deckung"] = GRUPPE_DECKUNG,
                ["energie.waermerest"] = GRUPPE_DECKUNG,
                ["energie.waermedeckung"] = GRUPPE_DECKUNG,
                ["energie.deckung_heizung"] = GRUPPE_DECKUNG,
                ["energie.deckung_brauchwasser"] = GRUPPE_DECKUNG,
                ["energie.deckung_prozess"] = GRUPPE_DECKUNG,
                ["kaelte.deckungsgrad"] = GRUPPE_DECKUNG,

                ["eff.jaz"] = GRUPPE_EFFIZIENZ,
                ["kaelte.jaz"] = GRUPPE_EFFIZIENZ,
                ["eff.wp_vbh"] = GRUPPE_EFFIZIENZ,
                ["eff.bhkw_bh"] = GRUPPE_EFFIZIENZ,
                ["eff.bhkw_vbh_el"] = GRUPPE_EFFIZIENZ,

                ["kaelte.co2"] = GRUPPE_EMISSIONEN,
            };

        /// <summary>Ist die Gruppe vorgabeoffen? Unbekannte Gruppen gelten als offen.</summary>
        public static bool VorgabeOffen(string gruppe)
        {
            // Linear search over the ten groups; for an unknown key FirstOrDefault yields null and
            // the result falls back to true.
            return GRUPPEN_DATEN.FirstOrDefault(g => g.Schluessel == gruppe)?.VorgabeOffen ?? true;
        }

        /// <summary>Übersetzbare Gruppenüberschrift, unbekannte Schlüssel roh.</summary>
        public static string Gruppenname(string gruppe, CultureInfo kultur)
        {
            // A null or empty key gets an empty heading, with no resource lookup.
            if (string.IsNullOrEmpty(gruppe))
            {
                return "";
            }
            string name;
            try
            {
                // For example "effizienz_weitere" looks up "BK_ERG_GR_EFFIZIENZ_WEITERE". Any
                // exception from the lookup is handled like a missing entry.
                name = Resource.ResourceManager.GetString("BK_ERG_GR_" + gruppe.ToUpperInvariant(), kultur);
            }
            catch (Exception)
            {
                name = null;
            }
            // A missing or empty resource shows the raw group key as the heading.
            return string.IsNullOrEmpty(name) ? gruppe : name;
        }

        /// <summary>Schlüssel der Endenergiezeile eines Energieträgers.</summary>
        public static string SchluesselTraeger(int carrierId, bool kaeltestrom)
        {
            // Carrier 7 gives "endenergie:kaeltestrom:7" for cooling power and "endenergie:7"
            // otherwise. The invariant culture keeps the digits the same in every culture.
            return (kaeltestrom ? PRAEFIX_KAELTESTROM : PRAEFIX_TRAEGER)
                + carrierId.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Ausgewiesene Kennzahlen ohne Kosten.
        /// </summary>
        public static List<Kennzahl> Kennzahlen(string modus = "CO2")
        {
            // The mode is passed to the catalog, so the figure set can differ between the CO2 and
            // CO2-equivalent modes.
            return KennzahlenKatalog.Alle(modus).Where(GehoertDazu).ToList();
        }

        /// <summary>Kommt die Kennzahl in den Energievergleich?</summary>
        public static bool GehoertDazu(Kennzahl k)
        {
            // Three separate exclusions apply: the whole cost group, the cooling-cost key, and any
            // figure whose unit contains a euro sign. A null figure is excluded as well.
            if (k == null || k.Gruppe == "Kosten")
            {
                return false;
            }
            if (k.Schluessel == "kaelte.kosten")
            {
                return false;
            }
            if ((k.Einheit ?? "").IndexOf('€') >= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>Gruppe einer Kennzahl aus der Zuordnung, sonst nach ihrer Katalogsgruppe.</summary>
        public static string Gruppe(Kennzahl k)
        {
            string g;
            // The explicit mapping wins over the catalog group. For example, "kaelte.jaz" goes to
            // the efficiency group and "kaelte.co2" to emissions, not to the cooling group. A null
            // figure would throw here.
            if (s_zuordnung.TryGetValue(k.Schluessel, out g))
            {
                return g;
            }
            if (k.Gruppe == "Kälte" || k.Gruppe == "Kälte-Wärme-Kopplung")
            {
                return GRUPPE_KAELTE;
            }
            if (k.Gruppe == "Effizienz")
            {
                return GRUPPE_EFFIZIENZ_WEITERE;
            }
            if (k.Gruppe == "Gebäude")
            {
                return GRUPPE_GEBAEUDE;
            }
            if (k.Gruppe == "Emissionen")
            {
                return GRUPPE_EMISSIONEN;
            }
            // Every return value, including those from the mapping, is one of the group constants
            // listed in GRUPPEN. Vergleiche relies on this, because it indexes its buckets with
            // the result and never checks the key first.
            return GRUPPE_ERZEUGUNG;
        }

        /// <summary>
        /// Vergleicht die angegebenen Prüflinge. versionen[0] ist der Stamm.
        /// </summary>
        public static EnergievergleichErgebnis Vergleiche(IReadOnlyList<VariantenDaten> versionen, bool englisch, CultureInfo kultur)
        {
            EnergievergleichErgebnis erg = new EnergievergleichErgebnis();
            // A null or empty input returns a result with no rows and an empty Simuliert list.
            if (versionen == null || versionen.Count == 0)
            {
                return erg;
            }
            if (kultur == null)
            {
                kultur = CultureInfo.CurrentCulture;
            }
            // Simuliert is kept parallel to versionen, index by index. A null variant counts as
            // not simulated, so later steps never read from it.
            foreach (VariantenDaten v in versionen)
            {
                erg.Simuliert.Add(v != null && v.Ergebnis != null);
            }

            // One empty bucket per group, so every key that Gruppe returns is present.
            Dictionary<string, List<EnergievergleichZeile>> alle = GRUPPEN
                .ToDictionary(g => g, g => new List<EnergievergleichZeile>());

            // Only variants with results take part in choosing the mode; null or unsimulated ones
            // are ignored.
            string modus = EmissionsAusweis.ModusAusVarianten(versionen.Where(v => v != null && v.Ergebnis != null));
            foreach (Kennzahl k in Kennzahlen(modus))
            {
                // A unit of "–" is shown as an empty unit.
                EnergievergleichZeile zeile = new EnergievergleichZeile
                {
                    Gruppe = Gruppe(k),
                    Schluessel = k.Schluessel,
                    Bezeichnung = Bezeichnung(k, englisch),
                    Einheit = k.Einheit == "–" ? "" : (k.Einheit ?? ""),
                };
                for (int i = 0; i < versionen.Count; i++)
                {
                    // Unsimulated variants get null and are never passed to Wert, which
                    // dereferences the variant.
                    double? wert = erg.Simuliert[i] ? Wert(versionen[i], k) : (double?)null;
                    zeile.Werte.Add(wert);
                    zeile.Texte.Add(Tabellenformat.FW(wert, k.Format, kultur));
                }
                // A figure that has no value in any variant does not appear at all, rather than
                // showing as an empty row.
                if (zeile.Werte.All(w => w == null))
                {
                    continue;
                }
                for (int i = 0; i < versionen.Count; i++)
                {
                    // Deviation is judged on the formatted texts, so differences lost in rounding
                    // do not count. With format N0, for example, 12.4 and 12.3 both show "12" and
                    // are not flagged. Both the base and the variant must be simulated, and index
                    // 0 is never flagged.
                    bool weicht = i > 0 && erg.Simuliert[0] && erg.Simuliert[i]
                                  && zeile.Texte[i] != zeile.Texte[0];
                    zeile.WeichtAb.Add(weicht);
                    // The percent text is filled only when the figure asks for deltas; otherwise a
                    // flagged cell has an empty percent text.
                    zeile.Abweichung.Add(weicht && k.DeltaAnzeigen
                        ? Prozent(zeile.Werte[0], zeile.Werte[i], kultur) : "");
                }
                alle[zeile.Gruppe].Add(zeile);
            }

            // Carrier rows come after the catalog rows inside the final-energy group.
            alle[GRUPPE_ENDENERGIE].AddRange(
                Traegerzeilen(versionen, erg.Simuliert, englisch, kultur));

            // Output order follows GRUPPEN; groups whose bucket is empty add nothing.
            foreach (string g in GRUPPEN)
            {
                erg.Zeilen.AddRange(alle[g]);
            }
            return erg;
        }

        /// <summary>
        /// Eine Endenergiezeile je Energieträger ohne Netzstrom.
        /// Stromträger ohne Wärmeanteil zählen als Kältestrom.
        /// </summary>
        private static List<EnergievergleichZeile> Traegerzeilen(
            IReadOnlyList<VariantenDaten> versionen, List<bool> simuliert,
            bool englisch, CultureInfo kultur)
        {
            // schluesselListe keeps the order in which keys are first seen across all variants,
            // and namen keeps the first name seen for each key.
            List<string> schluesselListe = new List<string>();
            Dictionary<string, string> namen = new Dictionary<string, string>();
            List<Dictionary<string, double>> mengen = new List<Dictionary<string, double>>();
            // mengen gets one dictionary per variant, even for unsimulated ones, so mengen[i]
            // always lines up with versionen[i].
            for (int i = 0; i < versionen.Count; i++)
            {
                Dictionary<string, double> je = new Dictionary<string, double>();
                mengen.Add(je);
                // When simuliert[i] is true, versionen[i] is non-null, as set up in Vergleiche.
                if (!simuliert[i] || versionen[i].EnergiekostenJeTraeger == null)
                {
                    continue;
                }
                foreach (EnergieTraegerNachweis t in versionen[i].EnergiekostenJeTraeger)
                {
                    // Grid power entries are skipped entirely, so no grid row appears here.
                    if (t == null || t.Netzstrom)
                    {
                        continue;
                    }
                    // The same carrier ID can yield two rows: one for entries with no heat amount
                    // and one for the rest.
                    string schluessel = SchluesselTraeger(t.CarrierId, IstKaeltestrom(t));
                    if (!namen.ContainsKey(schluessel))
                    {
                        schluesselListe.Add(schluessel);
                        // A blank carrier name falls back to the carrier ID as text.
                        namen[schluessel] = string.IsNullOrWhiteSpace(t.Traeger)
                            ? t.CarrierId.ToString(CultureInfo.InvariantCulture)
                            : t.Traeger.Trim();
                    }
                    double bisher;
                    // Several entries with the same key in one variant are summed. For example, 10
                    // and 5 MWh give 15.
                    je[schluessel] = (je.TryGetValue(schluessel, out bisher) ? bisher : 0) + t.MengeMWh;
                }
            }
            // The label language follows the englisch flag, while the numbers are formatted in
            // kultur.
            CultureInfo zahl = CultureInfo.GetCultureInfo(englisch ? "en-US" : "de-DE");

            List<EnergievergleichZeile> zeilen = new List<EnergievergleichZeile>();
            foreach (string s in schluesselListe)
            {
                bool kts = s.StartsWith(PRAEFIX_KAELTESTROM, StringComparison.Ordinal);
                // Without the resource, the template "{0}" leaves just the carrier name as the
                // label.
                string vorlage = Resource.ResourceManager.GetString(
                    kts ? "BK_ERG_ENDENERGIE_KAELTESTROM" : "BK_ERG_ENDENERGIE_TRAEGER", zahl) ?? "{0}";
                EnergievergleichZeile zeile = new EnergievergleichZeile
                {
                    Gruppe = GRUPPE_ENDENERGIE,
                    Schluessel = s,
                    Bezeichnung = string.Format(vorlage, namen[s]),
                    Einheit = "MWh/a",
                };
                for (int i = 0; i < versionen.Count; i++)
                {
                    double? wert;
                    // A missing key, NaN or an infinite amount all yield no value instead of a
                    // number.
                    if (simuliert[i] && mengen[i].TryGetValue(s, out double menge)
                        && !double.IsNaN(menge) && !double.IsInfinity(menge))
                    {
                        wert = menge;
                    }
                    else
                    {
                        wert = null;
                    }
                    zeile.Werte.Add(wert);
                    // Carrier amounts are always formatted as whole numbers (N0), and the
                    // deviation check compares these texts.
                    zeile.Texte.Add(Tabellenformat.FW(wert, "N0", kultur));
                }
                if (zeile.Werte.All(w => w == null))
                {
                    continue;
                }
                for (int i = 0; i < versionen.Count; i++)
                {
                    bool weicht = i > 0 && simuliert[0] && simuliert[i] && zeile.Texte[i] != zeile.Texte[0];
                    zeile.WeichtAb.Add(weicht);
                    // Unlike catalog rows, carrier rows always get a percent text when they
                    // deviate.
                    zeile.Abweichung.Add(weicht ? Prozent(zeile.Werte[0], zeile.Werte[i], kultur) : "");
                }
                zeilen.Add(zeile);
            }
            return zeilen;
        }

        /// <summary>Stromträger ohne Wärmeanteil.</summary>
        private static bool IstKaeltestrom(EnergieTraegerNachweis t)
        {
            // The heat amount is compared with exactly 0, so any nonzero heat amount, however
            // small, keeps the entry in the plain carrier row.
            return !t.Netzstrom && t.WaermeMengeMWh == 0d;
        }

        /// <summary>Anzeigename einer Kennzahl in der Dialogsprache.</summary>
        public static string Bezeichnung(Kennzahl k, bool englisch)
        {
            // Only these two keys get dialog-specific labels; every other figure uses its own
            // Label.
            string schluessel;
            switch (k.Schluessel)
            {
                case "energie.strombedarf":
                    schluessel = "EVGL_STROMBEDARF_VERBRAUCHER";
                    break;
                case "energie.strombedarf_mit_erzeugern":
                    schluessel = "EVGL_STROMBEDARF_GESAMT";
                    break;
                default:
                    schluessel = null;
                    break;
            }
            if (schluessel == null)
            {
                return k.Label(englisch);
            }
            // If the resource is missing, the figure's own label is used.
            return Resource.ResourceManager.GetString(schluessel,
                       CultureInfo.GetCultureInfo(englisch ? "en-US" : "de-DE"))
                   ?? k.Label(englisch);
        }

        /// <summary>
        /// A value already stored in the variant's Kennzahlen is used as is, even when it is null,
        /// and is then not computed. Only an absent key leads to k.Wert, and an exception there
        /// gives null. Any NaN or infinity is turned into null at the end.
        /// </summary>
        private static double? Wert(VariantenDaten v, Kennzahl k)
        {
            double? wert;
            if (v.Kennzahlen != null && v.Kennzahlen.TryGetValue(k.Schluessel, out double? gemerkt))
            {
                wert = gemerkt;
            }
            else
            {
                try
                {
                    wert = k.Wert(v);
                }
                catch
                {
                    wert = null;
                }
            }
            return wert == null || double.IsNaN(wert.Value) || double.IsInfinity(wert.Value) ? (double?)null : wert;
        }

        /// <summary>Abweichung vom Stamm in Prozent der am Stamm abgelesenen Zahl.</summary>
        internal static string Prozent(double? stamm, double? wert, CultureInfo kultur)
        {
            // When no percentage can be formed, the cell's percent text is empty.
            double? p = Tabellenformat.DeltaProzentWert(stamm, wert);
            if (p == null)
            {
                return "";
            }
            // The ±0.05 bounds match N1 rounding. For example, p = 0.04 shows "±0.0 %", p = 12.34
            // shows "+12.3 %", and p = −2.5 shows "−2.5 %", using the Unicode minus sign.
            string betrag = Math.Abs(p.Value).ToString("N1", kultur) + " %";
            if (p.Value > 0.05)
            {
                return "+" + betrag;
            }
            if (p.Value < -0.05)
            {
                return "−" + betrag;
            }
            return "±" + (0.0).ToString("N1", kultur) + " %";
        }
    }

    // Steht hier, weil es VariantenDaten braucht und mit dem Energievergleich in den Bau kommt.
    public static partial class EmissionsAusweis
    {
        /// <summary>
        /// Der gemeinsame Ausweis mehrerer Stände: CO₂-Äquivalent nur, wenn jeder Stand ihn führt;
        /// gemischte Stände (und keine) weisen CO₂ aus, die Größe, die alle gemeinsam haben.
        /// </summary>
        public static string ModusAusVarianten(IEnumerable<VariantenDaten> varianten)
        {
            // A null sequence and null entries are both ignored.
            List<VariantenDaten> liste = (varianten ?? Enumerable.Empty<VariantenDaten>()).Where(v => v != null).ToList();
            // CO2E is chosen only if at least one variant remains and every one of them reports an
            // equivalent mode; an empty or mixed set gives CO2.
            return liste.Count > 0 && liste.All(v => IstAequivalent(v.EmissionsModus)) ? CO2E : CO2;
        }
    }
}
