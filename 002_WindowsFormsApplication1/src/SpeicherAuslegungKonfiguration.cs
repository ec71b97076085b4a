using System;
using System.Collections.Generic;
using SpeicherEngine;

namespace WindowsFormsApplication1
{
    /// <summary>Woher eine Zeitreihe der Stromspeicherauslegung stammt.</summary>
    public enum SpeicherAuslegungQuelle
    {
        /// <summary>Aus dem Projekt (Strombedarf, PV-Simulation bzw. Stromtarif).</summary>
        Epos,
        /// <summary>Aus einer eigenen CSV-Datei.</summary>
        Datei,
        /// <summary>Keine Reihe (nur für PV).</summary>
        Keine,
        /// <summary>Aus dem editierbaren Strompreisprofil (nur für den Preis).</summary>
        Profil,
    }

    /// <summary>Woher die Kostensätze der Speicherauslegung stammen.</summary>
    public enum SpeicherKostenQuelle
    {
        /// <summary>Im Dialog eingetragen.</summary>
        Direkt,
        /// <summary>Aus dem Kostenmodul des Projekts.</summary>
        Kostenmodul,
    }

    /// <summary>Investitions- und Betriebskostensätze eines Speichers.</summary>
    public sealed class SpeicherKostensaetze
    {
        public double InvestEurProKw { get; set; }
        public double InvestEurProKwh { get; set; }
        public double BetriebEurProKwJahr { get; set; }
        public double BetriebEurProKwhJahr { get; set; }
        public double BetriebEurProKwhEntladen { get; set; }
        /// <summary>Investitions- bzw. Betriebskosten sind eingetragen (auch 0 zählt).</summary>
        public bool InvestVorhanden { get; set; }
        public bool BetriebVorhanden { get; set; }
        /// <summary>Woher die Sätze stammen (beim Kostenmodul dessen Bezeichnung).</summary>
        public string Herkunft { get; set; } = "";
        /// <summary>Positionen des Kostenmoduls, die sich keinem Satz zuordnen ließen.</summary>
        public List<string> AusgelassenePositionen { get; set; } = new List<string>();

        public SpeicherKostensaetze Kopie()
        {
            var kopie = (SpeicherKostensaetze)MemberwiseClone();
            kopie.AusgelassenePositionen = new List<string>(AusgelassenePositionen ?? new List<string>());
            return kopie;
        }
    }

    /// <summary>
    /// Die Quellen der Zeitreihen und Kosten einer Stromspeicherauslegung: je Reihe Projekt, Datei
    /// oder Profil, die eingelesenen Dateien, das Strompreisprofil und die Kostensätze.
    /// </summary>
    public sealed class SpeicherAuslegungKonfiguration
    {
        public SpeicherAuslegungQuelle Lastquelle { get; set; } = SpeicherAuslegungQuelle.Epos;
        public SpeicherAuslegungQuelle PvQuelle { get; set; } = SpeicherAuslegungQuelle.Epos;
        public SpeicherAuslegungQuelle Preisquelle { get; set; } = SpeicherAuslegungQuelle.Epos;

        /// <summary>Die eingelesenen Reihen der Quelle <see cref="SpeicherAuslegungQuelle.Datei"/>.</summary>
        public SpeicherZeitreihe? LastDatei { get; set; }
        public SpeicherZeitreihe? PvDatei { get; set; }
        public SpeicherZeitreihe? PreisDatei { get; set; }

        /// <summary>Das Strompreisprofil der Quelle <see cref="SpeicherAuslegungQuelle.Profil"/>.</summary>
        public KostenprofilModel? Strompreisprofil { get; set; }

        /// <summary>Reihen aus dem Projekt werden dem Modelljahr der Datei-Reihen zugeordnet.</summary>
        public bool EposModelljahrZuordnen { get; set; }

        public SpeicherKostenQuelle Investitionsquelle { get; set; } = SpeicherKostenQuelle.Direkt;
        public SpeicherKostenQuelle Betriebsquelle { get; set; } = SpeicherKostenQuelle.Direkt;

        /// <summary>Die im Dialog eingetragenen Sätze; sie bleiben, auch solange das Kostenmodul gilt.</summary>
        public SpeicherKostensaetze DirekteKosten { get; set; } = new SpeicherKostensaetze();

        /// <summary>Die Speicherflotte der Auslegung (Einheiten, Betrieb, Wirtschaftlichkeit, Suchachsen); null, solange keine angelegt ist.</summary>
        public FlottenStudieKonfiguration? Flotte { get; set; }

        /// <summary>Die Größen der Flotte werden gesucht statt nur die eingetragene Flotte gerechnet.</summary>
        public bool FlottenGroessenOptimieren { get; set; }

        /// <summary>Die eingelesenen Prognosestände der Flotte, mit Dateiname und CSV-Zuordnung.</summary>
        public List<FlottenPrognoseSnapshot>? FlottenPrognosen { get; set; }
        public string FlottenPrognoseDatei { get; set; } = "";
        public SpeicherFlottenCsvOptionen? FlottenPrognoseCsvOptionen { get; set; }

        /// <summary>Die eingelesenen Projektjahre der Flotte, mit Dateiname und CSV-Zuordnung.</summary>
        public List<FlottenProjektjahr>? FlottenProjektjahre { get; set; }
        public string FlottenJahresdatenDatei { get; set; } = "";
        public SpeicherFlottenCsvOptionen? FlottenJahresCsvOptionen { get; set; }

        /// <summary>
        /// Eine Kopie, die Kostensätze und Strompreisprofil nicht mit dem Original teilt; die
        /// eingelesenen Reihen werden nur als Ganzes ersetzt und bleiben geteilt.
        /// </summary>
        public SpeicherAuslegungKonfiguration Kopie()
        {
            var kopie = (SpeicherAuslegungKonfiguration)MemberwiseClone();
            kopie.DirekteKosten = DirekteKosten?.Kopie() ?? new SpeicherKostensaetze();
            kopie.Strompreisprofil = Strompreisprofil == null ? null : SpeicherAuslegungKopie.Von(Strompreisprofil);
            kopie.Flotte = Flotte == null ? null : SpeicherAuslegungKopie.Von(Flotte);
            return kopie;
        }
    }

    /// <summary>Ein benanntes Profil der Stromspeicherauslegung: gespeicherte Eingaben unter einem Namen.</summary>
    public sealed class SpeicherAuslegungProfil
    {
        public string Name { get; set; } = "";
        public SpeicherOptimierungEingaben Eingaben { get; set; } = new SpeicherOptimierungEingaben();
    }
}
