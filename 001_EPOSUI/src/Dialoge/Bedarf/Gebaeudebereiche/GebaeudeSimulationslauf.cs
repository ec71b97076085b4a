namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Der Simulationslauf im Bereich "Simulation" (13 G.6.4, 13A.5.3 S.7): ein Lauf haelt ein
/// Ergebnis oder einen Fehlbefund und merkt sich den Arbeitsstand, auf dem er lief; weicht der
/// Arbeitsstand danach ab, ist der Lauf veraltet.
/// </summary>
/// <remarks>
/// Gemerkt werden der Abdruck des Arbeitsstands mit der Zahl seiner Fehlerfelder sowie Kopien
/// der Zonen und Luftstroeme; der Stand des Laufs entfaellt mit der Dialoginstanz.
/// </remarks>
public sealed class GebaeudeSimulationslauf
{
    private string? _abdruck;

    /// <summary>Ergebnis des letzten Laufs (<c>Gebb.*</c>); <c>null</c> nach einem Fehlbefund.</summary>
    public IReadOnlyDictionary<string, object>? Gaben { get; private set; }
    /// <summary>Fehlbefund des letzten Laufs; leer nach einem Erfolg.</summary>
    public string Befund { get; private set; } = "";
    /// <summary>Fassung des zuletzt eingesetzten Rechenprogramms (<c>Programmfassung</c> der Ergebnisgaben,
    /// seg-18-m14); leer vor dem ersten Lauf und solange die Fassung nicht ausgewiesen ist.</summary>
    public string Programmfassung { get; private set; } = "";
    /// <summary>Merkfassung fuers Diagrammfenster (seg-18-m41): zaehlt bei jedem Lauf hoch; so sieht das
    /// offene Fenster den neuen Lauf (v156).</summary>
    public int Fassung { get; private set; }
    /// <summary>Wann der Lauf gelaufen ist: nur Anzeige im Diagrammfenster (v156), keine Marke.</summary>
    public DateTime? Zeitpunkt { get; private set; }
    /// <summary>Beobachtete Aenderungen am Arbeitsstand seit dem Lauf (<see cref="Beobachten"/>;
    /// seg-18-m34): jede Aenderung zaehlt einmal, solange der Lauf veraltet ist; kehrt der Stand
    /// zu dem des Laufs zurueck, faellt die Zahl auf null. Sie startet je Lauf bei null.</summary>
    public int Aenderungen { get; private set; }

    /// <summary>Ein Lauf ist da, mit Ergebnis oder Fehlbefund.</summary>
    public bool Gelaufen => _abdruck is not null;

    /// <summary>Ein erfolgreicher Lauf ist da (ohne <see cref="Befund"/>).</summary>
    public bool Gerechnet => Gaben is not null;

    /// <summary>Haelt das Laufergebnis; <paramref name="befund"/> gilt nur ohne Ergebnisgaben, kurz die Ursache.
    /// <paramref name="stand"/> ist der Arbeitsstand, auf dem der Lauf rechnete.
    /// <paramref name="jetzt"/>: die Ortszeit des Laufs (leer gleich <see cref="DateTime.Now"/>).</summary>
    public void Merken(IReadOnlyDictionary<string, object>? gaben, string? befund,
        GebaeudeArbeitsstand? stand, DateTime? jetzt = null)
    {
        Gaben = gaben;
        // A given result always clears the error finding, even when an error text was also passed
        // in.
        Befund = gaben is not null ? "" : befund ?? "";
        // Fassung des Rechenprogramms aus den Ergebnisgaben (seg-18-m14); fehlt sie, bleibt sie leer.
        Programmfassung = gaben is not null && gaben.TryGetValue("Programmfassung", out var fv) ? fv as string ?? "" : "";
        Fassung++;
        Zeitpunkt = jetzt ?? DateTime.Now;
        Aenderungen = 0;
        // The fingerprint appends the count of error fields, so a change to the error count alone
        // also makes the run stale. Without a state the fingerprint is "", which still counts as
        // having run.
        _abdruck = stand is null ? "" : stand.Abdruck() + "#" + stand.Fehlerfelder.Count;
        // Merkbild und Beobachtung beginnen jeden Lauf im laufenden Stand
        // (13A.5.3 S.8.2, seg-18-ss; v156).
        _zonen = stand is null ? new List<ZoneDaten>() : stand.Zonen.Select(z => z.Kopie()).ToList();
        _luft = stand is null ? new List<ZonenluftstromDaten>() : stand.Luftstroeme.Select(l => l.Kopie()).ToList();
        _beobAbdruck = _abdruck;
        // The observed state starts as its own copy of the run snapshot, so observing never alters
        // the snapshot that Veraltet checks against.
        _beobZonen = _zonen.Select(z => z.Kopie()).ToList();
        _beobLuft = _luft.Select(l => l.Kopie()).ToList();
    }

