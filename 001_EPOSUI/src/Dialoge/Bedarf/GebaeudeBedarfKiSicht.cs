/*
 * Exposes the building simulation's demand view to an AI layer through delegates that the caller
 * sets at init. The unit, sort and diagram choices are read and written through the caller's
 * getter and setter pairs. The key figures, heat-up values and zones are read-only projections of
 * the record that SatzLesen returns. No value is cached: each property calls SatzLesen again when
 * it is read, so it reflects the record shown at that moment. Missing delegates give null, false,
 * an empty string or an empty list, and setters without a delegate do nothing.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht der Gebäudesimulation (Maske „Form_Gebaeude_Bedarf“): Einheit, Sortierung und
/// Diagramm über die Wege, die <see cref="GebaeudeSimulationInhalt"/> übergibt; die Kennzahlen,
/// die Aufheizung und die Zonen nur zum Lesen aus dem angezeigten Satz.
/// </summary>
public sealed class GebaeudeBedarfKiSicht
{
    /// <summary>
    /// Each getter and setter here is optional. A missing getter makes the matching property report
    /// null, false or an empty list, and a missing setter drops assignments silently.
    /// </summary>
    public Func<int>? EinheitLesen { get; init; }
    public Action<int?>? EinheitSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? EinheitEintraege { get; init; }
    public Func<bool>? SortiertLesen { get; init; }
    public Action<bool>? SortiertSetzen { get; init; }
    /// <summary>Die gewählte Bildzone; <c>null</c>, solange keine Diagrammwahl angeboten wird.</summary>
    public Func<int?>? DiagrammLesen { get; init; }
    /// <summary>
    /// The setter also receives null, so a caller can clear the diagram choice through Diagramm.
    /// </summary>
    public Action<int?>? DiagrammSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? DiagrammEintraege { get; init; }
    /// <summary>Der angezeigte Satz.</summary>
    public Func<GebaeudeBedarfDaten>? SatzLesen { get; init; }

    /// <summary>
    /// This is evaluated on every access, so two properties read one after the other may come from
    /// different records if the displayed record changes in between.
    /// </summary>
    private GebaeudeBedarfDaten? Satz => SatzLesen?.Invoke();
    /// <summary>
    /// This is null both when no record reader is set and when the record carries no heat-up data.
    /// </summary>
    private GebaeudeBedarfAufheizDaten? Aufheizung => Satz?.Aufheizung;

    /// <summary>Der Listenplatz der angezeigten Einheit.</summary>
    public int? Einheit
    {
        get => EinheitLesen?.Invoke();
        // The value is forwarded unchanged, including null, and nothing is stored here, so the
        // next read returns whatever EinheitLesen reports.
        set => EinheitSetzen?.Invoke(value);
    }
    /// <summary>
    /// Without a supplier the list is empty, never null.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> EinheitWahl => EinheitEintraege?.Invoke() ?? [];

    /// <summary>Ob das Jahresbild als Dauerlinie sortiert ist.</summary>
    public bool Sortiert
    {
        // With no reader, the view reports an unsorted picture.
        get => SortiertLesen?.Invoke() ?? false;
        set => SortiertSetzen?.Invoke(value);
    }

    public int? Diagramm
    {
        get => DiagrammLesen?.Invoke();
        set => DiagrammSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> DiagrammWahl => DiagrammEintraege?.Invoke() ?? [];

    /// <summary>
    /// Text values fall back to an empty string, while numeric key figures fall back to null, so a
    /// missing record is not reported as zero.
    /// </summary>
    public string Gebaeude => Satz?.Name ?? "";
    public double? HeizwaermeMwh => Satz?.HeizwaermeMwh;
    public double? MaxLastKw => Satz?.MaxLastKw;
    public double? VollbenutzungsstundenH => Satz?.VollbenutzungsstundenH;
    public int? SommerlueftungsstundenH => Satz?.SommerlueftungsstundenH;
    public int? NachtauskuehlstundenH => Satz?.NachtauskuehlstundenH;
    public double? Ak3DurchlaeufeMittel => Satz?.Ak3DurchlaeufeMittel;
    public int? Ak3DurchlaeufeMax => Satz?.Ak3DurchlaeufeMax;
    public int? Ak3Fallwechsel => Satz?.Ak3Fallwechsel;
    public int? Ak3SchrankeStundenH => Satz?.Ak3SchrankeStundenH;
    public int? Ak3SpeicherLeerStundenH => Satz?.Ak3SpeicherLeerStundenH;
    public int? Ak3RestbedarfStundenH => Satz?.Ak3RestbedarfStundenH;
    public string Ak3Rueckstufe => Satz?.Rueckstufe ?? "";

    /// <summary>
    /// Every heat-up value becomes null, or an empty string for texts, when either the record or
    /// its heat-up data is missing.
    /// </summary>
    public string AufheizZustand => Aufheizung?.Zustandtext ?? "";
    public int? AufheizzeitMaxH => Aufheizung?.AufheizzeitMaxH;
    public double? AufheizAussenC => Aufheizung?.AussenC;
    public double? AufheizLeistungKw => Aufheizung?.LeistungKw;
    public string AufheizQuelle => Aufheizung?.Quelle ?? "";
    public int? Aufheiztage => Aufheizung?.Aufheiztage;
    public int? AufheizstundenH => Aufheizung?.AufheizstundenH;
    public int? AufheizzeitLaengsteH => Aufheizung?.AufheizzeitLaengsteH;
    public double? KappungsstundenH => Aufheizung?.KappungsstundenH;
    public double? AuslegungsgroesseKw => Aufheizung?.AuslegungsgroesseKw;
    public double? AuslegungsheizlastKw => Aufheizung?.AuslegungsheizlastKw;
    public double? AufheizzuschlagKw => Aufheizung?.AufheizzuschlagKw;

    /// <summary>Die Zonen des Satzes mit ihren Heizkreiswerten.</summary>
    public IReadOnlyList<GebaeudeBedarfKiZone> Zonen =>
        Satz?.Zonen.Select(z => new GebaeudeBedarfKiZone(z.Name, z.VorlaufMittelC, z.RuecklaufMittelC, z.UebergabeBegrenztH)).ToList()
        ?? (IReadOnlyList<GebaeudeBedarfKiZone>)[];
}

/// <summary>Eine Zone in der KI-Sicht der Gebäudesimulation.</summary>
public sealed record GebaeudeBedarfKiZone(string Zonenname, double? VorlaufMittelC, double? RuecklaufMittelC, int? UebergabeBegrenztH);
