using System.Globalization;
using EPOS.UI.Seiten.Simulation;
using SpeicherEngine;
using WindowsFormsApplication1;
using static WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Seiten.Strom;

/// <summary>
/// Die Sicht des KI-Assistenten auf den Speicherflotten-Assistenten (Maske „StromspeicherAuslegung“):
/// Flotte, Datenquellen, Kosten, Betriebsführung und Suche lesen und schreiben die Eingaben der
/// Seite; jede Änderung meldet die Sicht über <see cref="Gemeldet"/>, eine Änderung von
/// Betriebsziel oder adaptivem Peakziel über <see cref="BetriebGemeldet"/> mit den Werten davor.
/// Schritt, Summen, Prüfhinweise und Ergebnis sind nur lesbar. Auswahlfelder stehen als Name
/// ihres Werts; ein unbekannter Name wird übergangen.
/// </summary>
public sealed class StromspeicherKiSicht
{
    private readonly Func<SpeicherOptimierungEingaben> _eingaben;
    private readonly Func<SpeicherFlottenErgebnis?> _ergebnis;
    private readonly Func<IReadOnlyList<FlottenHinweis>> _vorpruefung;
    private readonly Func<string> _schritt;

    public StromspeicherKiSicht(
        Func<SpeicherOptimierungEingaben> eingaben,
        Func<SpeicherFlottenErgebnis?> ergebnis,
        Func<IReadOnlyList<FlottenHinweis>> vorpruefung,
        Func<string> schritt)
    {
        _eingaben = eingaben;
        _ergebnis = ergebnis;
        _vorpruefung = vorpruefung;
        _schritt = schritt;
    }

    /// <summary>Nach jeder Änderung durch die Sicht.</summary>
    public Func<Task>? Gemeldet { get; set; }

    /// <summary>Nach einer Änderung von Betriebsziel oder adaptivem Peakziel, mit beiden Werten davor.</summary>
    public Func<FlottenBetriebsziel, bool, Task>? BetriebGemeldet { get; set; }

    /// <summary>Liest die Anzeige-Schalter der gerade gezeigten Ergebnisansicht.</summary>
    public Func<IReadOnlyList<Anzeigeschalter>>? ErgebnisschalterLesen { get; set; }

    private SpeicherOptimierungEingaben E => _eingaben();
    private SpeicherAuslegungKonfiguration Auslegung => E.Auslegung ??= new SpeicherAuslegungKonfiguration();
    private FlottenStudieKonfiguration Flotte => Auslegung.Flotte ??= new FlottenStudieKonfiguration();
    private FlottenSimulationOptionen Optionen => Flotte.Optionen;
    private FlottenLaufergebnis? Variante => _ergebnis()?.Studie?.Variante;
    private FlottenKandidatZusammenfassung? Bester => _ergebnis()?.Auslegung?.BesterKandidat;

    private void Setzen(Action setzen)
    {
        setzen();
        Gemeldet?.Invoke();
    }

    /// <summary>Setzt Betriebsziel oder adaptives Peakziel und meldet die Werte davor, damit die Seite die Folgen zieht.</summary>
    private void BetriebSetzen(Action setzen)
    {
        var ziel = Optionen.Betriebsziel;
        var ratsche = Optionen.PeakZielAdaptiv;
        setzen();
        if (BetriebGemeldet != null) BetriebGemeldet(ziel, ratsche);
        else Gemeldet?.Invoke();
    }

    /// <summary>Setzt einen Auswahlwert aus seinem Namen (ohne Rücksicht auf Groß- und Kleinschreibung); ein unbekannter Name ändert nichts.</summary>
    private void Waehlen<T>(string? wert, Action<T> setzen) where T : struct, Enum
    {
        if (Enum.TryParse<T>((wert ?? "").Trim(), true, out var w) && Enum.IsDefined(w)) Setzen(() => setzen(w));
    }

