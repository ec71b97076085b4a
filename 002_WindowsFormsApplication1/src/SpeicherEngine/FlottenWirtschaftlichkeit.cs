using System;
using System.Collections.Generic;
using System.Linq;

namespace SpeicherEngine
{
    /// <summary>
    /// Die Flottenstudie: Referenzlauf ohne Speicher und Variantenlauf mit Flotte je Projektjahr,
    /// daraus Jahreskonten und Kapitalwert.
    /// </summary>
    public static class FlottenWirtschaftlichkeit
    {
        /// <summary>Stunden eines Jahres; ein Projektjahr mit so vielen Stunden ist vollständig.</summary>
        private const double Jahresstunden = 8760;

        /// <summary>
        /// Simulates each needed project year twice, once without units (reference) and once with
        /// the configured fleet, then turns the bill difference minus the fleet's own costs into
        /// yearly accounts and a net present value.
        /// </summary>
        public static FlottenStudienErgebnis Rechnen(FlottenStudieKonfiguration konfiguration,
            IReadOnlyList<FlottenProjektjahr> jahre, IReadOnlyList<FlottenPrognoseSnapshot> prognosen = null)
        {
            if (konfiguration == null) throw new ArgumentNullException(nameof(konfiguration));
            if (jahre == null || jahre.Count == 0) throw new ArgumentException("Es liegt kein Projektjahr vor.", nameof(jahre));
            var w = konfiguration.Wirtschaftlichkeit ?? new FlottenWirtschaftlichkeitEingang();
            var einheiten = konfiguration.Einheiten ?? new List<FlottenEinheit>();
            // The reference shares options, tariff, sizing and economics with the variant but has
            // an empty unit list, so the difference between the two bills is what the fleet
            // changes.
            var referenzKonfiguration = new FlottenStudieKonfiguration
            {
                Einheiten = new List<FlottenEinheit>(),
                Optionen = konfiguration.Optionen,
                Tarif = konfiguration.Tarif,
                Wirtschaftlichkeit = w,
                Auslegung = konfiguration.Auslegung
            };

            // One year repeated (explicitly, or because only one is given) or every given year once.
            bool wiederholen = w.ReferenzjahrExplizitWiederholen || jahre.Count == 1;
            // In repeat mode at least one year is counted even if ProjektjahreBeiWiederholung is
            // zero or negative. Otherwise there is one account per given year.
            int anzahl = wiederholen ? Math.Max(1, w.ProjektjahreBeiWiederholung) : jahre.Count;
            // Caches both runs per year index, so each year is simulated only once. In repeat mode
            // only index 0 is ever simulated, and the final result reuses it.
            var laeufe = new Dictionary<int, (FlottenLaufergebnis Referenz, FlottenLaufergebnis Variante)>();
            (FlottenLaufergebnis, FlottenLaufergebnis) Lauf(int index)
            {
                if (!laeufe.TryGetValue(index, out var l))
                {
                    l = (FlottenSimulation.Rechnen(referenzKonfiguration, jahre[index], prognosen),
                         FlottenSimulation.Rechnen(konfiguration, jahre[index], prognosen));
                    laeufe[index] = l;
                }
                return l;
            }

            var eigene = einheiten.Where(e => e.EigeneKosten).ToList();
            // Yearly operating cost is the same in every year: fixed, plus per kWh of capacity,
            // plus per kW of the larger of charge and discharge power.
            double opex = eigene.Sum(e => e.JaehrlicheFixeOpexEuro + e.JaehrlicheOpexEuroProKWhKapazitaet * e.KapazitaetKWh
                + e.JaehrlicheOpexEuroProKw * Math.Max(e.LadeleistungKw, e.EntladeleistungKw));
            double investition = Investition(einheiten);
            double zins = w.Kalkulationszins;
            var konten = new List<FlottenJahreskonto>();
            double barwert = 0;
            for (int y = 1; y <= anzahl; y++)
            {
                int index = wiederholen ? 0 : y - 1;
                var (referenz, variante) = Lauf(index);
                var jahr = jahre[index];
                double durchsatz = 0;
                // Discharge power times interval hours gives discharged kWh, priced at the unit's
                // throughput cost. The unit index u must match the row order of EntladungKw.
                for (int u = 0; u < einheiten.Count; u++)
                    if (einheiten[u].EigeneKosten)
                        durchsatz += variante.EntladungKw[u].Sum() * variante.IntervallStunden * einheiten[u].DurchsatzkostenEuroProKWhEntladung;
                // A replacement falls due at every full interval within the period, but not in its
                // last year, where the residual value applies instead.
                double ersatz = eigene.Where(e => e.ErsatzintervallJahre > 0 && y % e.ErsatzintervallJahre == 0 && y < anzahl)
                    .Sum(e => e.ErsatzkostenEuro);
                // For example, a reference bill of 100000, a variant bill of 80000, opex 5000,
                // throughput 2000, no replacement and a balance of 500 give a net cash flow of
                // 13500.
                double netto = referenz.Rechnung.GesamtEuro - variante.Rechnung.GesamtEuro - opex - durchsatz - ersatz
                    + variante.EndenergieAusgleichEuro;
                // In repeat mode the year label counts up from the base year, so base J gives J+2
                // at y = 3. A year is complete at 8760 hours, for example 35040 intervals of 0.25
                // h; the 1e-6 tolerates rounding.
                konten.Add(new FlottenJahreskonto
                {
                    Jahr = wiederholen ? jahr.Jahr + y - 1 : jahr.Jahr,
                    Referenzrechnung = referenz.Rechnung,
                    Variantenrechnung = variante.Rechnung,
                    OpexEuro = opex,
                    DurchsatzkostenEuro = durchsatz,
                    ErsatzkostenEuro = ersatz,
                    EndenergieAusgleichEuro = variante.EndenergieAusgleichEuro,
                    NettoCashflowEuro = netto,
                    IstVollstaendigesJahr = jahr.Intervalle * jahr.IntervallStunden >= Jahresstunden - 1e-6,
                    Projektionskennzeichnung = wiederholen && y > 1 ? "Fortschreibung von " + jahr.Jahr : ""
                });
                // Each cash flow is discounted at the end of its year. With a rate of 0.05, 10000
                // in year 2 adds about 9070.
                barwert += netto / Math.Pow(1 + zins, y);
            }
            double restwert = w.RestwertEuro + eigene.Sum(e => e.RestwertEuro);
            // The residual value, general plus that of units with own costs, is discounted from
            // the last project year.
            barwert += restwert / Math.Pow(1 + zins, anzahl);
            // The returned reference and variant runs are always those of the first year.
            var erstes = Lauf(0);
            // The average never divides by zero, since at least one account is built.
            return new FlottenStudienErgebnis
            {
                Referenz = erstes.Item1,
                Variante = erstes.Item2,
                Jahreskonten = konten,
                InvestitionEuro = investition,
                KapitalwertEuro = barwert - investition,
                ErsparnisEuroJahr = konten.Average(k => k.NettoCashflowEuro)
            };
        }

        /// <summary>Investition der Einheiten mit eigenen Kosten: fix, je kWh und je kW (größere der beiden Leistungen).</summary>
        public static double Investition(IEnumerable<FlottenEinheit> einheiten) => einheiten
            .Where(e => e.EigeneKosten)
            .Sum(e => e.InvestitionEuro + e.InvestitionEuroProKWh * e.KapazitaetKWh
                + e.InvestitionEuroProKw * Math.Max(e.LadeleistungKw, e.EntladeleistungKw));
    }
}
