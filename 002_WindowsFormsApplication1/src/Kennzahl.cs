/*
 * Describes a key figure by key, German and English label, unit, group, number format, a delta
 * flag and a function that computes it from a variant's data, and holds the catalogue of energy,
 * cooling, efficiency, emission and cost figures. Berechne runs every function from Alle once per
 * variant and stores each result under its key in the variant's dictionary. The private helpers
 * read the simulation result behind the variant, treat null lists and entries as empty, and clamp
 * negative or NaN parts to 0 through Positiv. Percentages go through
 * SimulationRunner.DeckungProzent and performance factors through
 * KaelteDeckungsgrad.Jahresarbeitszahl. PvEinspeisungMwh and BhkwEinspeisung split the joint
 * storage feed-in, so Einspeisung can add the two.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Kennzahl mit Schlüssel, deutscher und englischer Bezeichnung, Einheit, Gruppe, Format
    /// und der Berechnung aus den Daten einer Variante.</summary>
    public class Kennzahl
    {
        /// <summary>
        /// Stores the arguments unchanged; Seit keeps its default of 1 unless it is set afterwards.
        /// </summary>
        public Kennzahl(string schluessel, string de, string en, string einheit, string gruppe,
            string format, bool delta, Func<VariantenDaten, double?> wert)
        {
            Schluessel = schluessel;
            LabelDe = de;
            LabelEn = en;
            Einheit = einheit;
            Gruppe = gruppe;
            Format = format;
            DeltaAnzeigen = delta;
            Wert = wert;
        }

        /// <summary>
        /// Key under which Berechne stores the value; a later entry whose key is already in the
        /// dictionary is skipped there.
        /// </summary>
        public string Schluessel;

        public string LabelDe;

        public string LabelEn;

        public string Einheit;

        public string Gruppe;

        /// <summary>
        /// A .NET numeric format string: N1 gives one decimal, N0 none.
        /// </summary>
        public string Format;

        /// <summary>
        /// In the catalogue every figure in % has this cleared and every other figure has it set.
        /// </summary>
        public bool DeltaAnzeigen;

        /// <summary>
        /// Computes the figure from a variant's data; null means not available, and Berechne
        /// catches exceptions thrown here.
        /// </summary>
        public Func<VariantenDaten, double?> Wert;

        /// <summary>Stufe, ab der die Kennzahl verfügbar ist, im Standard 1.</summary>
        public int Seit = 1;

        /// <summary>
        /// Picks the English label when englisch is true, otherwise the German one.
        /// </summary>
        public string Label(bool englisch) => englisch ? LabelEn : LabelDe;
    }

    /// <summary>
    /// Der Katalog der Energiekennzahlen eines Stands, berechnet aus dem Ergebnis der Simulation
    /// (<see cref="VariantenDaten.Ergebnis"/>). Eine Größe, die der Stand nicht rechnet, liefert
    /// <c>null</c>, nie 0. Steht hier (und nicht in einer eigenen Datei), weil er
    /// <see cref="VariantenDaten"/> braucht und mit dieser Datei in den Bau kommt.
    /// </summary>
    public static class KennzahlenKatalog
    {
        /// <summary>Alle Kennzahlen in Katalogreihenfolge; <paramref name="modus"/> („CO2“/„CO2e“)
        /// wählt die Bezeichnung der Emissionsgrößen.</summary>
        public static List<Kennzahl> Alle(string modus = EmissionsAusweis.CO2)
        {
            // The equivalence flag only changes the label of the cooling-electricity emission
            // figure, not any value.
            bool aeq = EmissionsAusweis.IstAequivalent(modus);
            string co2De = aeq ? "CO₂e" : "CO₂";
            string co2En = aeq ? "CO₂e" : "CO₂";
            // Each call builds new Kennzahl objects with distinct keys in catalogue order. Storage
            // figures are null when no non-null storage entry exists. Final energy is null without
            // a demand evaluation, and a missing fuel figure counts as 0 there.
            return new List<Kennzahl>
            {
                new Kennzahl("energie.waermebedarf", "Wärmebedarf", "Heat demand", "MWh/a", "Energie", "N1", true,
                    v => Bedarf(v)?.Waermebedarf_Gesamt),
                new Kennzahl("energie.waermebedarf_heizung", "Wärmebedarf Heizung", "Heat demand space heating", "MWh/a", "Energie", "N1", true,
                    v => KanalBedarf(v, Kanal.HEIZUNG)),
                new Kennzahl("energie.waermebedarf_brauchwasser", "Wärmebedarf Brauchwasser", "Heat demand hot water", "MWh/a", "Energie", "N1", true,
                    v => KanalBedarf(v, Kanal.BRAUCHWASSER)),
                new Kennzahl("energie.waermebedarf_prozess", "Wärmebedarf Prozess", "Heat demand process", "MWh/a", "Energie", "N1", true,
                    v => KanalBedarf(v, Kanal.PROZESS)),
                new Kennzahl("energie.waermelast", "Maximale Wärmelast", "Peak heat load", "kW", "Energie", "N0", true,
                    v => Bedarf(v)?.Waermelast_Max),
                new Kennzahl("kaelte.jahresbedarf", "Kältebedarf", "Cooling demand", "MWh/a", "Kälte", "N1", true,
                    v => Bedarf(v)?.Kaeltebedarf_Gesamt),
                new Kennzahl("kaelte.spitze", "Maximale Kältelast", "Peak cooling load", "kW", "Kälte", "N0", true,
                    v => Bedarf(v)?.Kaeltelast_Max),
                new Kennzahl("kaelte.stunden", "Vollbenutzungsstunden Kälte", "Full-load hours cooling", "h/a", "Kälte", "N0", true,
                    KaelteVollbenutzungsstunden),
                new Kennzahl("energie.strombedarf", "Strombedarf", "Electricity demand", "MWh/a", "Energie", "N1", true,
                    v => Bedarf(v)?.Strombedarf_Gesamt),
                new Kennzahl("energie.strombedarf_mit_erzeugern", "Strombedarf mit Erzeugern", "Electricity demand incl. generators", "MWh/a", "Energie", "N1", true,
                    StrombedarfMitErzeugern),
                new Kennzahl("energie.strommax", "Maximale Stromlast", "Peak electrical load", "kW", "Energie", "N0", true,
                    v => Bedarf(v)?.Strombedarf_Max),

                new Kennzahl("energie.wp_waerme", "Wärme Wärmepumpe", "Heat from heat pump", "MWh/a", "Energie", "N1", true,
                    v => v?.Ergebnis?.Waermepumpe?.Nutzwaerme_WP),
                new Kennzahl("energie.bhkw_waerme", "Wärme BHKW", "Heat from CHP", "MWh/a", "Energie", "N1", true,
                    v => v?.Ergebnis?.BHKW?.Waermeproduktion),
                new Kennzahl("energie.kessel_waerme", "Wärme Heizkessel", "Heat from boiler", "MWh/a", "Energie", "N1", true,
                    v => v?.Ergebnis?.Heizkessel?.Nutzwaerme),
                new Kennzahl("energie.solar_waerme", "Wärme Solarthermie", "Heat from solar thermal", "MWh/a", "Energie", "N1", true,
                    v => v?.Ergebnis?.Solarthermie?.Waermeproduktion),

                new Kennzahl("energie.bhkw_strom", "Strom BHKW", "Electricity from CHP", "MWh/a", "Energie", "N1", true,
                    v => v?.Ergebnis?.BHKW?.Stromproduktion),
                new Kennzahl("energie.pv_strom", "Strom Photovoltaik", "Electricity from PV", "MWh/a", "Energie", "N1", true,
                    v => v?.Ergebnis?.Photovoltaik?.Stromproduktion),
                new Kennzahl("energie.einspeisung", "Netzeinspeisung", "Grid feed-in", "MWh/a", "Energie", "N1", true,
                    Einspeisung),
                new Kennzahl("energie.bhkw_einspeisung", "Netzeinspeisung BHKW", "Grid feed-in CHP", "MWh/a", "Energie", "N1", true,
                    BhkwEinspeisung),
                new Kennzahl("energie.pv_abregelung", "PV-Abregelung", "PV curtailment", "MWh/a", "Energie", "N1", true,
                    v => v?.Ergebnis?.Photovoltaik?.AbregelungMwh),
                new Kennzahl("energie.speicher_standby", "Standby Stromspeicher", "Battery standby", "MWh/a", "Energie", "N2", true,
                    v => HatSpeicher(v) ? SpeicherStandbyMwh(v) : null),
                new Kennzahl("eff.pv_eigen", "PV-Eigenverbrauchsanteil", "PV self-consumption share", "%", "Effizienz", "N1", false,
                    PvEigenverbrauchProzent),
                new Kennzahl("eff.autarkie", "Autarkiegrad", "Self-sufficiency", "%", "Effizienz", "N1", false,
                    AutarkieProzent),
                new Kennzahl("energie.laden_gesamt", "Speicherladung gesamt", "Battery charge total", "MWh/a", "Energie", "N2", true,
                    v => HatSpeicher(v) ? Speicher(v).Sum(s => s.Ladung_Gesamt) / 1000.0 : null),
                new Kennzahl("energie.laden_bhkw", "Speicherladung aus BHKW", "Battery charge from CHP", "MWh/a", "Energie", "N2", true,
                    v => HatSpeicher(v) ? Speicher(v).Sum(s => s.Ladung_BHKW) / 1000.0 : null),
                new Kennzahl("energie.laden_netz", "Speicherladung aus dem Netz", "Battery charge from grid", "MWh/a", "Energie", "N2", true,
                    v => HatSpeicher(v) ? SpeicherNetzladungMwh(v) : null),
                new Kennzahl("energie.laden_fremd", "Speicherladung nicht aus PV", "Battery charge not from PV", "MWh/a", "Energie", "N2", true,
                    v => HatSpeicher(v) ? Speicher(v).Sum(s => Math.Max(0, s.Ladung_Gesamt - s.Ladung_PV)) / 1000.0 : null),
                new Kennzahl("eff.laden_pv_anteil", "PV-Anteil der Speicherladung", "PV share of battery charge", "%", "Effizienz", "N1", false,
                    LadenPvAnteilProzent),
                new Kennzahl("eff.laden_gewinn", "Eigenverbrauch durch Speicher", "Self-consumption gained by battery", "MWh/a", "Effizienz", "N2", true,
                    v => HatSpeicher(v) ? Speicher(v).Sum(s => s.Einspeisung_Ohne - s.Einspeisung_Mit) / 1000.0 : null),

                new Kennzahl("energie.brennstoff", "Brennstoffeinsatz", "Fuel input", "MWh/a", "Energie", "N1", true,
                    BrennstoffMwh),
                new Kennzahl("energie.netzbezug", "Netzbezug Strom", "Grid electricity", "MWh/a", "Energie", "N1", true,
                    v => Bedarf(v)?.Stromrestbedarf),
                new Kennzahl("energie.endenergie", "Endenergie", "Final energy", "MWh/a", "Energie", "N1", true,
                    // Dazu der Strom über eigene Zähler, der neben der Strombilanz läuft, und der extern bezogene Sorptionsantrieb.
                    v => Bedarf(v) == null ? null : (BrennstoffMwh(v) ?? 0) + Math.Max(0, Bedarf(v).Stromrestbedarf) + KaeltestromAbgrenzung.EigeneZaehlerMwh(v.Ergebnis)
                        + SorptionKennzahlen.AntriebExternMwh(v.Ergebnis)),

                new Kennzahl("energie.wp_deckung", "Deckungsanteil Wärmepumpe", "Heat pump coverage", "%", "Energie", "N1", false,
                    v => v?.Ergebnis?.Waermepumpe?.Waermebedarfsdeckung),
                new Kennzahl("energie.waermerest", "Restwärmebedarf", "Uncovered heat demand", "MWh/a", "Energie", "N1", true,
                    v => Bedarf(v)?.Waermerestbedarf),
                new Kennzahl("energie.waermedeckung", "Deckung Wärmebedarf", "Heat demand coverage", "%", "Energie", "N1", false,
                    Waermedeckung),
                new Kennzahl("energie.deckung_heizung", "Deckung Heizung", "Coverage space heating", "%", "Energie", "N1", false,
                    v => KanalDeckungProzent(v, Kanal.HEIZUNG)),
                new Kennzahl("energie.deckung_brauchwasser", "Deckung Brauchwasser", "Coverage hot water", "%", "Energie", "N1", false,
                    v => KanalDeckungProzent(v, Kanal.BRAUCHWASSER)),
                new Kennzahl("energie.deckung_prozess", "Deckung Prozess", "Coverage process heat", "%", "Energie", "N1", false,
                    v => KanalDeckungProzent(v, Kanal.PROZESS)),
                new Kennzahl("kaelte.deckungsgrad", "Deckung Kältebedarf", "Cooling demand coverage", "%", "Kälte", "N1", false,
                    Kaeltedeckung),

                new Kennzahl("eff.jaz", "Jahresarbeitszahl Wärmepumpe", "Seasonal performance factor heat pump", "–", "Effizienz", "N2", true,
                    v => v?.Ergebnis?.Waermepumpe == null ? null
                        : KaelteDeckungsgrad.Jahresarbeitszahl(v.Ergebnis.Waermepumpe.Waermeproduktion_WP, v.Ergebnis.Waermepumpe.Stromverbrauch_WP)),
                new Kennzahl("kaelte.jaz", "Jahresarbeitszahl Kälte", "Seasonal energy efficiency cooling", "–", "Kälte", "N2", true,
                    KaelteJahresarbeitszahl),
                new Kennzahl("eff.wp_vbh", "Vollbenutzungsstunden Wärmepumpe", "Full-load hours heat pump", "h/a", "Effizienz", "N0", true,
                    v => v?.Ergebnis?.Waermepumpe?.Vollbenutzungsstunden),

                new Kennzahl("kaelte.co2", "Kältestrom " + co2De, "Cooling electricity " + co2En, "t/a", "Emissionen", "N1", true,
                    v => v?.KaeltestromCO2t),
                new Kennzahl("kaelte.kosten", "Kältestromkosten", "Cooling electricity costs", "€/a", "Kosten", "N0", true,
                    v => v?.KaeltestromKosten),
            };
        }

        /// <summary>
        /// Rechnet alle Kennzahlen des Stands und legt sie unter ihrem Schlüssel in
        /// <see cref="VariantenDaten.Kennzahlen"/> ab; schon gesetzte Einträge bleiben. Eine
        /// Rechnung, die scheitert oder keine endliche Zahl liefert, steht dort als <c>null</c>.
        /// </summary>
        public static void Berechne(VariantenDaten v)
        {
            // A null variant leaves nothing to store.
            if (v == null) return;
            // Creates the dictionary on first use; an existing one is filled further.
            v.Kennzahlen ??= new Dictionary<string, double?>();
            // The catalogue is built with the variant's own emission mode.
            foreach (Kennzahl k in Alle(v.EmissionsModus))
            {
                // Values set beforehand are kept, so a figure stored elsewhere wins, and a second
                // call computes only the missing keys.
                if (v.Kennzahlen.ContainsKey(k.Schluessel)) continue;
                double? wert;
                // Any exception from a figure's function becomes null, so the remaining figures
                // are still computed.
                try { wert = k.Wert(v); }
                catch (Exception) { wert = null; }
                // NaN and infinite results are stored as null; every catalogue key exists in the
                // dictionary after the call.
                v.Kennzahlen[k.Schluessel] = wert.HasValue && double.IsFinite(wert.Value) ? wert : null;
            }
        }

        /// <summary>
        /// Strombedarf samt dem Strom der Erzeuger (Wärmepumpe, Heizstab, Kühlbetrieb der
        /// Wärmepumpe, Elektrokessel, Kältemaschinen mit Hilfsstrom, dezentrale Kälte) [MWh/a];
        /// <c>null</c> ohne Bedarfsauswertung.
        /// </summary>
        public static double? StrombedarfMitErzeugern(VariantenDaten v)
        {
            ErgebnisEnergiebedarfModel eb = Bedarf(v);
            // Bedarf is non-null only when v and v.Ergebnis are set, so e cannot be null below.
            if (eb == null) return null;
            ErgebnisModel e = v.Ergebnis;
            // Starts from the building demand and adds each generator's draw clamped at 0:
            // compressor, heating rod and cooling mode of the heat pump, boiler power, and each
            // chiller's power plus auxiliary power.
            double summe = Positiv(eb.Strombedarf_Gesamt);
            if (e.Waermepumpe != null)
                summe += Positiv(e.Waermepumpe.Stromverbrauch_WP) + Positiv(e.Waermepumpe.Stromverbrauch_Heizstab)
                    + Positiv(e.Waermepumpe.Stromverbrauch_Kuehlung ?? 0);
            if (e.Heizkessel != null) summe += Positiv(e.Heizkessel.Stromverbrauch);
            foreach (ErgebnisKaeltemaschineModel km in e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
                if (km != null) summe += Positiv(km.Stromverbrauch_MWh) + Positiv(km.Hilfsstrom_MWh);
            // The decentral cooling power is taken from the demand evaluation; only when it is not
            // recorded there do the decentral units' own figures count.
            summe += eb.StromDezentralMwh.HasValue
                ? Positiv(eb.StromDezentralMwh.Value)
                : (e.KaelteDezentral ?? new List<ErgebnisKaelteDezentralModel>()).Where(d => d != null).Sum(d => Positiv(d.Strom_MWh));
            // Demand 100, heat pump 40 + 5 + 0, boiler 2, one chiller 10 + 1 and decentral 3 give
            // 161 MWh.
            return summe;
        }

        /// <summary>Ladung der Stromspeicher aus dem Netz: die Ladung, die weder aus PV noch aus dem
        /// BHKW stammt [MWh/a]; 0 ohne Speicher.</summary>
        public static double SpeicherNetzladungMwh(VariantenDaten v)
            => Speicher(v).Sum(s => Positiv(s.Ladung_Gesamt - s.Ladung_PV - s.Ladung_BHKW)) / 1000.0;

        /// <summary>Eigenverbrauch (Standby) der Speichersysteme [MWh/a]; 0 ohne Speicher oder ohne
        /// ermittelten Eigenverbrauch.</summary>
        public static double SpeicherStandbyMwh(VariantenDaten v)
            => Speicher(v).Sum(s => Positiv(s.EigenverbrauchSystemKwh ?? 0)) / 1000.0;

        /// <summary>
        /// Shortcut to the demand evaluation; null when v or its result is null.
        /// </summary>
        private static ErgebnisEnergiebedarfModel Bedarf(VariantenDaten v) => v?.Ergebnis?.Energiebedarf;

        /// <summary>
        /// A new list of the non-null storage results; empty when there are none.
        /// </summary>
        private static List<ErgebnisStromspeicherModel> Speicher(VariantenDaten v)
            => (v?.Ergebnis?.Stromspeicher ?? new List<ErgebnisStromspeicherModel>()).Where(s => s != null).ToList();

        /// <summary>
        /// Storage figures use this to return null rather than 0 for a variant without storage.
        /// </summary>
        private static bool HatSpeicher(VariantenDaten v) => Speicher(v).Count > 0;

        /// <summary>Negative und NaN-Werte zählen als 0.</summary>
        private static double Positiv(double x) => x > 0 ? x : 0;

        private static double? KanalBedarf(VariantenDaten v, int kanal)
        {
            double[] k = Bedarf(v)?.Waermebedarf_Kanal;
            // A missing array or a channel index beyond it gives null.
            return k != null && kanal < k.Length ? k[kanal] : null;
        }

        /// <summary>Kältebedarf je Spitzenlast: Jahresmenge [MWh] · 1000 / Spitze [kW].</summary>
        private static double? KaelteVollbenutzungsstunden(VariantenDaten v)
        {
            ErgebnisEnergiebedarfModel eb = Bedarf(v);
            // !(x > 0) also rejects a null peak, since a lifted comparison with null is false; a
            // zero or negative peak gives null as well.
            if (eb?.Kaeltebedarf_Gesamt == null || !(eb.Kaeltelast_Max > 0)) return null;
            // 500 MWh at a 250 kW peak give 500 * 1000 / 250 = 2000 h.
            return eb.Kaeltebedarf_Gesamt.Value * 1000.0 / eb.Kaeltelast_Max.Value;
        }

        /// <summary>
        /// Eingespeister PV-Strom: ohne Speicher der PV-Überschuss; mit Speicher die Einspeisung
        /// der Speicherläufe, bei einem BHKW höchstens der PV-Überschuss (so führt ihn auch der
        /// Energiefluss).
        /// </summary>
        private static double PvEinspeisungMwh(ErgebnisModel e, List<ErgebnisStromspeicherModel> speicher)
        {
            // Requires e.Photovoltaik to be set; both callers check it first.
            double ueberschuss = Positiv(e.Photovoltaik.Ueberschuss);
            if (speicher.Count == 0) return ueberschuss;
            // The storage feed-in is divided by 1000 to give MWh, and a negative sum is clamped to
            // 0.
            double mit = Positiv(speicher.Sum(s => s.Einspeisung_Mit) / 1000.0);
            // Storage feed-in 80 and PV surplus 50 give 50 with a CHP and 80 without one.
            return e.BHKW != null ? Math.Min(mit, ueberschuss) : mit;
        }

        /// <summary>
        /// Eingespeister BHKW-Strom: mit Speicher die gemeinsame Einspeisung abzüglich des
        /// PV-Überschusses, sonst die Einspeisung des Ergebnisses oder der Rückfallwert aus der
        /// Strommatrix. <c>null</c> ohne BHKW.
        /// </summary>
        private static double? BhkwEinspeisung(VariantenDaten v)
        {
            ErgebnisModel e = v?.Ergebnis;
            // Null without a CHP, even when PV feeds in.
            if (e?.BHKW == null) return null;
            List<ErgebnisStromspeicherModel> speicher = Speicher(v);
            if (speicher.Count > 0)
                return Positiv(speicher.Sum(s => s.Einspeisung_Mit) / 1000.0 - Positiv(e.Photovoltaik?.Ueberschuss ?? 0));
            // Without storage it uses the result's own feed-in, then the variant's fallback from
            // the power matrix, then 0.
            return Positiv(e.BHKW.StromeinspeisungMwh ?? v.BhkwEinspeisungStrommatrixMwh ?? 0);
        }

        /// <summary>Netzeinspeisung aus PV und BHKW; <c>null</c>, wenn keiner von beiden da ist.</summary>
        private static double? Einspeisung(VariantenDaten v)
        {
            ErgebnisModel e = v?.Ergebnis;
            // Null only when neither PV nor CHP exists; otherwise the missing part counts as 0.
            if (e == null || (e.Photovoltaik == null && e.BHKW == null)) return null;
            double pv = e.Photovoltaik != null ? PvEinspeisungMwh(e, Speicher(v)) : 0;
            // With storage and a CHP the parts add back to the joint feed-in whenever it exceeds
            // the PV surplus: 50 + 30 = 80; feed-in 40 against surplus 50 gives 40 + 0.
            return pv + (BhkwEinspeisung(v) ?? 0);
        }

        /// <summary>Selbst genutzter Anteil des PV-Stroms: Erzeugung ohne Einspeisung und Abregelung,
        /// in Prozent der Erzeugung.</summary>
        private static double? PvEigenverbrauchProzent(VariantenDaten v)
        {
            ErgebnisPhotovoltaikModel pv = v?.Ergebnis?.Photovoltaik;
            // Null without PV or without positive production.
            if (pv == null || !(pv.Stromproduktion > 0)) return null;
            // Self-use is production minus feed-in minus curtailment, floored at 0: 100 − 60 − 10
            // = 30 MWh, then related to the 100 MWh produced.
            double eigen = Positiv(pv.Stromproduktion - PvEinspeisungMwh(v.Ergebnis, Speicher(v)) - Positiv(pv.AbregelungMwh ?? 0));
            return SimulationRunner.DeckungProzent(eigen, pv.Stromproduktion);
        }

        /// <summary>Anteil des Strombedarfs samt Erzeugern, der nicht aus dem Netz kommt, in Prozent.</summary>
        private static double? AutarkieProzent(VariantenDaten v)
        {
            double? bedarf = StrombedarfMitErzeugern(v);
            // Null when the demand with generators is missing or not positive.
            if (!(bedarf > 0)) return null;
            // Bedarf(v) is non-null here because StrombedarfMitErzeugern returned a value; the
            // numerator is the part not drawn from the grid.
            return SimulationRunner.DeckungProzent(bedarf.Value - Positiv(Bedarf(v).Stromrestbedarf), bedarf.Value);
        }

        private static double? LadenPvAnteilProzent(VariantenDaten v)
        {
            List<ErgebnisStromspeicherModel> speicher = Speicher(v);
            double gesamt = speicher.Sum(s => s.Ladung_Gesamt);
            // Null without storage or without positive total charge, so the ratio never has a zero
            // base.
            if (!(gesamt > 0)) return null;
            return SimulationRunner.DeckungProzent(speicher.Sum(s => s.Ladung_PV), gesamt);
        }

        /// <summary>Eingesetzter Brennstoff der Kessel (ohne elektrische Module), der BHKW-Module und
        /// der direkt befeuerten Sorptionsgeräte; <c>null</c>, wenn keiner davon da ist.</summary>
        private static double? BrennstoffMwh(VariantenDaten v)
        {
            ErgebnisModel e = v?.Ergebnis;
            if (e == null) return null;
            bool da = false;
            double summe = 0;
            foreach (ErgebnisHeizkesselModulModel m in e.Heizkessel?.Module ?? new List<ErgebnisHeizkesselModulModel>())
            {
                // Boiler modules whose fuel reads "Strom", trimmed and compared
                // case-insensitively, add no fuel and do not mark fuel as present.
                if (m == null || string.Equals((m.Brennstoff ?? "").Trim(), "Strom", StringComparison.OrdinalIgnoreCase)) continue;
                da = true;
                summe += Positiv(m.Verbrauch);
            }
            foreach (ErgebnisBHKWModulModel m in e.BHKW?.Module ?? new List<ErgebnisBHKWModulModel>())
            {
                if (m == null) continue;
                // Any non-null CHP module marks fuel as present, even with zero use.
                da = true;
                summe += Positiv(m.Verbrauch);
            }
            foreach (ErgebnisKaeltemaschineModel km in e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
            {
                // Only chillers with a recorded sorption fuel figure count.
                if (km?.Sorption_Brennstoff_MWh == null) continue;
                da = true;
                summe += Positiv(km.Sorption_Brennstoff_MWh.Value);
            }
            // The flag separates having no fuel users, which gives null, from fuel users with zero
            // use, which give 0.
            return da ? summe : null;
        }

        private static double? Waermedeckung(VariantenDaten v)
        {
            ErgebnisEnergiebedarfModel eb = Bedarf(v);
            if (eb == null || !(eb.Waermebedarf_Gesamt > 0)) return null;
            // Covered heat is total demand minus the positive residual demand, related to the
            // total.
            return SimulationRunner.DeckungProzent(eb.Waermebedarf_Gesamt - Positiv(eb.Waermerestbedarf), eb.Waermebedarf_Gesamt);
        }

        /// <summary>
        /// Deckung eines Wärmekanals in Prozent seines Bedarfs. Die Erzeuger führen ihre Deckung je
        /// Kanal in Prozent des gesamten Wärmebedarfs; ihre Summe, auf den Kanalbedarf bezogen, ist
        /// die Deckung des Kanals (höchstens 100 %).
        /// </summary>
        private static double? KanalDeckungProzent(VariantenDaten v, int kanal)
        {
            ErgebnisEnergiebedarfModel eb = Bedarf(v);
            double? bedarf = KanalBedarf(v, kanal);
            // The total heat demand must be positive too, since the coverage shares below refer to
            // it.
            if (eb == null || !(bedarf > 0) || !(eb.Waermebedarf_Gesamt > 0)) return null;
            ErgebnisModel e = v.Ergebnis;
            double prozent = 0;
            // Missing generators or arrays too short for the channel add nothing.
            foreach (double[] d in new[] { e.Waermepumpe?.Deckung_Kanal, e.BHKW?.Deckung_Kanal,
                         e.Heizkessel?.Deckung_Kanal, e.Solarthermie?.Deckung_Kanal })
                if (d != null && kanal < d.Length) prozent += Positiv(d[kanal]);
            // The summed percentage is turned into MWh of the total demand and related to the
            // channel demand: 20 % of 1000 MWh gives 200 MWh against a 400 MWh channel.
            return SimulationRunner.DeckungProzent(prozent / 100.0 * eb.Waermebedarf_Gesamt, bedarf.Value);
        }

        private static double? Kaeltedeckung(VariantenDaten v)
        {
            ErgebnisEnergiebedarfModel eb = Bedarf(v);
            // Null unless cooling demand was recorded and is positive.
            if (eb == null || !eb.KaelteErhoben || !(eb.Kaeltebedarf_Gesamt > 0)) return null;
            double gesamt = eb.Kaeltebedarf_Gesamt.Value;
            // A missing residual counts as 0, that is full coverage.
            return SimulationRunner.DeckungProzent(gesamt - Positiv(eb.Kaelterestbedarf ?? 0), gesamt);
        }

        /// <summary>Erzeugte Kälte je Strom über Kältemaschinen (mit Hilfsstrom) und dezentrale Geräte.</summary>
        private static double? KaelteJahresarbeitszahl(VariantenDaten v)
        {
            ErgebnisModel e = v?.Ergebnis;
            if (e == null) return null;
            // Cooling output and electricity are summed per unit, clamped at 0, over central
            // chillers with auxiliary power and over decentral units; with no units both sums stay
            // 0.
            double kaelte = 0, strom = 0;
            foreach (ErgebnisKaeltemaschineModel km in e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
            {
                if (km == null) continue;
                kaelte += Positiv(km.Kaelteproduktion_MWh);
                strom += Positiv(km.Stromverbrauch_MWh) + Positiv(km.Hilfsstrom_MWh);
            }
            foreach (ErgebnisKaelteDezentralModel d in e.KaelteDezentral ?? new List<ErgebnisKaelteDezentralModel>())
            {
                if (d == null) continue;
                kaelte += Positiv(d.Kaelte_MWh);
                strom += Positiv(d.Strom_MWh);
            }
            return KaelteDeckungsgrad.Jahresarbeitszahl(kaelte, strom);
        }
    }
}
