/*
 * Carries the results of an economic analysis run: per-year cumulative series, the result row with
 * its cost, revenue, tax and PV figures, and breakdown rows per plant, fuel and coupling strand.
 * Most types are plain field holders filled by other code. The computation sits in
 * KopplungKostenNachweis, which turns a strand's electricity quantity and its price or CO₂ factor
 * into euros and tonnes, optionally prices a PV share at a feed-in rate, and splits the amounts
 * between heat and cold by quantity share. Its static Gesamt combines many strands into one
 * quantity-weighted figure per MWh of heat or cold.
 */
using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Eine Serie des Verlaufs: kumulierter Betrag je Jahr.</summary>
    public class VerlaufSerie
    {
        public int IdProjekt;
        public bool IstStamm;
        public double[] Kumuliert;
        /// <summary>Barwert des Restwerts.</summary>
        public double RestwertBarwert;
        public KapitalwertRechner.Zahlungsbild Bild;
        public string Fehlgrund;
        public string Anzeige = "";
    }

    /// <summary>Verlauf einer Analyse: absolute Serien und Differenz-Serien.</summary>
    public class WirtschaftlichkeitVerlauf
    {
        public int Jahre;
        public int IdReferenz;
        public string Szenario = "";
        public List<VerlaufSerie> Absolut = new List<VerlaufSerie>();
        public List<VerlaufSerie> Differenz = new List<VerlaufSerie>();
    }

    /// <summary>Ergebnis eines Analyse-Laufs.</summary>
    public class WirtschaftlichkeitErgebnis
    {
        public int IdProjekt;
        public int IdErgebnis;
        public bool IstStamm;

        public double Investition;
        public double Zuschuss;
        public double? BetriebskostenJahr;
        public double? EnergiekostenJahr;
        public double EinspeiseerloesJahr;
        public double? BarwertAusgaben;
        public double? BarwertEinnahmen;
        public double RestwertBarwert;
        public double ErsatzBarwert;
        /// <summary>Zerlegung des Nenners - nicht persistiert.</summary>
        internal Waermegestehung.Zerlegung GestehungZerlegung;
        internal Waermegestehung.Zerlegung GestehungZerlegungMitPv;
        public double CO2AbgabeJahr;
        public double KwkgErloesJahr1;
        public double KwkgVbhElektrisch;
        public double KwkgPauschaleEur;
        public double EnergiesteuerJahr1;
        public double Energiesteuer53Jahr1;
        public double Energiesteuer54Jahr1;
        public double Energiesteuer54SockelJahr1;
        public bool EnergiesteuerAufgeteilt;
        public double StromsteuerBefreiungJahr1;
        /// <summary>Stromsteuerbefreiung als Erlösposition.</summary>
        public bool StromsteuerBefreiungAlsErloes;
        public double StromsteuerEntlastungJahr1;
        public string SteuerHerkunft;
        /// <summary>
        /// Vermiedenes Netzentgelt (Arbeit/Leistung).
        /// </summary>
        public double VermiedenArbeitJahr;
        public double VermiedenLeistungJahr;

        /// <summary>
        /// Arbeits- + Leistungsanteil des vermiedenen Netzentgelts.
        /// </summary>
        public double VermiedenGesamtJahr;

        public double VermiedenMengeMWh;

        /// <summary>
        /// Entlastung, die vom vermiedenen Netzentgelt abgezogen wird.
        /// </summary>
        public double VermiedenEntlastung9bJahr;

        /// <summary>Vermiedenes Netzentgelt effektiv: gesamt minus Entlastung.</summary>
        public double VermiedenEffektivJahr => VermiedenGesamtJahr - VermiedenEntlastung9bJahr;

        /// <summary>
        /// Unternehmen im produzierenden Gewerbe.
        /// </summary>
        public bool ProduzierendesGewerbe;
        public double AufschlagJahr;

        /// <summary>Einspeiseerlös Jahr 1 - Anteil PV.</summary>
        public double EinspeiseerloesPvJahr;
        /// <summary>Einspeiseerlös Jahr 1 - Anteil KWK.</summary>
        public double EinspeiseerloesKwkJahr;
        /// <summary>Anzulegender Wert EEG Jahr 1.</summary>
        public double? PvAnzulegenderWert;
        /// <summary>Marktprämie EEG Jahr 1.</summary>
        public double PvMarktpraemie;
        public double PvVerguetungsausfallKwh;
        public double PvVerguetungsausfall;
        public double PvKompensation51a;
        public double PvKappungsverlustKwh;
        public bool PvVerguetungUebernommen;

        public double? PvVermiedenerBezug;
        public double? GestehungskostenMitPv;
        public double? GestehungPvStromMWh;
        public double? GestehungEinspeisepreis;
        /// <summary>
        /// Interner Zinsfuß der Zahlungsreihe - null, wenn keiner ermittelt wurde.
        /// </summary>
        public double? IRR;
        /// <summary>Anzahl Vorzeichenwechsel in der Zahlungsreihe der IRR.</summary>
        public int? IrrVorzeichenwechsel;
        /// <summary>
        /// Mehr als ein Vorzeichenwechsel - die IRR ist mehrdeutig.
        /// </summary>
        public bool IrrMehrdeutig => IrrVorzeichenwechsel != null && IrrVorzeichenwechsel.Value > 1;

        public bool OhneNachweis;
        /// <summary>
        /// Tarif-Hilfsgröße Strombezug - keine Kostenzeile.
        /// </summary>
        public double? StromkostenTarif;

        public string Hinweis;
        public double? BezugsspitzeKW;
        public double? Kapitalwert;
        /// <summary>Kapitalwertdifferenz - null bei Fehlzeile.</summary>
        public double? KapitalwertDiff;
        public double? AnnuitaetKW;
        public double? AmortisationJahre;
        public double? Gestehungskosten;
        public bool GestehungAlteFormel;
        /// <summary>Fehlzeile: Grund, warum die Analyse keinen Wert liefert.</summary>
        public string Fehlgrund;

        public string Szenario = WirtschaftlichkeitSzenario.ERWARTET;
        public string Anzeige = "";
        /// <summary>
        /// Taken from the local clock once, when the object is constructed, not when its fields are
        /// filled later.
        /// </summary>
        public DateTime Zeitstempel = DateTime.Now;

        public List<EnergiesteuerNachweis> EnergiesteuerNachweise = new List<EnergiesteuerNachweis>();

        public List<EnergiesteuerVorschauZeile> EnergiesteuerVorschau = new List<EnergiesteuerVorschauZeile>();
        /// <summary>
        /// Keys compare ordinally, so position names that differ only in case are separate entries.
        /// </summary>
        public Dictionary<string, string> PositionsGruende = new Dictionary<string, string>(StringComparer.Ordinal);
        public List<VermiedenAnlageNachweis> VermiedenJeAnlage = new List<VermiedenAnlageNachweis>();
        public string PvVerguetungsform = "";
        public string PvVerguetungQuelle = "";

        /// <summary>KWKG-Module je Anlage.</summary>
        public List<KwkgModulNachweis> KwkgModule = new List<KwkgModulNachweis>();
        /// <summary>Aufgeschlüsselte Betriebskosten.</summary>
        public List<KostenPositionNachweis> Betriebskosten = new List<KostenPositionNachweis>();

        public List<EnergieAnlageNachweis> EnergiekostenJeAnlage = new List<EnergieAnlageNachweis>();
        public List<KopplungKostenNachweis> KopplungJeAnlage = new List<KopplungKostenNachweis>();
        public List<EnergieTraegerNachweis> EnergiekostenJeTraeger = new List<EnergieTraegerNachweis>();
        /// <summary>PV-Strom je Erzeuger.</summary>
        internal List<ErzeugerPvStrom> StromPvJeErzeuger = new List<ErzeugerPvStrom>();
        public List<KohaerenzHinweis> KohaerenzHinweise = new List<KohaerenzHinweis>();
        public string LaufStaende = "";
    }

    /// <summary>Energiekosten je Energieerzeuger.</summary>
    public class EnergieAnlageNachweis
    {
        public string Anlage = "";
        public string Traeger = "";
        public double MengeMWh;
        public string Einheit = "";
        public double MengeAbrechnung;
        public double PreisJeEinheit;
        public double KostenEur;
    }

    /// <summary>Kopplungskosten-Kennzahl je Energieerzeuger.</summary>
    public class KopplungKostenNachweis
    {
        public string Anlage = "";
        public string Traeger = "";
        public double StromMWh;
        public double WaermeMWh;
        public double KaelteMWh;
        public double? PreisJeKwh;
        /// <summary>CO₂-Faktor des Stroms in g/kWh.</summary>
        public double Co2GJeKwh;
        public double PvMWh;

        public double? KostenEur()
        {
            // MWh times 1000 gives kWh, and kWh times €/kWh gives euros: 50 MWh at 0.25 €/kWh →
            // 50,000 kWh × 0.25 = 12,500 €. A missing price yields null, not zero.
            return PreisJeKwh == null ? null : (double?)(StromMWh * 1000.0 * PreisJeKwh.Value);
        }

        public double Co2t()
        {
            // MWh times g/kWh gives kilograms (1 MWh = 1000 kWh), so dividing by 1000 gives
            // tonnes: 50 MWh × 400 g/kWh = 20,000 kg = 20 t. This value is never null.
            return StromMWh * Co2GJeKwh / 1000.0;
        }

        /// <summary>Wirksamer PV-Strom.</summary>
        internal double PvWirksamMWh()
        {
            // Every PV-based figure in this class goes through this value, which
            // WaermegestehungPvStrom.Klemme computes from PvMWh and StromMWh.
            return WaermegestehungPvStrom.Klemme(PvMWh, StromMWh);
        }

        internal double PvWaermeMWh()
        {
            // The PV quantity is split by the same heat share as the costs, e.g. 10 MWh × 0.75 =
            // 7.5 MWh.
            return PvWirksamMWh() * AnteilWaerme();
        }

        internal double PvKaelteMWh()
        {
            return PvWirksamMWh() * AnteilKaelte();
        }

        /// <summary>Kosten mit PV-Strom - null ohne Preis.</summary>
        internal double? KostenMitPvEur(double einspeisepreisJeKwh)
        {
            if (PreisJeKwh == null)
                return null;
            double mengePv = PvWirksamMWh();
            // The grid part keeps the strand price and the PV part is priced at the feed-in rate.
            // With 50 MWh, 10 MWh PV, 0.25 and 0.08 €/kWh: 40,000 × 0.25 + 10,000 × 0.08 = 10,800
            // €. A zero, negative or NaN PV quantity falls back to KostenEur.
            return !(mengePv > 0.0) ? KostenEur() : (StromMWh - mengePv) * 1000.0 * PreisJeKwh.Value + (mengePv * 1000.0 * einspeisepreisJeKwh);
        }

        internal double Co2MitPvT()
        {
            double mengePv = PvWirksamMWh();
            // The PV share carries no CO₂. With the numbers above: 40 MWh × 400 g/kWh / 1000 = 16
            // t.
            return !(mengePv > 0.0) ? Co2t() : (StromMWh - mengePv) * Co2GJeKwh / 1000.0;
        }

        internal double? KostenMitPvJeMWhWaerme(double einspeisepreisJeKwh)
        {
            return Spezifisch(KostenMitPvEur(einspeisepreisJeKwh), AnteilWaerme(), WaermeMWh);
        }

        internal double? KostenMitPvJeMWhKaelte(double einspeisepreisJeKwh)
        {
            return Spezifisch(KostenMitPvEur(einspeisepreisJeKwh), AnteilKaelte(), KaelteMWh);
        }

        internal double? Co2MitPvKgJeMWhWaerme()
        {
            // Tonnes times 1000 give kilograms, so the result is in kg per MWh of heat.
            return Spezifisch(Co2MitPvT() * 1000.0, AnteilWaerme(), WaermeMWh);
        }

        internal double? Co2MitPvKgJeMWhKaelte()
        {
            return Spezifisch(Co2MitPvT() * 1000.0, AnteilKaelte(), KaelteMWh);
        }

        public double AnteilWaerme()
        {
            double gesamt = WaermeMWh + KaelteMWh;
            // Share of heat in heat plus cold: 30 and 10 MWh give 0.75, and AnteilKaelte then
            // gives 0.25. Both return 0 when the total is zero, negative or NaN.
            return !(gesamt > 0.0) ? 0.0 : WaermeMWh / gesamt;
        }

        public double AnteilKaelte()
        {
            double gesamt = WaermeMWh + KaelteMWh;
            return !(gesamt > 0.0) ? 0.0 : KaelteMWh / gesamt;
        }

        /// <summary>Kosten €/MWh Wärme; null wenn der Strang keine Wärme hat.</summary>
        public double? KostenJeMWhWaerme()
        {
            return Spezifisch(KostenEur(), AnteilWaerme(), WaermeMWh);
        }

        public double? KostenJeMWhKaelte()
        {
            return Spezifisch(KostenEur(), AnteilKaelte(), KaelteMWh);
        }

        public double? Co2KgJeMWhWaerme()
        {
            return Spezifisch((double?)(Co2t() * 1000.0), AnteilWaerme(), WaermeMWh);
        }

        public double? Co2KgJeMWhKaelte()
        {
            return Spezifisch((double?)(Co2t() * 1000.0), AnteilKaelte(), KaelteMWh);
        }

        internal static double? Spezifisch(double? betrag, double anteil, double mengeMWh)
        {
            // Allocates the amount by the share and divides by that side's quantity: 12,500 € ×
            // 0.75 / 30 MWh = 312.5 €/MWh. Returns null when the amount is null or the quantity is
            // not positive, which covers strands with no heat or no cold.
            return betrag == null || !(mengeMWh > 0.0) ? null : betrag.Value * anteil / mengeMWh;
        }

        /// <summary>Gesamtwert des Strangs, mengengewichtet über die Erzeuger - null
        /// wenn irgendein Erzeuger die Angabe nicht trägt.</summary>
        internal static double? Gesamt(IEnumerable<KopplungKostenNachweis> liste, bool waerme, bool kosten)
        {
            // Without a feed-in price the plain figures are used. The PV variants apply only
            // through the four-argument overload.
            return Gesamt(liste, waerme, kosten, null);
        }

        internal static double? Gesamt(IEnumerable<KopplungKostenNachweis> liste, bool waerme, bool kosten, double? einspeisepreisMitPv)
        {
            // A null list gives null rather than zero.
            if (liste == null)
                return null;
            double summe = 0.0;
            double mengeSumme = 0.0;
            bool unvollst = false;
            foreach (KopplungKostenNachweis k in liste)
            {
                // Null entries and strands with no quantity on the chosen side are skipped and do
                // not count toward the divisor.
                if (k == null)
                    continue;
                double mengeMWh = waerme ? k.WaermeMWh : k.KaelteMWh;
                if (!(mengeMWh > 0.0))
                    continue;
                // spez holds an absolute amount in euros or kilograms, not a per-MWh value. Only
                // the cost path can yield null, when the strand has no price.
                double? spez = einspeisepreisMitPv == null
                    ? (kosten ? k.KostenEur() : k.Co2t() * 1000.0)
                    : kosten ? k.KostenMitPvEur(einspeisepreisMitPv.Value) : k.Co2MitPvT() * 1000.0;
                if (spez == null)
                {
                    // A strand without a price makes the whole result null instead of being
                    // dropped, so a partial average is never returned.
                    unvollst = true;
                    continue;
                }
                // Sums allocated amounts and quantities, so the quotient is a quantity-weighted
                // mean. Strand A with 30 MWh and 9,375 € allocated and strand B with 20 MWh and
                // 4,000 € give 13,375 / 50 = 267.5 €/MWh.
                summe += spez.Value * (waerme ? k.AnteilWaerme() : k.AnteilKaelte());
                mengeSumme += mengeMWh;
            }
            // Also null for an empty or fully skipped list, because the quantity sum stays zero.
            return unvollst || !(mengeSumme > 0.0) ? null : summe / mengeSumme;
        }
    }
}
