using System.Collections.Generic;

namespace SpeicherEngine
{
    /// <summary>Betriebsführung der Speicherflotte.</summary>
    public enum FlottenBetriebsziel
    {
        /// <summary>Netzbezug über dem Peakziel durch Entladen kappen.</summary>
        Peakshaving,
        /// <summary>Laden bei niedrigem, Entladen bei hohem Strompreis.</summary>
        Arbitrage,
        /// <summary>Eigenverbrauch, mit einer Energiereserve für Spitzen über dem Peakziel.</summary>
        MultiUse,
        /// <summary>Überschuss sofort laden, Defizit sofort entladen.</summary>
        PvGreedy,
        /// <summary>Eigenverbrauch; das Laden wird über den Planungshorizont auf die Einspeisespitzen gelegt.</summary>
        PvPlanung,
        /// <summary>Dasselbe Ziel wie <see cref="MultiUse"/> (Eigenverbrauch mit Peakziel), unter seinem zweiten Namen.</summary>
        PvMaximierung = MultiUse,
        /// <summary>Eigenverbrauch; Netzladung ist erlaubt.</summary>
        Verbrauchsoptimiert = 6,
        /// <summary>Dasselbe Ziel wie <see cref="Peakshaving"/>, unter seinem zweiten Namen.</summary>
        Lastspitzenkappung = Peakshaving,
        /// <summary>Laden auf die Einspeisespitzen, Entladen auf die Bezugsspitzen des Planungshorizonts.</summary>
        NetzOptimal = 8,
        /// <summary>Arbitrage mit Schwellen aus den Preisen des Planungshorizonts.</summary>
        PreisgebundenVorausschauend,
        /// <summary>Wie <see cref="PvPlanung"/>, mit den Erzeugungsprognosen.</summary>
        WetterSolarVorausschauend,
        /// <summary>Die kleinste Bezugsspitze, die die im Horizont verfügbare Energie halten kann.</summary>
        PeakMinimalEnergiegleich
    }

    /// <summary>Aufteilung der Flottenleistung auf die Einheiten.</summary>
    public enum FlottenVerteilung
    {
        /// <summary>Im Verhältnis der Kapazitäten.</summary>
        Kapazitaet,
        /// <summary>Der Reihe nach, die erste Einheit zuerst.</summary>
        Kaskade,
        /// <summary>Die Einheit mit den niedrigsten Grenzkosten je entladener kWh zuerst.</summary>
        Grenzkosten
    }

    /// <summary>Welcher Erzeuger zuerst die Last deckt und lädt; der andere speist zuerst ein.</summary>
    public enum FlottenErzeugerPrioritaet
    {
        PvVorBhkw,
        BhkwVorPv
    }

    /// <summary>Bedingung für den Energieinhalt am Ende des Zeitraums.</summary>
    public enum FlottenEndbedingung
    {
        /// <summary>Keine Vorgabe.</summary>
        Frei,
        /// <summary>Je Einheit die Zielenergie aus <see cref="FlottenSimulationOptionen.EndenergieZielKWh"/>.</summary>
        ZielenergieJeSpeicher,
        /// <summary>Jede Einheit soll wieder ihren Startinhalt haben.</summary>
        BatterienZielwert
    }

    /// <summary>Woher die vorausschauende Betriebsführung ihre Werte kennt.</summary>
    public enum PrognoseArt
    {
        /// <summary>Die tatsächlichen Werte des Zeitraums.</summary>
        Idealwissen,
        /// <summary>Die eingelesenen Prognosestände.</summary>
        Projektdaten
    }

    /// <summary>Die ganze Flottenstudie: Einheiten, Betrieb, Tarif, Wirtschaftlichkeit und Auslegung.</summary>
    public class FlottenStudieKonfiguration
    {
        public List<FlottenEinheit> Einheiten { get; set; } = new List<FlottenEinheit>();
        public FlottenSimulationOptionen Optionen { get; set; } = new FlottenSimulationOptionen();
        public FlottenTarif Tarif { get; set; } = new FlottenTarif();
        public FlottenWirtschaftlichkeitEingang Wirtschaftlichkeit { get; set; } = new FlottenWirtschaftlichkeitEingang();
        public FlottenAuslegungEingang Auslegung { get; set; } = new FlottenAuslegungEingang();
    }

