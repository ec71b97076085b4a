namespace WindowsFormsApplication1;

/// <summary>Die Eingänge aller Zonen eines Laufs, in der Reihenfolge des Gebäudes.</summary>
internal sealed class ZonenEingang
{
    /// <summary>Ein Lauf mit den Zonen <paramref name="zonen"/>.</summary>
    internal ZonenEingang(IReadOnlyList<GebaeudeModellEingang> zonen) => Zonen = zonen ?? throw new ArgumentNullException(nameof(zonen));

    /// <summary>Die Eingänge je Zone.</summary>
    internal IReadOnlyList<GebaeudeModellEingang> Zonen { get; }

    /// <summary>Die Luftströme zwischen zwei Zonen (Nummern der Zonen) mit ihrem Leitwert 0,34 · V̇ in W/K; <c>null</c> ohne.</summary>
    internal IReadOnlyList<(int ZoneA, int ZoneB, double LeitwertWK)>? Luftstroeme { get; init; }

    /// <summary>Ein Lauf mit einer einzigen Zone.</summary>
    internal static ZonenEingang Einzeln(GebaeudeModellEingang e) =>
        new(new[] { e ?? throw new ArgumentNullException(nameof(e)) });
}
