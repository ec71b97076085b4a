namespace WindowsFormsApplication1;

public sealed partial record Zonenvorgaben
{
    /// <summary>
    /// Die Bewohner der Zone: ihr eigener Wert; das Gebäude gibt keine Bewohnerzahl vor, ohne
    /// eigenen Wert bleibt sie offen.
    /// </summary>
    public Vorgabewert Bewohner { get; init; } = new(null, Vorgabeherkunft.Offen);

    /// <summary>Die Bewohner aus den Eingaben der Zone (<see cref="Bewohner"/>).</summary>
    private static Vorgabewert BewohnerBilden(Zoneneingaben zone) =>
        zone.Bewohner is { } b ? Vorgabewert.Eigen(b) : new Vorgabewert(null, Vorgabeherkunft.Offen);
}
