using System;
using System.Collections.Generic;

namespace SpeicherEngine
{
    /// <summary>Suchverfahren der Größenauslegung.</summary>
    public enum FlottenSuchmethode
    {
        /// <summary>Keine Auslegung; die Flotte wird gerechnet, wie sie ist.</summary>
        Keine,
        /// <summary>Das volle Raster aller Achsen.</summary>
        Raster,
        /// <summary>Das Raster der Größen (Kapazität, Leistung, C-Rate); Stückzahl fest.</summary>
        Groesse,
        /// <summary>Das Raster der Stückzahlen; Größen aus der Vorlage.</summary>
        Stueckzahl,
        /// <summary>Wie <see cref="Stueckzahl"/>.</summary>
        Stueckzahlen,
        /// <summary>Nur die eingestellte Flotte bewerten.</summary>
        Bewerten,
        /// <summary>Mustersuche nach Hooke und Jeeves in den Bereichen der Achsen.</summary>
        HookeJeeves,
        /// <summary>Grobes Raster mit doppelter Schrittweite, dann feines Raster um den Besten.</summary>
        ZweiphasigGrobFein,
        /// <summary>Stückzahlen mit wachsender Schrittweite, danach werden die Lücken um den Besten geprüft.</summary>
        GanzzahligMitLueckenprobe
    }

    /// <summary>Was eine Auslegungsachse verändert; auch die Größe einer Rasterrichtung.</summary>
    public enum FlottenAuslegungsmodus
    {
        Stueckzahl,
        Kapazitaet,
        Leistung,
        CRate,
        KapazitaetUndLeistung,
        KapazitaetUndCRate
    }

    /// <summary>Woher die Gerätekandidaten einer Achse kommen.</summary>
    public enum FlottenKandidatenquelle
    {
        Projekt,
        Stamm
    }

    /// <summary>Befund über den Suchraum.</summary>
    public enum FlottenSuchbefund
    {
        Ok,
        /// <summary>Keine aktive Achse.</summary>
        KeineEinheit,
        /// <summary>Eine aktive Achse hat keine Vorlage.</summary>
        KeineGeraete,
        /// <summary>Die Gerätequelle der Achsen liefert kein Gerät.</summary>
        KeineGeraeteVorhanden,
        /// <summary>Eine Zahl der Achsen ist nicht endlich (z. B. aus einer falsch gelesenen Hilfsdatei).</summary>
        HilfsdateiKulturfehler
    }

    /// <summary>Runde, in der ein Kandidat entstand.</summary>
    public enum FlottenKandidatPhase
    {
        Grob,
        FeineRunde
    }

    /// <summary>Was die Größenauslegung untersucht.</summary>
    public class FlottenAuslegungEingang
    {
        public List<FlottenAuslegungsAchse> Achsen { get; set; } = new List<FlottenAuslegungsAchse>();
        /// <summary>Weitere Betriebsziele, unter denen jeder Kandidat gerechnet wird; der beste zählt.</summary>
        public List<FlottenBetriebsziel> Betriebsziele { get; set; } = new List<FlottenBetriebsziel>();
        public int MaximaleKandidaten { get; set; } = 500;
        /// <summary>Nach dem Raster eine feine Runde mit halber Schrittweite um den Besten.</summary>
        public bool Feinraster { get; set; }
        public FlottenSuchmethode Suchmethode { get; set; } = FlottenSuchmethode.Keine;
    }

    /// <summary>
    /// Eine Auslegungsachse: eine Einheit nach der Vorlage, deren Stückzahl und Größen im
    /// Bereich variiert werden. Ersetzt sie eine Einheit der Flotte, nennt ErsetztEinheitId diese.
    /// </summary>
    public class FlottenAuslegungsAchse
    {
        public bool Aktiv { get; set; }
        public string ErsetztEinheitId { get; set; }
        public FlottenAuslegungsmodus Modus { get; set; }
        public int AnzahlVon { get; set; } = 1;
        public int AnzahlBis { get; set; } = 1;
        public double KapazitaetVonKWh { get; set; }
        public double KapazitaetBisKWh { get; set; }
        public double KapazitaetSchrittKWh { get; set; }
        public double LeistungVonKw { get; set; }
        public double LeistungBisKw { get; set; }
        public double LeistungSchrittKw { get; set; }
        public double CRateVon { get; set; }
        public double CRateBis { get; set; }
        public double CRateSchritt { get; set; }
        public FlottenEinheit Vorlage { get; set; } = new FlottenEinheit();
        public FlottenKandidatenquelle Quelle { get; set; } = FlottenKandidatenquelle.Projekt;
    }

