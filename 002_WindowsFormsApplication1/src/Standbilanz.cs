/*
 * Builds energy balances for heat, electricity and cooling from a variant's simulation result.
 * Each balance pairs a total demand on the left with coverage and surplus items on the right. Aus
 * is the entry point: it calls Waerme, Strom and Kaelte in that order and keeps only the balances
 * that are not null. Each form method falls back to the session display language when none is
 * given and returns null when its demand is not positive. Surplus items pass through
 * UeberschussDazu, and Positiv clamps derived quantities to finite non-negative values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Energiebilanz aus dem Variantenergebnis: je gefundener Form (Wärme, Strom, Kälte) eine Bilanz,
    /// deren Bedarfsdatum der Gesamtbedarf der Form ist und deren rechte Säule aus den Deckungsposten
    /// des Ergebnisses besteht.
    /// </summary>
    public static class Standbilanz
    {
        /// <summary>Wärmebedarf links, Wärmeerzeugung rechts.</summary>
        public const string WAERME = "WAERME";
        /// <summary>Strombedarf links, Stromherkunft rechts inkl. Einspeisung.</summary>
        public const string STROM = "STROM";
        /// <summary>Kältebedarf links, Kältelieferung rechts.</summary>
        public const string KAELTE = "KAELTE";

        /// <summary>
        /// Item keys for surplus, curtailment and storage-demand entries, passed as the key
        /// argument of Bilanzposten.
        /// </summary>
        public const string UEBERSCHUSS_BHKW = "UEBERSCHUSS_BHKW";
        public const string UEBERSCHUSS_PV = "UEBERSCHUSS_PV";
        public const string UEBERSCHUSS_KOPPLUNG = "UEBERSCHUSS_KOPPLUNG";
        public const string ABREGELUNG_PV = "ABREGELUNG_PV";
        public const string BEDARF_NETZLADUNG_SPEICHER = "BEDARF_NETZLADUNG_SPEICHER";
        public const string BEDARF_STANDBY_SPEICHER = "BEDARF_STANDBY_SPEICHER";

        /// <summary>
        /// Bilanzen der drei Formen. Ohne <paramref name="s"/> wird die Anzeigesprache der laufenden
        /// Sitzung genutzt. <paramref name="kaeltefolgeMaschineJeRang"/> wird an die Deckungsfolge der
        /// Kälte weitergereicht.
        /// </summary>
        public static List<Energiebilanz> Aus(VariantenDaten v, Simulationsbildsprache s = null,
                                              IEnumerable<bool> kaeltefolgeMaschineJeRang = null)
        {
            // The list is returned even when empty, so callers receive zero to three balances,
            // always in heat, electricity, cooling order.
            List<Energiebilanz> bilanzen = new List<Energiebilanz>();
            // A null variant, result or demand object yields an empty list before any form method
            // runs.
            if (v?.Ergebnis?.Energiebedarf == null)
            {
                return bilanzen;
            }

            Energiebilanz waerme = Waerme(v.Ergebnis, v.Kaskade, s);
            if (waerme != null)
            {
                bilanzen.Add(waerme);
            }

            Energiebilanz strom = Strom(v, s);
            if (strom != null)
            {
                bilanzen.Add(strom);
            }

            Energiebilanz kaelte = Kaelte(v.Ergebnis, kaeltefolgeMaschineJeRang, s);
            if (kaelte != null)
            {
                bilanzen.Add(kaelte);
            }

            return bilanzen;
        }

        /// <summary>
        /// Wärmebilanz: links der Wärmebedarf, rechts die Erzeuger in der Reihenfolge der Kaskade,
        /// dazu die Überschusswärme aus der Kopplung der Kältemaschinen und Wärmepumpenmodule.
        /// </summary>
        public static Energiebilanz Waerme(ErgebnisModel e, IReadOnlyList<string> kaskade,
                                           Simulationsbildsprache s = null)
        {
            if (s == null)
            {
                s = Simulationsbildsprache.Anzeige;
            }

            double bedarf = e?.Energiebedarf?.Waermebedarf_Gesamt ?? 0;
            // The negated comparison also rejects NaN, because NaN > 0 is false, so zero, negative
            // and NaN demand all return null.
            if (!(bedarf > 0))
            {
                return null;
            }

            Energiebilanz b = new Energiebilanz { Form = WAERME, BedarfMwh = bedarf };
            // Berichtsbilder.Anteile splits the demand into shares in cascade order, and
            // WaermeBilanzposten turns them into keyed segments. Each segment becomes a
            // non-surplus item that keeps its name, value, role and uncovered flag.
            foreach ((string schluessel, ChartRenderer.Bilanzsegment quelle) in Simulationsbilder.WaermeBilanzposten(s, Berichtsbilder.Anteile(e, bedarf, kaskade)))
            {
                b.Posten.Add(new Bilanzposten(schluessel, quelle.Name, quelle.Wert, quelle.Rolle,
                                              quelle.Ungedeckt, false));
            }

            // Überschusswärme der Kältemaschinen und der Wärmepumpenmodule.
            double kopplung = (e.Kaeltemaschinen?.Sum(m => m?.Kopplung_Ueberschuss_Waerme_MWh ?? 0) ?? 0)
                              + (e.Waermepumpe?.Module?.Sum(m => m?.Kopplung_Ueberschuss_Waerme_MWh ?? 0) ?? 0);
            // The coupling sum treats null lists and null entries as 0. It is added only when
            // finite and positive, and e is non-null here because a positive demand required it.
            UeberschussDazu(b, UEBERSCHUSS_KOPPLUNG, s.T("BILANZ_UEBERSCHUSS_KOPPLUNG"), kopplung);
            return b;
        }

        /// <summary>
        /// Stromrechnung einer Variante: links Bedarf plus Netzladung plus Standby, rechts Deckung plus
        /// Überschuss. Die BHKW-Einspeisung der Strommatrix dient als Rückfallwert.
        /// </summary>
        public static Energiebilanz Strom(VariantenDaten v,
                                          Simulationsbildsprache s = null)
        {
            // A null variant passes a null result, which makes the overload return null.
            return Strom(v?.Ergebnis, v?.BhkwEinspeisungStrommatrixMwh, s);
        }

        /// <summary>
        /// Die Stromrechnung am Ergebnis allein, ohne Variante. <paramref name="bhkwEinspeisungRueckfallMwh"/>
        /// gilt, wenn das BHKW-Ergebnis keine eigene Einspeisung führt.
        /// </summary>
        public static Energiebilanz Strom(ErgebnisModel e,
                                          double? bhkwEinspeisungRueckfallMwh, Simulationsbildsprache s = null)
        {
            if (s == null)
            {
                s = Simulationsbildsprache.Anzeige;
            }

            if (e?.Energiebedarf == null)
            {
                return null;
            }

            // Demand is taken from a temporary variant that wraps only this result. A null value
            // counts as 0, and a non-positive or NaN demand returns null.
            double bedarf = KennzahlenKatalog.StrombedarfMitErzeugern(new VariantenDaten { Ergebnis = e }) ?? 0;
            if (!(bedarf > 0))
            {
                return null;
            }

            ErgebnisPhotovoltaikModel pv = e.Photovoltaik;
            ErgebnisBHKWModel bhkw = e.BHKW;
            // Alle Speicher der Variante.
            List<ErgebnisStromspeicherModel> alle = (e.Stromspeicher ?? new List<ErgebnisStromspeicherModel>())
                                                    .Where(x => x != null).ToList();
            bool hatSpeicher = alle.Count > 0;
            // Storage sums are divided by 1000 to bring them to the scale of the other figures.
            // Without storage, all three are 0 without enumerating the list.
            double ladungBhkw = hatSpeicher ? alle.Sum(x => x.Ladung_BHKW) / 1000.0 : 0;
            double einspMit = hatSpeicher ? alle.Sum(x => x.Einspeisung_Mit) / 1000.0 : 0;
            double einspOhne = hatSpeicher ? alle.Sum(x => x.Einspeisung_Ohne) / 1000.0 : 0;
            // pvUeberschuss stays null without PV so it can be told apart from a zero surplus.
            // Otherwise it is clamped by Positiv.
            double? pvUeberschuss = pv == null ? (double?)null : Positiv(pv.Ueberschuss);
            // Eigenanteil des BHKW und der eingespeiste Teil des BHKW-Stroms.
            double? bhkwEigen = null;
            double? bhkwEinspeisungMit = null;
            if (bhkw != null)
            {
                if (hatSpeicher)
                {
                    // With storage, the BHKW feed-in is the total storage-aware feed-in minus the
                    // PV surplus, and own use is production minus storage charging minus that
                    // feed-in. For example, einspMit 12 and surplus 5 give 7; production 30 and
                    // charging 4 then give 30 − 4 − 7 = 19.
                    bhkwEinspeisungMit = Positiv(einspMit - (pvUeberschuss ?? 0));
                    bhkwEigen = Positiv(bhkw.Stromproduktion - ladungBhkw - bhkwEinspeisungMit.Value);
                }
                else
                {
                    // Ohne Speicher: Einspeisung aus dem Ergebnis, sonst der Rückfallwert.
                    bhkwEinspeisungMit = Positiv(bhkw.StromeinspeisungMwh ?? bhkwEinspeisungRueckfallMwh ?? 0);
                    bhkwEigen = Positiv(bhkw.Stromproduktion - bhkwEinspeisungMit.Value);
                }
            }

            // PV-Deckung: mit Speicher aus Produktion abzüglich der PV-Einspeisung, sonst aus dem Deckungsgrad.
            double? pvDeckung = null;
            if (pv != null)
            {
                // This is the BHKW's part of the feed-in without storage (its charging plus its
                // feed-in). It is subtracted only when both a BHKW and storage exist.
                double bhkwAnteil = bhkw != null && hatSpeicher ? ladungBhkw + (bhkwEinspeisungMit ?? 0) : 0;
                // With storage, PV coverage is production minus the part of the no-storage feed-in
                // not caused by the BHKW: production 50, einspOhne 20 and bhkwAnteil 11 give 50 −
                // 9 = 41. Without storage it is the coverage percentage of the PV demand, for
                // example 40 % of 80 = 32.
                pvDeckung = hatSpeicher
                    ? Positiv(pv.Stromproduktion - Positiv(einspOhne - bhkwAnteil))
                    : Positiv(pv.Strombedarfsdeckung / 100.0 * pv.Strombedarf);
                double eigenverbrauchSpeicher = alle.Sum(x => x.EigenverbrauchSystemKwh ?? 0);
                // The storage system's own consumption raises PV coverage, capped by the remaining
                // feed-in reduction. For example, einspOhne 20, einspMit 12, curtailment 1 and
                // charging 3 give 4; 2500 of own consumption gives min(4, 2.5) = 2.5.
                if (hatSpeicher && eigenverbrauchSpeicher > 0)
                {
                    double vorPVLadung = einspOhne - einspMit - Positiv(pv.AbregelungMwh ?? 0)
                        - alle.Sum(x => x.Ladung_PV + x.Ladung_BHKW) / 1000.0;
                    pvDeckung = pvDeckung + Math.Min(Positiv(vorPVLadung), eigenverbrauchSpeicher / 1000.0);
                }
            }
            // Total storage discharge is the storage coverage value. It is null without storage,
            // so no value is passed for it.
            double? eigenverbrauchSpeicherStrom = hatSpeicher
                ? alle.Sum(x => x.Entladung_Gesamt) / 1000.0 : (double?)null;

            Energiebilanz b = new Energiebilanz { Form = STROM, BedarfMwh = bedarf };
            // Bedarfsseitige Nebensummanden der Speicher.
            VariantenDaten bilanzV = new VariantenDaten { Ergebnis = e };
            // Grid charging and standby loss of the storage are computed on a result-only variant.
            // They go to Bedarfsanteile, the demand side, and only when positive.
            double netzladung = KennzahlenKatalog.SpeicherNetzladungMwh(bilanzV);
            double standby = KennzahlenKatalog.SpeicherStandbyMwh(bilanzV);
            if (netzladung > 0)
            {
                b.Bedarfsanteile.Add(new Bilanzposten(BEDARF_NETZLADUNG_SPEICHER,
                    s.T("BILANZ_BEDARF_NETZLADUNG_SPEICHER"), netzladung, Farbrolle.SPEICHERLADUNG, false, false));
            }
            if (standby > 0)
            {
                b.Bedarfsanteile.Add(new Bilanzposten(BEDARF_STANDBY_SPEICHER, s.T("BILANZ_BEDARF_STANDBY_SPEICHER"),
                    standby, Farbrolle.REST, false, false));
            }
            // PV coverage, BHKW own use, storage discharge and remaining demand are turned into
            // coverage items in the order StromBilanzposten yields them.
            foreach ((string schluessel, ChartRenderer.Bilanzsegment quelle)
                     in Simulationsbilder.StromBilanzposten(s, pvDeckung, bhkwEigen,
                         eigenverbrauchSpeicherStrom, e.Energiebedarf.Stromrestbedarf))
            {
                b.Posten.Add(new Bilanzposten(schluessel, quelle.Name, quelle.Wert, quelle.Rolle, quelle.Ungedeckt, false));
            }

            // The BHKW feed-in and the PV surplus become surplus items. Null or zero values are
            // skipped by UeberschussDazu.
            UeberschussDazu(b, UEBERSCHUSS_BHKW, s.T("BILANZ_UEBERSCHUSS_BHKW"), bhkwEinspeisungMit ?? 0);
            UeberschussDazu(b, UEBERSCHUSS_PV, s.T("BILANZ_UEBERSCHUSS_PV"), pvUeberschuss ?? 0);
            // Abregelung der PV steht als Überschussposten rechts.
            double abregelung = pv != null ? Positiv(pv.AbregelungMwh ?? 0) : 0;
            if (abregelung > 0)
            {
                b.Posten.Add(new Bilanzposten(ABREGELUNG_PV, s.T("BILANZ_ABREGELUNG_PV"), abregelung,
                    Farbrolle.REST, false, true));
            }

            return b;
        }

        /// <summary>
        /// Kälteanlagenbilanz einer Variante: links der Kältebedarf, rechts die Deckungsposten in der
        /// Deckungsfolge der Kälte. Kopplung und Sorption mehrerer Geräte stehen als einzelne Zeilen,
        /// wenn deren Summe den Posten ergibt.
        /// <paramref name="maschineJeRang"/> wird an die Deckungsfolge weitergereicht.
        /// Ohne <paramref name="s"/> wird die Anzeigesprache der laufenden Sitzung genutzt.
        /// </summary>
        public static Energiebilanz Kaelte(ErgebnisModel e, IEnumerable<bool> maschineJeRang = null,
                                           Simulationsbildsprache s = null)
        {
            if (s == null)
            {
                s = Simulationsbildsprache.Anzeige;
            }

            double bedarf = e?.Energiebedarf?.Kaeltebedarf_Gesamt ?? 0;
            // Zero, negative and NaN cooling demand return null, as in the other forms.
            if (!(bedarf > 0))
            {
                return null;
            }

            List<ErgebnisKaeltemaschineModel> masch = (e.Kaeltemaschinen ?? new List<ErgebnisKaeltemaschineModel>())
                                                      .Where(m => m != null).ToList();
            List<ErgebnisWaermepumpeModulModel> wpModule = (e.Waermepumpe?.Module ?? new List<ErgebnisWaermepumpeModulModel>())
                                                           .Where(m => m != null).ToList();
            List<ErgebnisKaeltelieferungModel> lieferung = (e.Kaeltelieferung ?? new List<ErgebnisKaeltelieferungModel>())
                                                           .Where(l => l != null).ToList();

            // Every key in Kaelteanlagebilanz.POSTEN starts at 0. Order keys missing from this
            // dictionary are skipped in the item loop.
            Dictionary<string, double> wert = new Dictionary<string, double>();
            foreach (string schluessel in Kaelteanlagebilanz.POSTEN)
            {
                wert[schluessel] = 0;
            }
            // Gekoppelte Kälte der Kältemaschinen und der Wärmepumpenmodule.
            wert["KOPPLUNG"] = masch.Sum(m => m.Kopplung_Kaelte_MWh ?? 0) + wpModule.Sum(m => m.Kopplung_Kaelte_MWh ?? 0);
            // Only machines counted by SorptionGekoppelt contribute sorption cooling. The same
            // filter excludes them from compression below.
            wert["SORPTION"] = masch.Where(SorptionGekoppelt).Sum(m => m.Sorption_Kaelte_MWh ?? 0);
            wert["DEZENTRAL"] = (e.KaelteDezentral ?? new List<ErgebnisKaelteDezentralModel>()).Where(z => z != null).Sum(z => z.Kaelte_MWh);
            // Coupled cooling of heat pump modules that have Quelle_Ladewunsch_Stunden is
            // subtracted from the storage deliveries.
            double wpKuehlung = wpModule.Where(m => m.Quelle_Ladewunsch_Stunden.HasValue).Sum(m => m.Kopplung_Kaelte_MWh ?? 0);
            // Deliveries into PufferKaelte are excluded, and the result is floored at 0. For
            // example, 10 delivered from storage minus 3 of heat pump cooling gives 7.
            wert["SPEICHER"] = Math.Max(0, lieferung.Where(l => IstSpeicher(l) && !AnKaeltespeicher(l)).Sum(l => l.Kaelte_MWh) - wpKuehlung);
            // The remaining cooling demand is the uncovered item, with null counting as 0.
            wert["UNGEDECKT"] = e.Energiebedarf.Kaelterestbedarf ?? 0;
            // Kompressionsmaschinen: alle Maschinen ohne gekoppelte Sorption.
            List<ErgebnisKaeltemaschineModel> kompression = masch.Where(m => !SorptionGekoppelt(m)).ToList();
            double maschProduktion = kompression.Sum(m => m.Kaelteproduktion_MWh);
            double maschFrei = kompression.Sum(m => m.FreieKuehlung_MWh);
            double wpAnteil = e.Waermepumpe?.Kaelteproduktion_WP ?? 0;
            double wpFreieKuehlung = e.Waermepumpe?.FreieKuehlung_MWh ?? 0;

            // Compression production plus heat pump cooling is the denominator of the throttle
            // factor.
            double maschKuehl = maschProduktion + wpAnteil;
            // Drossel: Anteil der gelieferten Kälte (ohne Speicher, Kopplung und direkte Sorption)
            // an der Produktion von Maschinen und Wärmepumpe.
            List<ErgebnisKaeltelieferungModel> hydro = lieferung
                .Where(l => !IstSpeicher(l) && !IstKopplung(l)).ToList();
            // Direct sorption is sorption cooling minus the part used to charge storage, floored
            // per machine at 0. It is removed from the hydraulic deliveries so they compare only
            // with machine and heat pump output.
            double sorptionDirekt = masch.Where(SorptionGekoppelt)
                .Sum(m => Math.Max(0, (m.Sorption_Kaelte_MWh ?? 0) - (m.Sorption_Speicherladung_Kaelte_MWh ?? 0)));
            double summeHydro = Math.Max(0, hydro.Where(l => !AnKaeltespeicher(l)).Sum(l => l.Kaelte_MWh) - sorptionDirekt);
            // The throttle is 0 without production, 1 when there are no hydraulic deliveries, and
            // otherwise min(1, delivered ÷ produced). For example, deliveries 90, direct sorption
            // 10 and production 100 give 0.8.
            double drossel = !(maschKuehl > 0) ? 0 : hydro.Count == 0 ? 1 : Math.Min(1, summeHydro / maschKuehl);
            // Free cooling, machine production net of free cooling, and heat pump cooling net of
            // its free cooling are all scaled by the throttle. For example, production 100, free
            // cooling 20 and throttle 0.8 give 16 and 64.
            wert["FREIE_KUEHLUNG"] = (maschFrei + wpFreieKuehlung) * drossel;
            wert["KAELTEMASCHINE"] = Math.Max(0, maschProduktion - maschFrei) * drossel;
            wert["WP_KUEHLBETRIEB"] = Math.Max(0, wpAnteil - wpFreieKuehlung) * drossel;

            // Per-device splits exist only for KOPPLUNG and SORPTION, and list only devices with a
            // positive value. A null name becomes an empty string, which prevents the split.
            Dictionary<string, List<(string bezeichner, double mwh)>> nachGeraet
                = new Dictionary<string, List<(string bezeichner, double mwh)>>
                {
                    // Maschinen zuerst, dann Wärmepumpenmodule.
                    ["KOPPLUNG"] = masch.Where(m => (m.Kopplung_Kaelte_MWh ?? 0) > 0)
                                        .Select(m => (m.Bezeichner ?? "", m.Kopplung_Kaelte_MWh!.Value))
                                   .Concat(wpModule.Where(m => (m.Kopplung_Kaelte_MWh ?? 0) > 0)
                                        .Select(m => (m.Modul ?? "", m.Kopplung_Kaelte_MWh!.Value))).ToList(),
                    ["SORPTION"] = masch.Where(m => SorptionGekoppelt(m) && (m.Sorption_Kaelte_MWh ?? 0) > 0)
                                        .Select(m => (m.Bezeichner ?? "", m.Sorption_Kaelte_MWh!.Value)).ToList(),
                };

            Energiebilanz b = new Energiebilanz { Form = KAELTE, BedarfMwh = bedarf };
            // The item order comes from Deckungsfolge.Kaelte. Keys with no value, or a zero,
            // negative or NaN value, produce no item.
            foreach (string schluessel in Deckungsfolge.Kaelte(maschineJeRang))
            {
                if (!wert.TryGetValue(schluessel, out double mwh) || !(mwh > 0))
                {
                    continue;
                }

                // Splitting needs at least two devices, and every device must have a non-empty
                // name.
                if (nachGeraet.TryGetValue(schluessel, out List<(string bezeichner, double mwh)> teile)
                    && teile.Count > 1 && teile.All(t => t.bezeichner.Length > 0))
                {
                    // Einzelne Geräte nur, wenn ihre Summe den Postenwert ergibt; sonst bleibt der Sammelposten.
                    const double TOL = 1e-9;
                    // The tolerance is relative, 1e-9 × (1 + mwh), so 1000 MWh allows about 1e-6
                    // of difference. If the check fails, the aggregate item is added below.
                    if (Math.Abs(teile.Sum(t => t.mwh) - mwh) <= TOL * (1 + mwh))
                    {
                        for (int i = 0; i < teile.Count; i++)
                        {
                            // Coupling rows use the localized template with the device name, while
                            // sorption rows show the bare name. Folge carries the device index
                            // into the role lookup.
                            string name = schluessel == "KOPPLUNG"
                                ? string.Format(System.Globalization.CultureInfo.CurrentCulture, s.T("SIMERG_TXT_QUELLE_KOPPLUNG"), teile[i].bezeichner)
                                : teile[i].bezeichner;
                            SimulationErgebnisCtrl.KaelteanlagePosten posten = new SimulationErgebnisCtrl.KaelteanlagePosten
                            {
                                Schluessel = schluessel, Folge = i
                            };
                            b.Posten.Add(new Bilanzposten(schluessel, name, teile[i].mwh,
                                Simulationsbilder.KaelteanlagePostenRolle(posten), false, false));
                        }
                        continue;
                    }
                }

                // This is the aggregate item. Only UNGEDECKT is flagged as uncovered.
                b.Posten.Add(new Bilanzposten(schluessel, Simulationsbilder.KaelteanlagePostenName(s, schluessel), mwh,
                    Simulationsbilder.KaelteanlagePostenRolle(schluessel),
                    schluessel == "UNGEDECKT", false));
            }

            // Überschusskälte der Maschinen und Wärmepumpenmodule.
            double kuplung = masch.Sum(m => m.Kopplung_Ueberschuss_Kaelte_MWh ?? 0) + wpModule.Sum(m => m.Kopplung_Ueberschuss_Kaelte_MWh ?? 0);
            // Surplus cooling from machines and modules, with null values counting as 0, is added
            // only when finite and positive.
            UeberschussDazu(b, UEBERSCHUSS_KOPPLUNG, s.T("BILANZ_UEBERSCHUSS_KOPPLUNG"), kuplung);
            return b;
        }

        /// <summary>Sorptionsanlage mit Kälteleistung und ohne eigenen Antriebsträger.</summary>
        private static bool SorptionGekoppelt(ErgebnisKaeltemaschineModel m)
        {
            return m.Sorption_Kaelte_MWh != null && m.Sorption_Antrieb_CarrierId == null;
        }

        /// <summary>Lieferung aus dem Kältespeicher.</summary>
        private static bool IstSpeicher(ErgebnisKaeltelieferungModel l)
            => string.Equals(l.Quellart, "Speicher", System.StringComparison.Ordinal);

        /// <summary>Lieferung aus der Kopplung.</summary>
        private static bool IstKopplung(ErgebnisKaeltelieferungModel l)
            => string.Equals(l.Quellart, "Kopplung", System.StringComparison.Ordinal);

        /// <summary>Lieferung in den Kältespeicher.</summary>
        private static bool AnKaeltespeicher(ErgebnisKaeltelieferungModel l)
            => string.Equals(l.Senke, "PufferKaelte", System.StringComparison.Ordinal);

        /// <summary>Überschussposten nur bei endlichem, positivem Wert.</summary>
        private static void UeberschussDazu(Energiebilanz b, string schluessel, string name, double mwh)
        {
            if (double.IsFinite(mwh) && mwh > 0)
            {
                b.Posten.Add(new Bilanzposten(schluessel, name, mwh, Farbrolle.UEBERSCHUSS, false, true));
            }
        }

        /// <summary>NaN, unendliche und negative Werte werden zu null.</summary>
        private static double Positiv(double w) => double.IsFinite(w) && w > 0 ? w : 0;
    }
}