    /// <summary>Der zuletzt beobachtete Stand (<see cref="Beobachten"/>, seg-18-m34).</summary>
    private string? _beobAbdruck;
    private List<ZoneDaten> _beobZonen = new();
    private List<ZonenluftstromDaten> _beobLuft = new();

    /// <summary>Beobachtung je Marken-/Aenderungsscan (seg-18-m34): weicht der Stand vom zuletzt
    /// beobachteten ab, wird er gemerkt und <see cref="Aenderungen"/> hochgezaehlt, solange der
    /// Lauf veraltet ist, sonst auf null gesetzt.</summary>
    public void Beobachten(GebaeudeArbeitsstand? stand)
    {
        if (_abdruck is null || stand is null) return;
        // Only a real change from the last observed state counts. Repeated scans of the same state
        // do not raise the counter.
        if (Gleich(stand, _beobAbdruck, _beobZonen, _beobLuft)) return;
        _beobAbdruck = stand.Abdruck() + "#" + stand.Fehlerfelder.Count;
        _beobZonen = stand.Zonen.Select(z => z.Kopie()).ToList();
        _beobLuft = stand.Luftstroeme.Select(l => l.Kopie()).ToList();
        // Returning to the run's state resets the counter to zero instead of counting down.
        Aenderungen = Veraltet(stand) ? Aenderungen + 1 : 0;
    }

    /// <summary>Gleichheit des Stands mit einer gemerkten Fassung: Abdruck, Zonen und
    /// Luftstroeme muessen uebereinstimmen.</summary>
    private static bool Gleich(GebaeudeArbeitsstand stand, string? abdruck,
        List<ZoneDaten> zonen, List<ZonenluftstromDaten> luft)
    {
        // The fingerprint is compared first, before the element-wise check. Zones and airflows are
        // compared by position, so reordering them counts as a difference.
        if (!StringComparer.Ordinal.Equals(abdruck, stand.Abdruck() + "#" + stand.Fehlerfelder.Count)) return false;
        if (stand.Zonen.Count != zonen.Count || stand.Luftstroeme.Count != luft.Count) return false;
        for (var i = 0; i < zonen.Count; i++) if (!stand.Zonen[i].GleicheWerte(zonen[i])) return false;
        for (var i = 0; i < luft.Count; i++) if (!stand.Luftstroeme[i].GleicheWerte(luft[i])) return false;
        return true;
    }

    /// <summary>Der Arbeitsstand weicht von dem des Laufs ab (13A.5.3 B.6); der Simulationslauf
    /// darf erneut laufen.</summary>
    public bool Veraltet(GebaeudeArbeitsstand? stand)
        => _abdruck is not null && stand is not null
           && !Gleich(stand, _abdruck, _zonen, _luft);

    /// <summary>Die eine Bereichsmarke (13A.4 5.0.1): keine vor dem Lauf, veraltet nach einer
    /// Aenderung des Arbeitsstands, sonst gerechnet oder ohne Ergebnis als Fehler.</summary>
    public GebaeudebereichMarke Marke(GebaeudeArbeitsstand? stand, GebaeudebereichTexte texte)
    {
        if (!Gelaufen) return GebaeudebereichMarke.Keine;
        // A stale run outranks both the success mark and the error mark.
        if (Veraltet(stand)) return new GebaeudebereichMarke(Markenart.Veraltet, texte.MarkeVeraltet);
        return Gerechnet ? new GebaeudebereichMarke(Markenart.Gerechnet, texte.MarkeGerechnet)
            : new GebaeudebereichMarke(Markenart.Fehler, texte.MarkeOhneErgebnis);
    }

    private List<ZoneDaten> _zonen = new();
    private List<ZonenluftstromDaten> _luft = new();
}