    /// <summary>Größe des Suchraums und ob er gerechnet werden kann.</summary>
    public sealed class FlottenKandidatenzahl
    {
        /// <summary>Die Bereiche der aktiven Achsen sind gültig.</summary>
        public bool Gueltig { get; init; }
        /// <summary>Gültig und nicht mehr Kandidaten als die Grenze.</summary>
        public bool Zulaessig { get; init; }
        /// <summary>Kandidaten der ersten (groben) Runde.</summary>
        public long Grob { get; init; }
        public int Grenze { get; init; }
        public FlottenSuchbefund Befund { get; init; }
    }

    /// <summary>Ein gerechneter Kandidat der Auslegung.</summary>
    public sealed class FlottenKandidatZusammenfassung
    {
        public string KandidatId { get; init; } = "";
        public FlottenKandidatPhase Phase { get; init; }
        public List<FlottenEinheit> Einheiten { get; init; } = new List<FlottenEinheit>();
        /// <summary>Stückzahl je aktiver Achse.</summary>
        public List<int> Stueckzahlen { get; init; } = new List<int>();
        public double KapazitaetKWh { get; init; }
        public double EntladeleistungKw { get; init; }
        public double CRate => KapazitaetKWh > 0 ? EntladeleistungKw / KapazitaetKWh : 0;
        public double ErsparnisEuroJahr { get; init; }
        public double KapitalwertEuro { get; init; }
        public bool Zulaessig { get; init; }
        /// <summary>Die Flotte hat weder geladen noch entladen.</summary>
        public bool Arbeitslos { get; init; }
        /// <summary>Das Betriebsziel, unter dem der Kandidat am besten war.</summary>
        public FlottenBetriebsziel Betriebsziel { get; init; }
        internal FlottenStudieKonfiguration Konfiguration { get; init; }
    }

    /// <summary>Ergebnis der Größenauslegung.</summary>
    public sealed class FlottenAuslegungErgebnis
    {
        public List<FlottenKandidatZusammenfassung> Kandidaten { get; init; } = new List<FlottenKandidatZusammenfassung>();
        /// <summary>Der zulässige Kandidat mit dem höchsten Kapitalwert, sonst null.</summary>
        public FlottenKandidatZusammenfassung BesterKandidat { get; init; }
        public FlottenStudieKonfiguration BesteKonfiguration { get; init; }
        /// <summary>Kein Kandidat ist besser als die Flotte ohne Speicher (Kapitalwert 0).</summary>
        public bool NullvarianteGewonnen { get; init; }
        public string Aussage { get; init; } = "";
        public TimeSpan Rechendauer { get; init; }
    }

    /// <summary>Das Auslegungsraster einer Einheit für die Anzeige: Zeilen- und Spaltenwerte und die beste Zelle.</summary>
    public sealed class FlottenRasterdaten
    {
        public static FlottenRasterdaten Leer => new FlottenRasterdaten();

        public FlottenAuslegungsmodus Modus { get; init; }
        public FlottenAuslegungsmodus Zeilengroesse { get; init; }
        public FlottenAuslegungsmodus Spaltengroesse { get; init; }
        public IReadOnlyList<double> Zeilenwerte { get; init; } = Array.Empty<double>();
        public IReadOnlyList<double> Spaltenwerte { get; init; } = Array.Empty<double>();
        public int BesteZeile { get; init; } = -1;
        public int BesteSpalte { get; init; } = -1;
        public bool IstLeer => Zeilenwerte.Count == 0 || Spaltenwerte.Count == 0;
    }

    /// <summary>Ein Gerät, das zu einer Auslegungsachse passt.</summary>
    public sealed class FlottenGeraetekandidat
    {
        public FlottenEinheit Geraet { get; init; }
        public double KapazitaetKWh => Geraet?.KapazitaetKWh ?? 0;
        public double LeistungKw => Geraet?.EntladeleistungKw ?? 0;
        /// <summary>Abweichung der Kapazität vom Achsenbereich in Prozent (0 = im Bereich).</summary>
        public double Abweichung { get; init; }
        /// <summary>Die Kapazität liegt im Bereich der Achse.</summary>
        public bool Treffer => Abweichung == 0;
        /// <summary>Das Gerät hat keine Wirkungsgrade; es wird mit neutralen Kennwerten gerechnet.</summary>
        public bool NeutraleKennwerte { get; init; }
    }

    /// <summary>Ergebnis der Übernahme von Einheiten als Projektanlagen.</summary>
    public sealed class FlottenUebernahmeErgebnis
    {
        public bool Erfolg { get; init; }
        public string Meldung { get; init; } = "";
        public int Angelegt { get; init; }
        public int Geaendert { get; init; }
        public List<string> Hinweise { get; init; } = new List<string>();
        public List<FlottenUebernommeneAnlage> Anlagen { get; init; } = new List<FlottenUebernommeneAnlage>();
    }

    /// <summary>Eine übernommene Einheit und die Anlage, die zu ihr angelegt wurde.</summary>
    public sealed record FlottenUebernommeneAnlage(string EinheitId, int AnlageId, int Stueck);
}
