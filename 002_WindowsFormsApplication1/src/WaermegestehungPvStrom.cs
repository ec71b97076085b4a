using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Photovoltaik am strombeheizten Erzeuger: der EIGENVERBRAUCH im Inneren der Wärmegestehung.
    ///
    /// ERSTATTUNG, NICHT ZAHLUNG: der selbst gedeckte Strom ist mit dem NETZPREIS gerechnet worden. Der
    /// Selbstverbrauch wird zurückbewertet, der Netzbezug-Anteil bleibt zum Netzpreis.
    ///
    /// DIESELBE KLEMME ÜBERALL: der PV-Anteil eines Erzeugers und einer Abrechnungsreihe ist nie größer als der
    /// Strom selbst.
    /// </summary>
    internal static class WaermegestehungPvStrom
    {
        /// <summary>Erlösreihe des entgangenen Einspeiseerlöses.</summary>
        internal const string REIHE_EINSPEISEERLOES_ENTGANGEN = "PV_EINSPEISEERLOES_ENTGANGEN";

        /// <summary>
        /// Der PV-Anteil einer Reihe, begrenzt auf den Strom.
        /// </summary>
        internal static double Klemme(double pvMWh, double stromMWh)
        {
            // NaN, infinite, zero or negative PV gives 0, and unusable or negative power counts as
            // 0. For example, Klemme(5, 3) = 3 and Klemme(2, -1) = 0.
            if (double.IsNaN(pvMWh) || double.IsInfinity(pvMWh) || pvMWh <= 0d) return 0d;
            double strom = double.IsNaN(stromMWh) || double.IsInfinity(stromMWh) ? 0d : Math.Max(0d, stromMWh);
            return Math.Min(pvMWh, strom);
        }

        /// <summary>
        /// A missing value counts as 0 MWh.
        /// </summary>
        private static double N(double? x) { return x.HasValue ? x.Value : 0d; }

        /// <summary>
        /// PV-Anteil nach RECHNENDEM Modul (Wärmepumpen, dann Elektrokessel), MIT der Klemme am Strom der Reihe.
        /// </summary>
        internal static List<KeyValuePair<string, double>> WaermestromPvJeModul(ErgebnisModel m,
            ICollection<string> elektrokessel)
        {
            var zeilen = new List<KeyValuePair<string, double>>();
            if (m == null) return zeilen;

            if (m.Waermepumpe != null && m.Waermepumpe.Module != null)
                foreach (ErgebnisWaermepumpeModulModel module in m.Waermepumpe.Module)
                {
                    if (module == null) continue;
                    // Modules with neither heat pump power nor heating rod power get no row.
                    // JeErzeuger counts heat pumps with the same test, so its row indices line up
                    // with this list.
                    if (!(Math.Max(0d, module.Stromverbrauch) + Math.Max(0d, module.Heizstab) > 0d)) continue;
                    // Each part is clamped against its own power. With power 10 and PV 12 the part
                    // is 10; with heating rod 2 and PV 1 it is 1; the row gets 11.
                    double pv = Klemme(N(module.Heizstrom_PV_MWh), Math.Max(0d, module.Stromverbrauch))
                        + Klemme(N(module.Heizstab_PV_MWh), Math.Max(0d, module.Heizstab));
                    // The name is trimmed, and PvArbeitEur matches it ordinally against the module
                    // names of its own-power entries.
                    zeilen.Add(new KeyValuePair<string, double>((module.Modul ?? "").Trim(), pv));
                }

            // Electric boilers are only looked at when the name set is present and not empty.
            if (m.Heizkessel != null && m.Heizkessel.Module != null && elektrokessel != null
                && elektrokessel.Count > 0)
                foreach (ErgebnisHeizkesselModulModel module in m.Heizkessel.Module)
                {
                    if (module == null) continue;
                    string name = (module.Modul ?? "").Trim();
                    // Only boilers whose trimmed name is in the set count.
                    if (!elektrokessel.Contains(name)) continue;
                    double power = Math.Max(0d, SimulationSPK.StromeinsatzElektrokesselMwh(
                        module.Waerme_Gas, module.Waerme_Oel, module.Jahresnutzungsgrad));
                    // A zero or NaN power gives no row.
                    if (!(power > 0d)) continue;
                    zeilen.Add(new KeyValuePair<string, double>(name,
                        Klemme(N(module.Strom_PV_MWh), power)));
                }
            return zeilen;
        }

        internal static double WaermestromPvMWh(ErgebnisModel m, ICollection<string> elektrokessel)
        {
            double ergebnis = 0d;
            foreach (KeyValuePair<string, double> zeile in WaermestromPvJeModul(m, elektrokessel))
                ergebnis += zeile.Value;   // bereits geklemmt
            return ergebnis;
        }

        /// <summary>
        /// Was die PV am Wärmestrom erstattet: die Arbeitskosten ohne PV minus die Arbeitskosten mit PV,
        /// mit dem PV-Anteil je Modul zuerst gegen den eigenen Strom dieses Moduls verrechnet.
        /// </summary>
        internal static double PvArbeitEur(double waermestromMWh, double netzpreisJeKwh,
            IEnumerable<Waermegestehung.EigenerStrom> eigene,
            IEnumerable<KeyValuePair<string, double>> pvJeModul)
        {
            // PV-Anteil je RECHNENDEM Modul.
            var pvJeModulName = new Dictionary<string, double>(StringComparer.Ordinal);
            // Duplicate names are summed, and non-positive or NaN shares are dropped before
            // summing.
            double pvGesamt = 0d;
            if (pvJeModul != null)
                foreach (var kv in pvJeModul)
                {
                    if (!(kv.Value > 0d)) continue;
                    double v;
                    pvJeModulName[kv.Key] = (pvJeModulName.TryGetValue(kv.Key, out v) ? v : 0d) + kv.Value;
                    pvGesamt += kv.Value;
                }
            // Without any PV the cost calculation is skipped and nothing is credited.
            if (!(pvGesamt > 0d)) return 0d;
            // PV is capped at the total heat power, so the second cost call never gets a negative
            // amount. PV 12 against 10 MWh leaves 10, and the second call gets 0.
            pvGesamt = Math.Min(pvGesamt, Math.Max(0d, waermestromMWh));

            // Eigener Strom eines Moduls wird um dessen PV-Anteil gemindert.
            var eigenePv = new List<Waermegestehung.EigenerStrom>();
            if (eigene != null)
                foreach (Waermegestehung.EigenerStrom e in eigene)
                {
                    if (e == null) continue;
                    double p;
                    // Each own-power entry absorbs the PV of its module up to its own amount. With
                    // p = 5 and MengeMWh = 3, dort is 3 and 2 MWh remain for a later entry of the
                    // same module.
                    double dort = pvJeModulName.TryGetValue(e.Modul ?? "", out p)
                        ? Math.Min(p, Math.Max(0d, e.MengeMWh)) : 0d;
                    if (dort > 0d) pvJeModulName[e.Modul ?? ""] = p - dort;
                    // New entries are built so the caller's list is not changed; only MengeMWh is
                    // reduced.
                    eigenePv.Add(new Waermegestehung.EigenerStrom
                    {
                        Modul = e.Modul, CarrierId = e.CarrierId,
                        MengeMWh = e.MengeMWh - dort, PreisJeKwh = e.PreisJeKwh
                    });
                }

            // PV-Arbeit = Kosten OHNE PV minus Kosten MIT PV
            return Waermegestehung.WaermestromArbeitEur(waermestromMWh, netzpreisJeKwh, eigene)
                 - Waermegestehung.WaermestromArbeitEur(waermestromMWh - pvGesamt, netzpreisJeKwh, eigenePv);
        }

        /// <summary>
        /// Der Einspeisesatz in EUR/kWh, in der Kette: PV-Dialog (Satz Jahr 1) > Rollenmodell-Herleitung
        /// aus Erlös und Einspeisung > Parameter.
        /// </summary>
        internal static double Einspeisepreis(PvErloesErgebnis pvDialog, bool rollenmodell,
            double erloesPvEur, double einspeisungPvMWh, double parameterJeKwh)
        {
            double euro;
            // A dialog result always wins, even with a rate of 0.
            if (pvDialog != null)
                euro = pvDialog.SatzJahr1Ct / 100d;
            else if (rollenmodell && einspeisungPvMWh > 0d)
                euro = erloesPvEur / (einspeisungPvMWh * 1000d);
            else
                euro = parameterJeKwh;
            // Non-finite or negative rates become 0.
            return (double.IsNaN(euro) || double.IsInfinity(euro)) ? 0d : Math.Max(0d, euro);
        }

        /// <summary>
        /// Der Einspeisesatz je Jahr der Reihe (Index 1 bis <paramref name="jahre"/>). Jahr 1 und jede Reihe
        /// ohne Satzvektor nehmen den Satz aus <see cref="Einspeisepreis"/>; ab Jahr 2 gilt der Vektor des Dialogs,
        /// fehlende Jahre sind 0.
        /// </summary>
        internal static double[] EinspeisesatzJeJahr(PvErloesErgebnis pvDialog, bool rollenmodell,
            double erloesPvEur, double einspeisungPvMWh, double parameterJeKwh, int jahre)
        {
            // A negative year count gives an array holding only index 0. Index 0 is never set and
            // stays 0.
            int j = Math.Max(0, jahre);
            var satz = new double[j + 1];
            double jahr1 = Einspeisepreis(pvDialog, rollenmodell, erloesPvEur, einspeisungPvMWh, parameterJeKwh);
            double[] vektor = pvDialog != null ? pvDialog.SatzJeJahrCt : null;
            for (int i = 1; i <= j; i++)
            {
                // Year 1 always takes the chained rate, and the vector's own year 1 value is
                // ignored.
                if (i == 1 || vektor == null) { satz[i] = jahr1; continue; }
                // The vector is in ct, indexed by year, and years past its end get 0. For example,
                // 8.2 ct becomes 0.082 EUR/kWh.
                double ct = i < vektor.Length ? vektor[i] / 100d : 0d;
                satz[i] = (double.IsNaN(ct) || double.IsInfinity(ct)) ? 0d : Math.Max(0d, ct);
            }
            return satz;
        }

        internal static KapitalwertRechner.ErloesReihe EntgangenerEinspeiseerloes(double pvMWh,
            double[] satzJeJahr)
        {
            // Returns null when there is no PV or no year 1.
            if (!(pvMWh > 0d) || satzJeJahr == null || satzJeJahr.Length < 2) return null;
            var werte = new double[satzJeJahr.Length];
            for (int i = 1; i < werte.Length; i++)
                werte[i] = -(pvMWh * 1000d * satzJeJahr[i]);
            return new KapitalwertRechner.ErloesReihe(REIHE_EINSPEISEERLOES_ENTGANGEN, werte);
        }

        /// <summary>Energiekosten mit PV, ohne Einspeiseerlös: die PV-Arbeit wird abgezogen.</summary>
        internal static double EnergieMitPvOhneErloesEur(double energieOhneEur, double pvArbeitEur, double pvMWh)
        {
            // Without PV the energy cost is returned unchanged, even when pvArbeitEur is not 0.
            if (!(pvMWh > 0d)) return energieOhneEur;
            return energieOhneEur - pvArbeitEur;
        }

        /// <summary>
        /// PV-Anteil der Kopplung: der gemeinsame PV-Anteil von Kälte und Kopplung, nach dem Stromanteil der
        /// Kopplung aufgeteilt und auf die Kopplung geklemmt.
        /// </summary>
        internal static double KopplungPvMWh(double pvKaelteUndKopplungMWh, double kaeltestromMWh, double kopplungMWh)
        {
            double kopplung = double.IsNaN(kopplungMWh) || double.IsInfinity(kopplungMWh) ? 0d : Math.Max(0d, kopplungMWh);
            double gesamt = (double.IsNaN(kaeltestromMWh) || double.IsInfinity(kaeltestromMWh)
                ? 0d : Math.Max(0d, kaeltestromMWh)) + kopplung;
            // Without coupling power, or without any power at all, the coupling gets no PV.
            if (!(kopplung > 0d) || !(gesamt > 0d)) return 0d;
            // PV is clamped to the total, split by the coupling share, then clamped again. PV 6,
            // cooling 8 and coupling 2 give 6 × 2/10 = 1.2.
            return Klemme(Klemme(pvKaelteUndKopplungMWh, gesamt) * (kopplung / gesamt), kopplung);
        }

        /// <summary>Energiekosten mit PV: PV-Arbeit abgezogen, der entgangene Einspeiseerlös aufgeschlagen.</summary>
        internal static double EnergieMitPvEur(double energieOhneEur, double pvArbeitEur, double pvMWh,
            double einspeisepreisJeKwh)
        {
            // Same rule as EnergieMitPvOhneErloesEur: no PV means no change.
            if (!(pvMWh > 0d)) return energieOhneEur;
            // The self-used PV is charged at the feed-in rate. For example, 20 MWh at 0.08 EUR/kWh
            // adds 1600 EUR.
            return energieOhneEur - pvArbeitEur + pvMWh * 1000d * einspeisepreisJeKwh;
        }

        /// <summary>
        /// PV-Strom je Erzeuger: Wärmezeilen (Wärmepumpen, dann Elektrokessel), danach die Kältezeilen der
        /// Wärmepumpen und der Kältemaschinen.
        /// </summary>
        internal static List<ErzeugerPvStrom> JeErzeuger(ErgebnisModel m, ICollection<string> elektrokessel,
            Func<string, double?> preisWaerme, double co2Waerme,
            Func<int?, KeyValuePair<double?, double>> kaelteTraeger)
        {
            var zeilen = new List<ErzeugerPvStrom>();
            if (m == null) return zeilen;

            List<KeyValuePair<string, double>> pvJeModul = WaermestromPvJeModul(m, elektrokessel);
            // Both lists are paired by position, so they must hold the same modules in the same
            // order.
            List<KeyValuePair<string, double>> stromJeModul = Waermegestehung.WaermestromJeModul(m, elektrokessel);

            // Die Wärmepumpen stehen vor den Elektrokesseln.
            int waermepumpen = 0;
            // This uses the same test as WaermestromPvJeModul, so the first waermepumpen rows are
            // heat pumps.
            if (m.Waermepumpe != null && m.Waermepumpe.Module != null)
                foreach (ErgebnisWaermepumpeModulModel module in m.Waermepumpe.Module)
                    if (module != null && Math.Max(0d, module.Stromverbrauch) + Math.Max(0d, module.Heizstab) > 0d)
                        waermepumpen++;

            // Pairing stops at the shorter list.
            for (int i = 0; i < stromJeModul.Count && i < pvJeModul.Count; i++)
                zeilen.Add(new ErzeugerPvStrom
                {
                    Anlage = stromJeModul[i].Key,
                    Art = i < waermepumpen ? "Waermepumpe" : "Elektrokessel",
                    Waerme = true,
                    StromMWh = stromJeModul[i].Value,
                    PvMWh = pvJeModul[i].Value,
                    PreisJeKwh = preisWaerme != null ? preisWaerme(stromJeModul[i].Key) : (double?)null,
                    Co2GJeKwh = co2Waerme
                });

            if (m.Waermepumpe != null && m.Waermepumpe.Module != null)
                foreach (ErgebnisWaermepumpeModulModel module in m.Waermepumpe.Module)
                {
                    if (module == null) continue;
                    double kuehlung = Math.Max(0d, N(module.Stromverbrauch_Kuehlung));
                    double kopplung = Math.Max(0d, module.KopplungStromGesamtMwh);
                    double strom = kuehlung + kopplung;
                    // A row covers cooling plus coupling power, and its PV is clamped against that
                    // sum in Kaeltezeile.
                    if (strom > 0d)
                        zeilen.Add(Kaeltezeile(module.Modul, "WaermepumpeKaelte", strom,
                            N(module.Kaeltestrom_PV_MWh), module.Kuehl_CarrierId, kaelteTraeger, kuehlung, kopplung));
                }

            if (m.Kaeltemaschinen != null)
                foreach (ErgebnisKaeltemaschineModel km in m.Kaeltemaschinen)
                {
                    if (km == null) continue;
                    double kuehlung = Math.Max(0d, km.Stromverbrauch_MWh);
                    double kopplung = Math.Max(0d, km.KopplungStromGesamtMwh);
                    double strom = kuehlung + kopplung;
                    if (strom > 0d)
                        zeilen.Add(Kaeltezeile(km.Bezeichner, "Kaeltemaschine", strom,
                            N(km.Kaeltestrom_PV_MWh), km.Kuehl_CarrierId, kaelteTraeger, kuehlung, kopplung));
                }
            return zeilen;
        }

        /// <summary>
        /// The same raw PV value feeds both the row's PV and its coupling share, and each is
        /// clamped separately.
        /// </summary>
        private static ErzeugerPvStrom Kaeltezeile(string anlage, string art, double strom, double pv, int? traeger,
            Func<int?, KeyValuePair<double?, double>> kaelteTraeger, double kaeltestrom, double kopplung)
        {
            // Without a carrier lookup, the price is null and CO2 is 0.
            KeyValuePair<double?, double> preisCo2 = kaelteTraeger != null
                ? kaelteTraeger(traeger) : new KeyValuePair<double?, double>(null, 0d);
            return new ErzeugerPvStrom
            {
                Anlage = (anlage ?? "").Trim(),
                Art = art,
                Waerme = false,
                StromMWh = strom,
                PvMWh = Klemme(pv, strom),
                PreisJeKwh = preisCo2.Key,
                Co2GJeKwh = preisCo2.Value,
                KopplungStromMWh = kopplung,
                KopplungPvMWh = KopplungPvMWh(pv, kaeltestrom, kopplung)
            };
        }
    }
}
