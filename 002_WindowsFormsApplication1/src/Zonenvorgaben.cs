using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Werte des Gebäudes, die eine Zone übernimmt, wenn sie selbst keinen Wert trägt
/// (null heißt: am Gebäude nicht angegeben).
/// </summary>
public sealed record Gebaeudevorgaben(
    double? Nutzflaeche = null,
    double? Raumhoehe = null,
    double? Luftwechselrate = null,
    double? LuftwechselInfiltration = null,
    double? LuftwechselNutzer = null,
    double? HeizungStrahlungsanteil = null,
    double? HeizleistungMaxKw = null,
    double? KuehlleistungMaxKw = null);

/// <summary>Ein Vorgabewert einer Zone und woher er stammt.</summary>
public readonly record struct Vorgabewert(double? Wert, Vorgabeherkunft Herkunft)
{
    /// <summary>Der eigene Wert der Zone: keine Vorgabe im Spiel.</summary>
    public static Vorgabewert Eigen(double wert) => new(wert, Vorgabeherkunft.Keine);
}

/// <summary>
/// Die Werte, die eine Zone gegen ihr Gebäude tatsächlich verwendet: ihr eigener Wert
/// (<see cref="Vorgabeherkunft.Keine"/>) oder die Vorgabe mit ihrer Herkunft.
/// </summary>
public sealed partial record Zonenvorgaben(
    double Flaechenanteil,
    Vorgabewert Raumhoehe,
    Vorgabewert Volumen,
    Vorgabewert Maximaleraumtemperatur,
    Vorgabewert HeizungStrahlungsanteil,
    Vorgabewert HeizleistungMaxKw,
    Vorgabewert KuehlleistungMaxKw,
    Vorgabewert LuftwechselInfiltration,
    Vorgabewert LuftwechselNutzer)
{
    /// <summary>
    /// Bildet die Vorgaben einer Zone. Der Flächenanteil ist die Nutzfläche der Zone an der des
    /// Gebäudes (auf 0..1 begrenzt); fehlt eine der beiden, gilt der gleiche Anteil je Zone.
    /// </summary>
    public static Zonenvorgaben Bilden(Zoneneingaben zone, Gebaeudevorgaben gebaeude, int zonenzahl)
    {
        if (zone is null) throw new ArgumentNullException(nameof(zone));
        if (gebaeude is null) throw new ArgumentNullException(nameof(gebaeude));
        if (zonenzahl < 1) throw new ArgumentOutOfRangeException(nameof(zonenzahl));

        double anteil = zone.Nutzflaeche is { } az && az > 0 && gebaeude.Nutzflaeche is { } ag && ag > 0
            ? Math.Min(1.0, az / ag)
            : 1.0 / zonenzahl;

        var raumhoehe = zone.Raumhoehe is { } h ? Vorgabewert.Eigen(h)
            : gebaeude.Raumhoehe is { } hg ? new Vorgabewert(hg, Vorgabeherkunft.Gebaeude)
            : new Vorgabewert(null, Vorgabeherkunft.Offen);
        // Ohne eigenes Volumen folgt es aus Nutzfläche und wirksamer Raumhöhe der Zone.
        var volumen = zone.Volumen is { } v ? Vorgabewert.Eigen(v)
            : new Vorgabewert(zone.Nutzflaeche is { } a && raumhoehe.Wert is { } rh ? a * rh : null, Vorgabeherkunft.Abgeleitet);

        return new Zonenvorgaben(
            anteil,
            raumhoehe,
            volumen,
            // Ohne eigenen Wert gibt es keine Obergrenze der Raumtemperatur.
            Eigen(zone.Maximaleraumtemperatur) ?? new Vorgabewert(null, Vorgabeherkunft.Offen),
            Eigen(zone.HeizungStrahlungsanteil)
                ?? (gebaeude.HeizungStrahlungsanteil is { } s ? new Vorgabewert(s, Vorgabeherkunft.Gebaeude)
                    : new Vorgabewert(null, Vorgabeherkunft.Modell)),
            Eigen(zone.HeizleistungMaxKw) ?? Anteilig(gebaeude.HeizleistungMaxKw, anteil),
            Eigen(zone.KuehlleistungMaxKw) ?? Anteilig(gebaeude.KuehlleistungMaxKw, anteil),
            Eigen(zone.LuftwechselInfiltration) ?? Vomgebaeude(gebaeude.LuftwechselInfiltration),
            Eigen(zone.LuftwechselNutzer) ?? Vomgebaeude(gebaeude.LuftwechselNutzer))
            .MitEigenenWerten(zone);
    }

    private static Vorgabewert? Eigen(double? wert) => wert is { } w ? Vorgabewert.Eigen(w) : null;

    /// <summary>Ein Gebäudewert geht unverändert auf die Zone über; ohne ihn bleibt sie offen.</summary>
    private static Vorgabewert Vomgebaeude(double? wert) =>
        new(wert, wert is null ? Vorgabeherkunft.Offen : Vorgabeherkunft.Gebaeude);

    /// <summary>Eine Gebäudegrenze teilt sich nach dem Flächenanteil; ohne sie ist die Zone unbegrenzt.</summary>
    private static Vorgabewert Anteilig(double? wert, double anteil) => wert is { } w
        ? new Vorgabewert(w * anteil, Vorgabeherkunft.FlaechenAnteilig)
        : new Vorgabewert(null, Vorgabeherkunft.Offen);
}