    /// <summary>Vorgaben der Betriebsführung.</summary>
    public class FlottenSimulationOptionen
    {
        public FlottenBetriebsziel Betriebsziel { get; set; } = FlottenBetriebsziel.PvGreedy;
        public FlottenVerteilung Verteilung { get; set; } = FlottenVerteilung.Kapazitaet;
        /// <summary>Höchster zulässiger Netzbezug; ohne Wert unbegrenzt.</summary>
        public double? NetzbezugGrenzeKw { get; set; }
        /// <summary>Höchste Einspeisung; darüber wird PV abgeregelt. Ohne Wert unbegrenzt.</summary>
        public double? NetzeinspeisungGrenzeKw { get; set; }
        public bool NetzladungErlaubt { get; set; }
        public bool BatterieexportErlaubt { get; set; }
        /// <summary>Peakziel der spitzenkappenden Betriebsziele.</summary>
        public double? WirtschaftlicherPeakZielwertKw { get; set; }
        /// <summary>Das Peakziel steigt auf jede Spitze, die die Flotte nicht halten konnte.</summary>
        public bool PeakZielAdaptiv { get; set; }
        /// <summary>Bis zu diesem Bezugspreis (€/kWh) lädt die Arbitrage.</summary>
        public double? ArbitrageLadepreisSchwelle { get; set; }
        /// <summary>Ab diesem Bezugspreis (€/kWh) entlädt die Arbitrage.</summary>
        public double? ArbitrageEntladepreisSchwelle { get; set; }
        public PrognoseArt PrognoseArt { get; set; } = PrognoseArt.Idealwissen;
        public FlottenErzeugerPrioritaet ErzeugerPrioritaet { get; set; } = FlottenErzeugerPrioritaet.PvVorBhkw;
        public int PlanungshorizontIntervalle { get; set; } = 96;
        public int NeuplanungAlleIntervalle { get; set; } = 1;
        public FlottenEndbedingung Endbedingung { get; set; } = FlottenEndbedingung.Frei;
        public List<double> EndenergieZielKWh { get; set; } = new List<double>();
        /// <summary>Wert einer kWh, die am Ende über (oder unter) der Zielenergie liegt.</summary>
        public double? EnergieAusgleichEuroProKWh { get; set; }
        /// <summary>Fehlt ein Prognosestand, gelten die tatsächlichen Werte.</summary>
        public bool PrognoseFallbackErlaubt { get; set; } = true;
    }

    /// <summary>Eine physische Speichereinheit mit Ladezustandsgrenzen, Wirkungsgraden und Kosten.</summary>
    public class FlottenEinheit
    {
        public string Id { get; set; } = "";
        public string Name { get; set; } = "";
        /// <summary>Die Projektanlage, aus der die Einheit stammt.</summary>
        public string AnlageId { get; set; }
        public double KapazitaetKWh { get; set; }
        public double LadeleistungKw { get; set; }
        public double EntladeleistungKw { get; set; }
        public double Ladewirkungsgrad { get; set; } = 0.95;
        public double Entladewirkungsgrad { get; set; } = 0.95;
        /// <summary>Ladezustände als Anteil der Kapazität.</summary>
        public double SocMin { get; set; } = 0.1;
        public double SocMax { get; set; } = 0.9;
        public double SocStart { get; set; } = 0.5;
        /// <summary>Energie, die nur für Spitzen über dem Peakziel entladen wird.</summary>
        public double PeakReserveKWh { get; set; }
        /// <summary>Dauernder Eigenverbrauch der Einheit aus dem Netz.</summary>
        public double HilfsverbrauchKw { get; set; }
        /// <summary>Selbstentladung als Anteil des Inhalts je Monat (8760/12 Stunden); sie zehrt den Inhalt über die Intervalle, auch unter SocMin.</summary>
        public double SelbstentladungJeMonat { get; set; }
        public double GrenzverschleissEuroProKWhEntladung { get; set; }
        public List<FlottenRainflowPunkt> RainflowKurve { get; set; } = new List<FlottenRainflowPunkt>();
        /// <summary>Nur mit eigenen Kosten zählen Investition, Betrieb, Ersatz und Restwert dieser Einheit.</summary>
        public bool EigeneKosten { get; set; }
        public double InvestitionEuro { get; set; }
        public double InvestitionEuroProKWh { get; set; }
        public double InvestitionEuroProKw { get; set; }
        public double JaehrlicheFixeOpexEuro { get; set; }
        public double JaehrlicheOpexEuroProKWhKapazitaet { get; set; }
        public double JaehrlicheOpexEuroProKw { get; set; }
        public double DurchsatzkostenEuroProKWhEntladung { get; set; }
        public double ErsatzkostenEuro { get; set; }
        /// <summary>0 = kein Ersatz im Betrachtungszeitraum.</summary>
        public int ErsatzintervallJahre { get; set; }
        public double RestwertEuro { get; set; }
    }