    /// <summary>
    /// Warum ein Feld gerade nicht gesetzt werden kann; leer, wenn es offen ist. Peakziel und
    /// adaptives Peakziel gelten nur bei den reaktiven Betriebszielen, nicht bei den planenden.
    /// </summary>
    public string Sperrgrund(string feld) => feld switch
    {
        nameof(PeakZielKw) or nameof(PeakZielAdaptiv) when FlottenPlanerLage.IstPlanend(Optionen.Betriebsziel) => FLOTTE_PEAK_GESPERRT,
        _ => ""
    };

    // ---- Flotte -----------------------------------------------------------------------------

    /// <summary>Der gezeigte Schritt des Assistenten.</summary>
    public string Schritt => _schritt();

    public int Einheitenzahl => Flotte.Einheiten.Count;

    /// <summary>Die Namen der Einheiten, durch Komma getrennt; ohne Namen ihre Platznummer.</summary>
    public string EinheitenListe => string.Join(", ", Einheitenzeilen.Select(z => z.Name));

    public double KapazitaetGesamtKWh => Flotte.Einheiten.Sum(e => e.KapazitaetKWh);
    public double LadeleistungGesamtKw => Flotte.Einheiten.Sum(e => e.LadeleistungKw);
    public double EntladeleistungGesamtKw => Flotte.Einheiten.Sum(e => e.EntladeleistungKw);

    /// <summary>Die Einheiten zeilenweise; jede Zeile schreibt direkt in ihre Einheit.</summary>
    public IReadOnlyList<FlottenEinheitKiZeile> Einheitenzeilen =>
        Flotte.Einheiten.Select((e, i) => new FlottenEinheitKiZeile(e, i, () => Gemeldet?.Invoke())).ToList();

    /// <summary>Der Start-Ladezustand in Prozent: gelesen das Mittel der Einheiten, geschrieben in alle Einheiten.</summary>
    public double StartSocProzent
    {
        get => Flotte.Einheiten.Count == 0 ? 0 : Flotte.Einheiten.Average(e => e.SocStart) * 100.0;
        set => Setzen(() => { foreach (var e in Flotte.Einheiten) e.SocStart = value / 100.0; });
    }

    /// <summary>
    /// Die Peak-Reserve der Flotte: gelesen die Summe der Einheiten, geschrieben im Verhältnis der
    /// Kapazitäten aufgeteilt (ohne Kapazität zu gleichen Teilen).
    /// </summary>
    public double PeakReserveKWh
    {
        get => Flotte.Einheiten.Sum(e => e.PeakReserveKWh);
        set => Setzen(() =>
        {
            var einheiten = Flotte.Einheiten;
            if (einheiten.Count == 0) return;
            var kapazitaet = einheiten.Sum(e => e.KapazitaetKWh);
            foreach (var e in einheiten)
                e.PeakReserveKWh = kapazitaet > 0 ? value * e.KapazitaetKWh / kapazitaet : value / einheiten.Count;
        });
    }

    // ---- Betriebsführung --------------------------------------------------------------------

    public string Betriebsziel
    {
        get => Optionen.Betriebsziel.ToString();
        set
        {
            if (Enum.TryParse<FlottenBetriebsziel>((value ?? "").Trim(), true, out var ziel) && Enum.IsDefined(ziel))
                BetriebSetzen(() => Optionen.Betriebsziel = ziel);
        }
    }

