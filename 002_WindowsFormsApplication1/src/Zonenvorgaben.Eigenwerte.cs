namespace WindowsFormsApplication1;

public sealed partial record Zonenvorgaben
{
    private static readonly Vorgabewert OFFEN = new(null, Vorgabeherkunft.Offen);

    /// <summary>
    /// Die Bewohner der Zone: ihr eigener Wert; das Gebäude gibt keine Bewohnerzahl vor, ohne
    /// eigenen Wert bleibt sie offen.
    /// </summary>
    public Vorgabewert Bewohner { get; init; } = OFFEN;

    /// <summary>Der Heizsollwert am Tag: der eigene Wert der Zone, sonst offen (es gilt die Konditionierung).</summary>
    public Vorgabewert SollTag { get; init; } = OFFEN;

    /// <summary>Der Heizsollwert in der Nacht: der eigene Wert der Zone, sonst offen.</summary>
    public Vorgabewert SollNacht { get; init; } = OFFEN;

    /// <summary>Der Heizsollwert am Wochenende: der eigene Wert der Zone, sonst offen.</summary>
    public Vorgabewert SollWochenende { get; init; } = OFFEN;

    /// <summary>Der Heizsollwert in den Ferien: der eigene Wert der Zone, sonst offen.</summary>
    public Vorgabewert SollFerien { get; init; } = OFFEN;

    /// <summary>Der Kühlsollwert am Tag: der eigene Wert der Zone, sonst offen.</summary>
    public Vorgabewert KuehlSollwert { get; init; } = OFFEN;

    /// <summary>Der Kühlsollwert in der Nacht: der eigene Wert der Zone, sonst offen.</summary>
    public Vorgabewert KuehlSollwertNacht { get; init; } = OFFEN;

    /// <summary>Die internen Wärmegewinne: der eigene Wert der Zone, sonst offen.</summary>
    public Vorgabewert InterneWaermegewinne { get; init; } = OFFEN;

    /// <summary>Die Werte, die allein aus den Eingaben der Zone kommen: eigen oder offen.</summary>
    private Zonenvorgaben MitEigenenWerten(Zoneneingaben zone) => this with
    {
        Bewohner = EigenOderOffen(zone.Bewohner),
        SollTag = EigenOderOffen(zone.SollTag),
        SollNacht = EigenOderOffen(zone.SollNacht),
        SollWochenende = EigenOderOffen(zone.SollWochenende),
        SollFerien = EigenOderOffen(zone.SollFerien),
        KuehlSollwert = EigenOderOffen(zone.KuehlSollwert),
        KuehlSollwertNacht = EigenOderOffen(zone.KuehlSollwertNacht),
        InterneWaermegewinne = EigenOderOffen(zone.InterneWaermegewinne),
    };

    private static Vorgabewert EigenOderOffen(double? wert) => Eigen(wert) ?? OFFEN;
}
