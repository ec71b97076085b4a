using System;
using System.Collections.Generic;

namespace SpeicherEngine
{
    /// <summary>
    /// Die Zeitreihen eines Projektjahres: Last und Erzeugung in kW sowie Preise in €/kWh je
    /// Intervall. Fehlende oder kürzere Reihen zählen als 0.
    /// </summary>
    public sealed class FlottenProjektjahr
    {
        public int Jahr { get; set; }
        /// <summary>Intervallanfänge in UTC; darf leer sein.</summary>
        public DateTimeOffset[] ZeitstempelUtc { get; set; } = Array.Empty<DateTimeOffset>();
        public double IntervallStunden { get; set; } = 0.25;
        public double[] LastKw { get; set; } = Array.Empty<double>();
        public double[] PvKw { get; set; } = Array.Empty<double>();
        public double[] BhkwKw { get; set; } = Array.Empty<double>();
        public double[] BezugspreisEuroProKWh { get; set; } = Array.Empty<double>();
        public double[] PvPreisEuroProKWh { get; set; } = Array.Empty<double>();
        public double[] BhkwPreisEuroProKWh { get; set; } = Array.Empty<double>();
        public double[] BatteriePreisEuroProKWh { get; set; } = Array.Empty<double>();

        /// <summary>Zahl der Intervalle: die Länge der Lastreihe.</summary>
        public int Intervalle => LastKw.Length;

        internal static double Wert(double[] reihe, int i) => reihe != null && i < reihe.Length ? reihe[i] : 0d;
    }

    /// <summary>Ein Prognosestand: ab wann er bekannt ist, für welche Entscheidung, und seine Werte.</summary>
    public sealed class FlottenPrognoseSnapshot
    {
        public string Id { get; set; } = "";
        public DateTimeOffset BekanntSeit { get; set; }
        public DateTimeOffset Entscheidungszeitpunkt { get; set; }
        public List<FlottenPrognosewert> Intervalle { get; set; } = new List<FlottenPrognosewert>();
    }

    /// <summary>Ein prognostiziertes Intervall.</summary>
    public sealed class FlottenPrognosewert
    {
        public DateTimeOffset ZeitpunktUtc { get; set; }
        public double LastKw { get; set; }
        public double PvKw { get; set; }
        public double BhkwKw { get; set; }
        public double BezugspreisEuroProKWh { get; set; }
    }

    /// <summary>Befund über einen Flottenlauf.</summary>
    public sealed class FlottenDiagnose
    {
        /// <summary>Die Flotte hat im ganzen Zeitraum weder geladen noch entladen.</summary>
        public bool Arbeitslos { get; init; }
        /// <summary>Intervalle, in denen der Netzbezug über der Grenze lag.</summary>
        public int BezugsgrenzeVerletzt { get; init; }
        /// <summary>Intervalle, für die kein Prognosestand vorlag.</summary>
        public int FehlendePrognosen { get; init; }
    }

    /// <summary>Ein Flottenlauf über ein Projektjahr: Netzbilanz, Einheiten, Rechnung.</summary>
    public sealed class FlottenLaufergebnis
    {
        public double IntervallStunden { get; init; }
        public double[] NetzbezugKw { get; init; } = Array.Empty<double>();
        public double[] NetzeinspeisungKw { get; init; } = Array.Empty<double>();
        public double[] PvNetzeinspeisungKw { get; init; } = Array.Empty<double>();
        public double[] BhkwNetzeinspeisungKw { get; init; } = Array.Empty<double>();
        public double[] BatterieNetzeinspeisungKw { get; init; } = Array.Empty<double>();
        public double[] PvAbregelungKw { get; init; } = Array.Empty<double>();
        /// <summary>Ladeleistung (AC) je Einheit und Intervall.</summary>
        public double[][] LadungKw { get; init; } = Array.Empty<double[]>();
        /// <summary>Entladeleistung (AC) je Einheit und Intervall.</summary>
        public double[][] EntladungKw { get; init; } = Array.Empty<double[]>();
        /// <summary>Energieinhalt je Einheit am Beginn jedes Intervalls und am Ende (Länge n + 1).</summary>
        public double[][] EnergieKWh { get; init; } = Array.Empty<double[]>();
        public double EntladenKWh { get; init; }
        public double GeladenKWh { get; init; }
        /// <summary>Das Peakziel am Ende des Laufs (bei adaptivem Ziel gestiegen).</summary>
        public double? PeakZielKw { get; init; }
        public FlottenRechnung Rechnung { get; init; } = new FlottenRechnung();
        /// <summary>Wert der Abweichung von der Zielenergie am Ende, Überschuss positiv.</summary>
        public double EndenergieAusgleichEuro { get; init; }
        /// <summary>Die Bezugsgrenze wurde in keinem Intervall überschritten.</summary>
        public bool Zulaessig { get; init; }
        public FlottenDiagnose Diagnose { get; init; } = new FlottenDiagnose();
    }

    /// <summary>Referenz ohne Speicher, Variante mit Flotte und die Wirtschaftlichkeit über die Projektjahre.</summary>
    public sealed class FlottenStudienErgebnis
    {
        public FlottenLaufergebnis Referenz { get; init; }
        public FlottenLaufergebnis Variante { get; init; }
        public List<FlottenJahreskonto> Jahreskonten { get; init; } = new List<FlottenJahreskonto>();
        public double InvestitionEuro { get; init; }
        public double KapitalwertEuro { get; init; }
        /// <summary>Mittlerer Netto-Cashflow je Jahr.</summary>
        public double ErsparnisEuroJahr { get; init; }
    }

    /// <summary>Was ein Flottenlauf der Oberfläche zurückgibt.</summary>
    public sealed class SpeicherFlottenErgebnis
    {
        public bool Erfolg { get; init; }
        public bool Abgebrochen { get; init; }
        public string Meldung { get; init; } = "";
        public FlottenStudieKonfiguration Konfiguration { get; init; } = new FlottenStudieKonfiguration();
        public FlottenStudienErgebnis Studie { get; init; }
        public FlottenAuslegungErgebnis Auslegung { get; init; }
        /// <summary>Die Hinweise der Prüfung zu diesem Lauf.</summary>
        public IReadOnlyList<WindowsFormsApplication1.FlottenHinweis> Pruefhinweise { get; init; } = Array.Empty<WindowsFormsApplication1.FlottenHinweis>();
    }

    /// <summary>Parameter eines Einzelspeicherlaufs.</summary>
    public sealed class SpeicherParameter { }

    /// <summary>Eingang eines Einzelspeicherlaufs.</summary>
    public sealed class SpeicherEingang { }

    /// <summary>Energien eines Einzelspeicherlaufs je Intervall (kWh, wechselstromseitig).</summary>
    public sealed class SpeicherErgebnis
    {
        public double[] LadungAcKwh { get; set; } = Array.Empty<double>();
        public double[] EntladungAcKwh { get; set; } = Array.Empty<double>();
    }

    /// <summary>Jahreswirkung des Bereitschaftsverbrauchs.</summary>
    public sealed class StandbyBilanz { }

    /// <summary>Ergebnis der Arbitrage eines Einzelspeicherlaufs.</summary>
    public sealed class ArbitrageErgebnis { }

    /// <summary>Ergebnis der Spitzenkappung eines Einzelspeicherlaufs.</summary>
    public sealed class PeakShavingErgebnis { }
}
