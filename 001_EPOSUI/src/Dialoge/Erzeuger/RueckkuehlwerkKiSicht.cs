namespace EPOS.UI.Dialoge.Erzeuger;

using KiKern;

/// <summary>
/// Die Sicht des KI-Klappfensters auf die Rückkühlwerke (Abschnitt 4.4, 4.4a
/// Satz 3, Abschnitt 6 „Karte Rückkühlwerk" und die Anhänge 1.1 bis 1.5).
/// Sie liest und setzt jeden Wert über die Wege, die der Aufrufer übergibt:
/// das im Satz gewählte Rückkühlwerk über <see cref="SatzLesen"/> und
/// <see cref="SatzSetzen"/>, die übrigen Felder im Arbeitssatz aus
/// <see cref="ArbeitLesen"/>. Fehlt der Arbeitssatz, bleibt jedes Setzen ohne
/// Wirkung; die Wahllisten sind dann leer, wenn kein Weg übergeben ist.
/// </summary>
public sealed class RueckkuehlwerkKiSicht
{
    /// <summary>
    /// Read through ?. in the getter, so an unset callback reads as an empty string rather than
    /// throwing, despite the null! default.
    /// </summary>
    public Func<string> SatzLesen { get; init; } = null!;

    /// <summary>
    /// Null or missing input is passed on as an empty string, and with no callback the setter does
    /// nothing.
    /// </summary>
    public Action<string> SatzSetzen { get; init; } = null!;

    /// <summary>
    /// Feeds the choice list of the record's dry cooler. It stays empty when no callback is given.
    /// </summary>
    public Func<IReadOnlyList<KiWahleintrag>> SatzEintraege { get; init; } = null!;

    /// <summary>
    /// Every field except the record's chosen dry cooler reads and writes the object returned here.
    /// A null result makes every getter return empty or null and every setter do nothing.
    /// </summary>
    public Func<RueckkuehlwerkDaten?> ArbeitLesen { get; init; } = null!;

    /// <summary>
    /// Fires only after a setter has actually written to the working record. It does not fire for
    /// Rueckkuehlwerk, which goes through SatzSetzen.
    /// </summary>
    public Action? Geaendert { get; init; }

    // Anhang 1.1.

    public Func<IReadOnlyList<KiWahleintrag>>? BauartEintraege { get; init; }

    // Anhang 1.3.

    public Func<IReadOnlyList<KiWahleintrag>>? WegEintraege { get; init; }

    // Anhang 1.4.

    public Func<IReadOnlyList<KiWahleintrag>>? RegelungEintraege { get; init; }

    // Anhang 1.5.

    public Func<IReadOnlyList<KiWahleintrag>>? SchaltungEintraege { get; init; }

    /// <summary>
    /// A missing callback and a callback returning null both give an empty list. Combo boxes can
    /// therefore bind without null checks.
    /// </summary>
    private static IReadOnlyList<KiWahleintrag> Liste(
        Func<IReadOnlyList<KiWahleintrag>>? f) => f?.Invoke() ?? [];

    public IReadOnlyList<KiWahleintrag> RueckkuehlwerkWahl => Liste(SatzEintraege);

    /// <summary>Anhang 1.2 — das im Satz gewählte Rückkühlwerk.</summary>
    public string Rueckkuehlwerk
    {
        // The ?. also guards the callback itself, because the null! default lets it stay unset.
        get => SatzLesen?.Invoke() ?? "";
        set => SatzSetzen?.Invoke(value ?? "");
    }

    public string Bezeichner
    {
        get => ArbeitLesen?.Invoke()?.Bezeichner ?? "";
        // Text fields store an empty string rather than null, so a cleared input never leaves null
        // in the record.
        set => Setzen(d => d.Bezeichner = value ?? "");
    }

    public string Beschreibung
    {
        get => ArbeitLesen?.Invoke()?.Beschreibung ?? "";
        set => Setzen(d => d.Beschreibung = value ?? "");
    }

    /// <summary>Anhang 1.1 — trocken, nass oder hybrid.</summary>
    public IReadOnlyList<KiWahleintrag> BauartWahl => Liste(BauartEintraege);

    public string Bauart
    {
        get => ArbeitLesen?.Invoke()?.Bauart ?? "";
        set => Setzen(d => d.Bauart = value ?? "");
    }