    public double? PeakZielKw { get => Optionen.WirtschaftlicherPeakZielwertKw; set => Setzen(() => Optionen.WirtschaftlicherPeakZielwertKw = value); }
    public bool PeakZielAdaptiv { get => Optionen.PeakZielAdaptiv; set => BetriebSetzen(() => Optionen.PeakZielAdaptiv = value); }
    public bool NetzladungErlaubt { get => Optionen.NetzladungErlaubt; set => Setzen(() => Optionen.NetzladungErlaubt = value); }
    public bool BatterieexportErlaubt { get => Optionen.BatterieexportErlaubt; set => Setzen(() => Optionen.BatterieexportErlaubt = value); }
    public double? NetzbezugGrenzeKw { get => Optionen.NetzbezugGrenzeKw; set => Setzen(() => Optionen.NetzbezugGrenzeKw = value); }
    public double? NetzeinspeisungGrenzeKw { get => Optionen.NetzeinspeisungGrenzeKw; set => Setzen(() => Optionen.NetzeinspeisungGrenzeKw = value); }
    public double? EnergieAusgleich { get => Optionen.EnergieAusgleichEuroProKWh; set => Setzen(() => Optionen.EnergieAusgleichEuroProKWh = value); }
    public int PlanungshorizontIntervalle { get => Optionen.PlanungshorizontIntervalle; set => Setzen(() => Optionen.PlanungshorizontIntervalle = value); }
    public int NeuplanungAlleIntervalle { get => Optionen.NeuplanungAlleIntervalle; set => Setzen(() => Optionen.NeuplanungAlleIntervalle = value); }
    public bool PrognoseFallbackErlaubt { get => Optionen.PrognoseFallbackErlaubt; set => Setzen(() => Optionen.PrognoseFallbackErlaubt = value); }

    public string Verteilung { get => Optionen.Verteilung.ToString(); set => Waehlen<FlottenVerteilung>(value, w => Optionen.Verteilung = w); }
    public string ErzeugerPrioritaet { get => Optionen.ErzeugerPrioritaet.ToString(); set => Waehlen<FlottenErzeugerPrioritaet>(value, w => Optionen.ErzeugerPrioritaet = w); }
    public string Informationsstand { get => Optionen.PrognoseArt.ToString(); set => Waehlen<PrognoseArt>(value, w => Optionen.PrognoseArt = w); }
    public string Endbedingung { get => Optionen.Endbedingung.ToString(); set => Waehlen<FlottenEndbedingung>(value, w => Optionen.Endbedingung = w); }

    // ---- Datenquellen und Kosten ------------------------------------------------------------

    public string Lastquelle { get => Auslegung.Lastquelle.ToString(); set => Waehlen<SpeicherAuslegungQuelle>(value, w => Auslegung.Lastquelle = w); }
    public string PvQuelle { get => Auslegung.PvQuelle.ToString(); set => Waehlen<SpeicherAuslegungQuelle>(value, w => Auslegung.PvQuelle = w); }
    public string Preisquelle { get => Auslegung.Preisquelle.ToString(); set => Waehlen<SpeicherAuslegungQuelle>(value, w => Auslegung.Preisquelle = w); }
    public bool EposModelljahrZuordnen { get => Auslegung.EposModelljahrZuordnen; set => Setzen(() => Auslegung.EposModelljahrZuordnen = value); }
    public string Investitionsquelle { get => Auslegung.Investitionsquelle.ToString(); set => Waehlen<SpeicherKostenQuelle>(value, w => Auslegung.Investitionsquelle = w); }
    public string Betriebsquelle { get => Auslegung.Betriebsquelle.ToString(); set => Waehlen<SpeicherKostenQuelle>(value, w => Auslegung.Betriebsquelle = w); }

    private SpeicherKostensaetze Kosten => Auslegung.DirekteKosten ??= new SpeicherKostensaetze();

    // Ein eingetragener Satz zählt als vorhanden, auch 0.
    public double InvestitionProKw { get => Kosten.InvestEurProKw; set => Setzen(() => { Kosten.InvestEurProKw = value; Kosten.InvestVorhanden = true; }); }
    public double InvestitionProKWh { get => Kosten.InvestEurProKwh; set => Setzen(() => { Kosten.InvestEurProKwh = value; Kosten.InvestVorhanden = true; }); }
    public double BetriebProKw { get => Kosten.BetriebEurProKwJahr; set => Setzen(() => { Kosten.BetriebEurProKwJahr = value; Kosten.BetriebVorhanden = true; }); }
    public double BetriebProKWh { get => Kosten.BetriebEurProKwhJahr; set => Setzen(() => { Kosten.BetriebEurProKwhJahr = value; Kosten.BetriebVorhanden = true; }); }
    public double BetriebProKWhEntladen { get => Kosten.BetriebEurProKwhEntladen; set => Setzen(() => { Kosten.BetriebEurProKwhEntladen = value; Kosten.BetriebVorhanden = true; }); }

