using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zeilenregeln des Wirtschaftlichkeitsnachweises: ob eine Kostenposition schon im ersten Jahr
    /// läuft und ihre einzeilige Herleitung für das Herkunftsfenster; dazu die Rubriken der
    /// Kennzahlen (Blöcke A–D) und welche davon eine Ergebnisliste zeigt.
    /// </summary>
    internal static class WirtschaftlichkeitZeilen
    {
        /// <summary>Eine Position ohne Startjahr oder mit Startjahr 1 läuft ab dem ersten Jahr.</summary>
        internal static bool LaeuftImErstenJahr(KostenPositionNachweis n)
            => n != null && (!n.StartJahr.HasValue || n.StartJahr.Value <= 1);

        /// <summary>
        /// Die Herleitung einer Position: für Speicherverschleiß die eigene Herleitung, sonst
        /// „Menge × Einheitspreis“, wenn beide ausgewiesen sind, sonst die Satzherkunft; ohne
        /// Position leer.
        /// </summary>
        internal static string HerleitungZeile(KostenPositionNachweis n, CultureInfo kultur)
        {
            if (n == null) { return ""; }
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            if (Speicherverschleiss.IstVerschleiss(n)) { return Speicherverschleiss.Herleitung(n, k); }
            if (n.Menge.HasValue && n.Einheitpreis.HasValue)
            {
                return String.Format(k, "{0:N1} × {1:N2} € = {2:N0} €", n.Menge.Value, n.Einheitpreis.Value, n.BetragJahr);
            }
            return n.SatzHerkunft ?? "";
        }

        /// <summary>
        /// Die Rubriken der Kennzahlen in Anzeigereihenfolge: Block A Erlöse und Entlastungen,
        /// B vermiedene Netzentgelte, C Zahlungen (Investition und Kosten), D Kennzahlen; je Block
        /// eine Überschrift. Die Gestehungskosten (auch der Kopplung) stehen ohne/mit PV-Strom
        /// getrennt, sobald ein Ergebnis der Liste einen Wert mit PV-Strom trägt, sonst einzeilig.
        /// </summary>
        /// <param name="liste">Die Ergebnisse, für die die Rubriken gelten.</param>
        /// <param name="szenario">Nur die Ergebnisse dieses Szenarios entscheiden die Aufteilung
        /// ohne/mit PV (etwa <see cref="WirtschaftlichkeitSzenario.ERWARTET"/>); <c>null</c>: alle.</param>
        internal static List<WirtschaftlichkeitRubrik> Kennzahlen(IEnumerable<WirtschaftlichkeitErgebnis> liste, string szenario)
        {
            bool mitPv = false;
            if (liste != null)
            {
                foreach (WirtschaftlichkeitErgebnis e in liste)
                {
                    if (e != null && (szenario == null || String.Equals(e.Szenario, szenario, StringComparison.Ordinal))
                        && e.GestehungskostenMitPv.HasValue)
                    { mitPv = true; }
                }
            }

            const string EUR = "N0|€", EUR_A = "N0|€/a", EUR_MWH = "N2|€/MWh", KG_MWH = "N1|kg/MWh", KWH = "N0|kWh";
            var z = new List<WirtschaftlichkeitRubrik>
            {
                Kopf("A", Resource.WIRT_ERL_KOPF_A),
                R("A", 0, Resource.WIRT_ZEILE_EINSPEISEERLOES, e => N(e.EinspeiseerloesJahr), EUR_A),
                R("A", 1, Resource.WIRT_ZEILE_EINSPEISEERLOES_PV, e => N(e.EinspeiseerloesPvJahr), EUR_A),
                R("A", 2, Resource.WIRT_ZEILE_PV_AW, e => e.PvAnzulegenderWert, "N2|ct/kWh"),
                R("A", 2, Resource.WIRT_ZEILE_PV_MARKTPRAEMIE, e => N(e.PvMarktpraemie), EUR_A),
                R("A", 2, Resource.WIRT_ZEILE_PV_AUSFALL_KWH, e => N(e.PvVerguetungsausfallKwh), KWH),
                R("A", 2, Resource.WIRT_ZEILE_PV_AUSFALL_EUR, e => N(e.PvVerguetungsausfall), EUR_A),
                R("A", 2, Resource.WIRT_ZEILE_PV_51A, e => N(e.PvKompensation51a), EUR_A),
                R("A", 2, Resource.WIRT_ZEILE_PV_KAPPUNG, e => N(e.PvKappungsverlustKwh), KWH),
                R("A", 2, Resource.WIRT_ZEILE_PV_VERMIEDEN, e => e.PvVermiedenerBezug, EUR_A),
                R("A", 1, Resource.WIRT_ZEILE_EINSPEISEERLOES_KWK, e => N(e.EinspeiseerloesKwkJahr), EUR_A),
                R("A", 0, Resource.WIRT_ZEILE_KWKG, e => N(e.KwkgErloesJahr1), EUR_A),
                R("A", 1, Resource.WIRT_ZEILE_VBH_ELEKTRISCH, e => N(e.KwkgVbhElektrisch), "N0|h"),
                R("A", 0, Resource.WIRT_ZEILE_ENERGIESTEUER, e => N(e.EnergiesteuerJahr1), EUR_A),
                // Die Befreiung steht je nach Buchung als Erlös oder nur ausgewiesen.
                R("A", 0, Resource.WIRT_ZEILE_STROMST_BEFREIUNG, e => e.StromsteuerBefreiungAlsErloes ? N(e.StromsteuerBefreiungJahr1) : null, EUR_A),
                R("A", 0, Resource.WIRT_ZEILE_STROMST_BEFREIUNG_AUSWEIS, e => e.StromsteuerBefreiungAlsErloes ? null : N(e.StromsteuerBefreiungJahr1), EUR_A),
                R("A", 0, Resource.WIRT_ZEILE_STROMST_ENTLASTUNG, e => N(e.StromsteuerEntlastungJahr1), EUR_A),

                Kopf("B", Resource.WIRT_ERL_KOPF_B),
                R("B", 0, Resource.WIRT_ZEILE_VERMIEDEN_GESAMT, e => N(e.VermiedenGesamtJahr), EUR_A),
                R("B", 1, Resource.WIRT_ZEILE_VERMIEDEN_ARBEIT, e => N(e.VermiedenArbeitJahr), EUR_A),
                R("B", 1, Resource.WIRT_ZEILE_VERMIEDEN_LEISTUNG, e => N(e.VermiedenLeistungJahr), EUR_A),
                R("B", 2, Resource.WIRT_ZEILE_BEZUGSSPITZE_STROM, e => e.BezugsspitzeKW, "N1|kW"),

                Kopf("C", Resource.WIRT_VALERI_BLOCK_2),
                R("C", 0, Resource.WIRT_ZEILE_INVESTITION, e => N(e.Investition), EUR),
                R("C", 1, Resource.WIRT_ZEILE_ZUSCHUSS, e => N(e.Zuschuss), EUR),
                R("C", 0, Resource.WIRT_ZEILE_ERSATZ, e => N(e.ErsatzBarwert), EUR),
                R("C", 0, Resource.WIRT_ZEILE_RESTWERT, e => N(e.RestwertBarwert), EUR),
                R("C", 0, Resource.WIRT_ZEILE_ENERGIEKOSTEN, e => e.EnergiekostenJahr, EUR_A),
                R("C", 1, Resource.WIRT_ZEILE_STROMKOSTEN_BEZUG, e => e.StromkostenTarif, EUR_A),
                R("C", 0, Resource.WIRT_ZEILE_BETRIEBSKOSTEN, e => e.BetriebskostenJahr, EUR_A),
                R("C", 1, Resource.WIRT_ZEILE_SPEICHERVERSCHLEISS, e => Speicherverschleiss.SummeIn(e), EUR_A),
                R("C", 1, Resource.WIRT_ZEILE_WASSER_RKW, e => Wasserkosten.NachweisIn(e)?.BetragJahr, EUR_A),
                R("C", 0, Resource.WIRT_ZEILE_CO2_BEHG, e => N(e.CO2AbgabeJahr), EUR_A),

                Kopf("D", Resource.WIRT_VALERI_BLOCK_3),
                R("D", 0, Resource.WIRT_ZEILE_NETTOBARWERT, e => e.Kapitalwert, EUR),
                R("D", 0, Resource.WIRT_ZEILE_KAPITALWERT_DIFF, e => e.KapitalwertDiff, EUR),
                R("D", 0, Resource.WIRT_ZEILE_ANNUITAET, e => e.AnnuitaetKW, EUR_A),
                R("D", 0, Resource.WIRT_ZEILE_AMORTISATION, e => e.AmortisationJahre, "N1|a"),
                R("D", 0, Resource.WIRT_ZEILE_IRR, e => e.IRR, "P1|"),
            };
            if (mitPv)
            {
                z.Add(R("D", 0, Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN_OHNE_PV, e => e.Gestehungskosten, EUR_MWH));
                z.Add(R("D", 0, Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN_MIT_PV, e => e.GestehungskostenMitPv, EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_EINSPEISEERLOES_PV, e => e.GestehungEinspeisepreis, "N3|€/kWh"));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME_OHNE_PV, e => Kopplung(e, true, true, false), EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME_MIT_PV, e => Kopplung(e, true, true, true), EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE_OHNE_PV, e => Kopplung(e, false, true, false), EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE_MIT_PV, e => Kopplung(e, false, true, true), EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME_OHNE_PV, e => Kopplung(e, true, false, false), KG_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME_MIT_PV, e => Kopplung(e, true, false, true), KG_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE_OHNE_PV, e => Kopplung(e, false, false, false), KG_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE_MIT_PV, e => Kopplung(e, false, false, true), KG_MWH));
            }
            else
            {
                z.Add(R("D", 0, Resource.WIRT_ZEILE_GESTEHUNGSKOSTEN, e => e.Gestehungskosten, EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME, e => Kopplung(e, true, true, false), EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE, e => Kopplung(e, false, true, false), EUR_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME, e => Kopplung(e, true, false, false), KG_MWH));
                z.Add(R("D", 1, Resource.WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE, e => Kopplung(e, false, false, false), KG_MWH));
            }
            return z;
        }

        /// <summary>
        /// Die Rubriken, die die Liste zeigt: eine Zeile bleibt, wenn mindestens ein Ergebnis der
        /// Liste für sie einen Wert hat; eine Überschrift bleibt, wenn unter ihr (bis zur nächsten
        /// Überschrift oder zum nächsten Block) eine Zeile bleibt. Die Reihenfolge bleibt.
        /// </summary>
        internal static List<WirtschaftlichkeitRubrik> Sichtbare(IEnumerable<WirtschaftlichkeitRubrik> zeilen, IEnumerable<WirtschaftlichkeitErgebnis> liste)
        {
            var ergebnisse = new List<WirtschaftlichkeitErgebnis>();
            if (liste != null) { foreach (WirtschaftlichkeitErgebnis e in liste) { if (e != null) { ergebnisse.Add(e); } } }
            var sichtbar = new List<WirtschaftlichkeitRubrik>();
            if (zeilen == null) { return sichtbar; }
            WirtschaftlichkeitRubrik offeneUeberschrift = null;
            foreach (WirtschaftlichkeitRubrik z in zeilen)
            {
                if (z == null) { continue; }
                if (z.IstUeberschrift)
                {
                    // Eine Überschrift wartet, bis eine Zeile unter ihr bleibt.
                    offeneUeberschrift = z;
                    continue;
                }
                if (offeneUeberschrift != null && !String.Equals(offeneUeberschrift.Block, z.Block, StringComparison.Ordinal))
                {
                    offeneUeberschrift = null;
                }
                if (!ergebnisse.Exists(z.HatWert)) { continue; }
                if (offeneUeberschrift != null)
                {
                    sichtbar.Add(offeneUeberschrift);
                    offeneUeberschrift = null;
                }
                sichtbar.Add(z);
            }
            return sichtbar;
        }

        private static WirtschaftlichkeitRubrik Kopf(string block, string titel)
            => new WirtschaftlichkeitRubrik(block, 0, titel, null, "");

        private static WirtschaftlichkeitRubrik R(string block, int einzug, string titel, Func<WirtschaftlichkeitErgebnis, double?> wert, string format)
            => new WirtschaftlichkeitRubrik(block, einzug, titel, wert, format);

        /// <summary>Ein nicht-nullbares Feld hat mit 0 keinen Wert (die Position fällt nicht an).</summary>
        private static double? N(double wert) => wert == 0d ? (double?)null : wert;

        /// <summary>Die Gestehungskennzahl der Kopplung über alle Erzeuger; mit PV zum Einspeisepreis der Gestehung.</summary>
        private static double? Kopplung(WirtschaftlichkeitErgebnis e, bool waerme, bool kosten, bool mitPv)
        {
            if (mitPv && !e.GestehungEinspeisepreis.HasValue) { return null; }
            return KopplungKostenNachweis.Gesamt(e.KopplungJeAnlage, waerme, kosten, mitPv ? e.GestehungEinspeisepreis : null);
        }
    }

    /// <summary>
    /// Eine Rubrik der Kennzahlen: Block, Einzug und Titel, dazu das Feld des Ergebnisses, das sie
    /// zeigt (ohne Feld ist sie eine Überschrift).
    /// </summary>
    internal sealed class WirtschaftlichkeitRubrik
    {
        private readonly Func<WirtschaftlichkeitErgebnis, double?> _wert;
        private readonly string _zahlformat;
        private readonly string _einheit;

        /// <param name="format">Zahlformat und Einheit, getrennt durch „|“ (etwa „N0|€/a“).</param>
        internal WirtschaftlichkeitRubrik(string block, int einzug, string titel, Func<WirtschaftlichkeitErgebnis, double?> wert, string format)
        {
            Block = block ?? "";
            Einzug = einzug;
            Titel = titel ?? "";
            _wert = wert;
            string[] teile = (format ?? "").Split('|');
            _zahlformat = teile[0].Length > 0 ? teile[0] : "N0";
            _einheit = teile.Length > 1 ? teile[1] : "";
        }

        /// <summary>Der Block („A“, „B“, …).</summary>
        internal string Block { get; }

        /// <summary>Die Einrückung unter der übergeordneten Zeile (0 = keine).</summary>
        internal int Einzug { get; }

        internal string Titel { get; }

        internal bool IstUeberschrift => _wert == null;

        /// <summary>Der Wert im Ergebnis; <c>null</c> ohne Wert (auch bei NaN oder ohne Ergebnis).</summary>
        internal double? Wert(WirtschaftlichkeitErgebnis e)
        {
            if (_wert == null || e == null) { return null; }
            double? w = _wert(e);
            return w.HasValue && !Double.IsNaN(w.Value) ? w : null;
        }

        internal bool HatWert(WirtschaftlichkeitErgebnis e) => Wert(e).HasValue;

        /// <summary>Der Wert mit Einheit; ohne Wert „–“, für eine Überschrift leer.</summary>
        internal string Anzeige(WirtschaftlichkeitErgebnis e, CultureInfo kultur)
        {
            if (IstUeberschrift) { return ""; }
            double? w = Wert(e);
            if (!w.HasValue) { return "–"; }
            string zahl = w.Value.ToString(_zahlformat, kultur ?? CultureInfo.CurrentCulture);
            return _einheit.Length > 0 ? zahl + " " + _einheit : zahl;
        }
    }
}