    /// <summary>Ein Punkt der Zyklenkennlinie: Entladetiefe (Anteil) und Zyklen bis zum Lebensende.</summary>
    public class FlottenRainflowPunkt
    {
        public double Entladetiefe { get; set; }
        public double ZyklenBisEol { get; set; }
    }

    /// <summary>Netzentgelte der Studie.</summary>
    public class FlottenTarif
    {
        /// <summary>Jährlicher Preis der höchsten Bezugsleistung.</summary>
        public double LeistungspreisEuroProKw { get; set; }
        public double FixkostenEuro { get; set; }
        /// <summary>Vergütung für Batterieeinspeisung, wenn keine Preisreihe vorliegt.</summary>
        public double BatterieVerkaufspreisEuroProKWh { get; set; }
    }

    /// <summary>Vorgaben der Wirtschaftlichkeitsrechnung und die errechneten Jahreskonten.</summary>
    public class FlottenWirtschaftlichkeitEingang
    {
        public List<FlottenEinheit> Einheiten { get; set; } = new List<FlottenEinheit>();
        public List<FlottenJahreskonto> Jahreskonten { get; set; } = new List<FlottenJahreskonto>();
        /// <summary>Zins als Anteil, z. B. 0,05.</summary>
        public double Kalkulationszins { get; set; } = 0.05;
        /// <summary>Restwert der Flotte am Ende des Zeitraums (zusätzlich zu den Einheiten).</summary>
        public double RestwertEuro { get; set; }
        /// <summary>Das erste Projektjahr wird wiederholt, auch wenn mehrere Jahre vorliegen.</summary>
        public bool ReferenzjahrExplizitWiederholen { get; set; }
        public int ProjektjahreBeiWiederholung { get; set; } = 15;
    }

    /// <summary>Ein Projektjahr der Wirtschaftlichkeitsrechnung.</summary>
    public class FlottenJahreskonto
    {
        public int Jahr { get; set; }
        public FlottenRechnung Referenzrechnung { get; set; } = new FlottenRechnung();
        public FlottenRechnung Variantenrechnung { get; set; } = new FlottenRechnung();
        public double OpexEuro { get; set; }
        public double DurchsatzkostenEuro { get; set; }
        public double ErsatzkostenEuro { get; set; }
        /// <summary>Wert der Abweichung von der Zielenergie am Ende (Überschuss positiv).</summary>
        public double EndenergieAusgleichEuro { get; set; }
        /// <summary>Ersparnis gegen die Referenz abzüglich Betrieb, Durchsatz und Ersatz.</summary>
        public double NettoCashflowEuro { get; set; }
        public bool IstVollstaendigesJahr { get; set; }
        /// <summary>Leer für ein gerechnetes Jahr, sonst die Herkunft des fortgeschriebenen Jahres.</summary>
        public string Projektionskennzeichnung { get; set; } = "";
    }

    /// <summary>Die Stromrechnung eines Jahres.</summary>
    public class FlottenRechnung
    {
        public double EnergiekostenEuro { get; set; }
        public double LeistungskostenEuro { get; set; }
        public double FixkostenEuro { get; set; }
        public double PeakKw { get; set; }
        public double GesamtEuro { get; set; }
    }
}