    public double Leistungspreis { get => E.LeistungspreisEurProKwA; set => Setzen(() => E.LeistungspreisEurProKwA = value); }

    /// <summary>Der Kalkulationszins in Prozent; gespeichert wird der Anteil.</summary>
    public double KalkulationszinsProzent
    {
        get => Flotte.Wirtschaftlichkeit.Kalkulationszins * 100.0;
        set => Setzen(() => Flotte.Wirtschaftlichkeit.Kalkulationszins = value / 100.0);
    }

    public int Projektjahre { get => Flotte.Wirtschaftlichkeit.ProjektjahreBeiWiederholung; set => Setzen(() => Flotte.Wirtschaftlichkeit.ProjektjahreBeiWiederholung = value); }
    public double RestwertStudieEuro { get => Flotte.Wirtschaftlichkeit.RestwertEuro; set => Setzen(() => Flotte.Wirtschaftlichkeit.RestwertEuro = value); }

    // ---- Größensuche ------------------------------------------------------------------------

    public bool GroessenOptimieren { get => Auslegung.FlottenGroessenOptimieren; set => Setzen(() => Auslegung.FlottenGroessenOptimieren = value); }
    public string Suchmethode { get => Flotte.Auslegung.Suchmethode.ToString(); set => Waehlen<FlottenSuchmethode>(value, w => Flotte.Auslegung.Suchmethode = w); }
    public bool Feinraster { get => Flotte.Auslegung.Feinraster; set => Setzen(() => Flotte.Auslegung.Feinraster = value); }
    public int MaximaleKandidaten { get => Flotte.Auslegung.MaximaleKandidaten; set => Setzen(() => Flotte.Auslegung.MaximaleKandidaten = value); }

    /// <summary>Die Kandidaten der ersten Runde über die aktiven Achsen.</summary>
    public long Kandidatenzahl => FlottenOptimierer.Kandidatenzahl(Flotte).Grob;

    /// <summary>Die Suchachsen; eine Achse zeigt den Namen der Einheit, die sie ersetzt.</summary>
    public IReadOnlyList<FlottenAchseKiZeile> Suchachsen =>
        Flotte.Auslegung.Achsen.Select((a, i) => new FlottenAchseKiZeile(a, i,
            Flotte.Einheiten.FirstOrDefault(e => e.Id == a.ErsetztEinheitId)?.Name ?? "", () => Gemeldet?.Invoke())).ToList();

    // ---- Prüfung und Ergebnis ---------------------------------------------------------------

    /// <summary>Die Hinweise der Vorprüfung, je Zeile einer.</summary>
    public string Pruefhinweise => string.Join(Environment.NewLine, _vorpruefung().Select(h => h.Text));

    public double? BesterKapitalwertEuro => Bester?.KapitalwertEuro;
    public double? BesteKapazitaetKWh => Bester?.KapazitaetKWh;
    public double? BesteErsparnisEuroJahr => Bester?.ErsparnisEuroJahr;
    public string BestePhase => Bester?.Phase.ToString() ?? "";

    /// <summary>Die Flotte hat im Lauf weder geladen noch entladen.</summary>
    public bool Arbeitslos => Variante?.Diagnose?.Arbeitslos ?? false;

    /// <summary>Die höchste Bezugsleistung der Variante.</summary>
    public double? BezugsspitzeKw => Variante is { NetzbezugKw.Length: > 0 } v ? v.NetzbezugKw.Max() : null;

    /// <summary>Der Netzbezug der Variante über den Zeitraum.</summary>
    public double? NetzbezugKWh => Variante is { } v ? v.NetzbezugKw.Sum() * v.IntervallStunden : null;

    public double? KapitalwertEuro => _ergebnis()?.Studie?.KapitalwertEuro;

    /// <summary>Die Anzeige-Schalter der gezeigten Ergebnisansicht.</summary>
    public IReadOnlyList<Anzeigeschalter> Ergebnisschalter => ErgebnisschalterLesen?.Invoke() ?? [];
}