    public double? Nennleistung
    {
        // Numeric fields keep null to mean not entered. An empty input therefore clears the value
        // instead of writing zero.
        get => ArbeitLesen?.Invoke()?.NennleistungKw;
        set => Setzen(d => d.NennleistungKw = value);
    }

    public double? AnnaeherungNenn
    {
        get => ArbeitLesen?.Invoke()?.AnnaeherungNennK;
        set => Setzen(d => d.AnnaeherungNennK = value);
    }

    /// <summary>Anhang 1.3 — wie der Nennpunkt zu nennen ist.</summary>
    public IReadOnlyList<KiWahleintrag> AnnaeherungWegWahl => Liste(WegEintraege);

    public string AnnaeherungWeg
    {
        get => ArbeitLesen?.Invoke()?.AnnaeherungWeg ?? "";
        set => Setzen(d => d.AnnaeherungWeg = value ?? "");
    }

    public double? VentilatorNenn
    {
        get => ArbeitLesen?.Invoke()?.VentilatorNennKw;
        set => Setzen(d => d.VentilatorNennKw = value);
    }

    /// <summary>Anhang 1.4 — veränderlich (frequenz, stufen) oder fest (konstant).</summary>
    public IReadOnlyList<KiWahleintrag> VentilatorRegelungWahl => Liste(RegelungEintraege);

    public string VentilatorRegelung
    {
        get => ArbeitLesen?.Invoke()?.VentilatorRegelung ?? "";
        set => Setzen(d => d.VentilatorRegelung = value ?? "");
    }

    /// <summary>
    /// A whole count, unlike the other numeric fields, which are doubles.
    /// </summary>
    public int? VentilatorStufen
    {
        get => ArbeitLesen?.Invoke()?.VentilatorStufen;
        set => Setzen(d => d.VentilatorStufen = value);
    }

    public double? VentilatorDrehzahlMin
    {
        get => ArbeitLesen?.Invoke()?.VentilatorDrehzahlMin;
        set => Setzen(d => d.VentilatorDrehzahlMin = value);
    }

    public double? BefeuchtungWirkungsgrad
    {
        get => ArbeitLesen?.Invoke()?.BefeuchtungWirkungsgrad;
        set => Setzen(d => d.BefeuchtungWirkungsgrad = value);
    }

    public double? BefeuchtungAb
    {
        get => ArbeitLesen?.Invoke()?.BefeuchtungAbC;
        set => Setzen(d => d.BefeuchtungAbC = value);
    }

    public double? VerdunstungFaktor
    {
        get => ArbeitLesen?.Invoke()?.VerdunstungFaktor;
        set => Setzen(d => d.VerdunstungFaktor = value);
    }

    public double? Eindickung
    {
        get => ArbeitLesen?.Invoke()?.Eindickung;
        set => Setzen(d => d.Eindickung = value);
    }

    public double? DriftAnteil
    {
        get => ArbeitLesen?.Invoke()?.DriftAnteil;
        set => Setzen(d => d.DriftAnteil = value);
    }

    /// <summary>Anhang 1.5 — die Schaltung der Freikühlung.</summary>
    public IReadOnlyList<KiWahleintrag> FreikuehlungSchaltungWahl =>
        Liste(SchaltungEintraege);

    public string FreikuehlungSchaltung
    {
        get => ArbeitLesen?.Invoke()?.FreikuehlungSchaltung ?? "";
        set => Setzen(d => d.FreikuehlungSchaltung = value ?? "");
    }

    /// <summary>
    /// ArbeitLesen is called again on every write rather than cached. A record swapped by the
    /// caller is picked up, and if it has gone the write is dropped without firing Geaendert.
    /// </summary>
    private void Setzen(Action<RueckkuehlwerkDaten> schritt)
    {
        RueckkuehlwerkDaten? arbeit = ArbeitLesen?.Invoke();
        if (arbeit == null) return;

        // The change runs before Geaendert, so listeners see the new value.
        schritt(arbeit);
        Geaendert?.Invoke();
    }

    /// <summary>
    /// Der Ladestand, den der Aufrufer liefert; leer, wenn kein Weg übergeben ist.
    /// </summary>
    public Func<string>? LadestandLesen { get; init; }

    /// <summary>
    /// Empty when no callback is given, matching the other text getters.
    /// </summary>
    public string Ladestand => LadestandLesen?.Invoke() ?? "";
}
