namespace WindowsFormsApplication1;

/// <summary>
/// Summenbildung der Zonenwerte (Fläche und Volumen) aus den Raumwerten.
/// </summary>
public static class ZonenRaumsumme
{
    /// <summary>
    /// Ein Raum, soweit er für die Zonensumme zählt.
    /// </summary>
    public sealed record Raumwert(string Raum, int? IdZone, double FlaecheM2, double HoeheM);

    /// <summary>Fläche, Volumen und Zahl der gezählten Räume einer Zone.</summary>
    public sealed record Raumsumme(double FlaecheM2, double VolumenM3, int Raeume);

    /// <summary>
    /// Summiert je Zone. <paramref name="umhaengungen"/> ist das händische
    /// <c>Raum → Zone</c>-Ziel; ein Raum, der es trägt, zählt zu dieser Zone, sonst zu
    /// seiner eigenen.
    ///
    /// <para>
    /// Ein Raum ohne Fläche oder ohne Höhe zählt nicht, ebenso ein Raum ohne Zone.
    /// </para>
    /// </summary>
    public static IReadOnlyDictionary<int, Raumsumme> Summen(
        IEnumerable<Raumwert> raeume,
        IReadOnlyDictionary<string, int>? umhaengungen)
    {
        var summen = new Dictionary<int, Raumsumme>();
        // Numbers compare ordinally, so case variants count separately. A duplicate is caught only
        // after the area and height checks, so a copy without area does not block a later valid
        // copy; otherwise the first valid occurrence and its zone win.
        var gezaehlt = new HashSet<string>(StringComparer.Ordinal);

        // A null room list yields an empty result.
        foreach (var raum in raeume ?? [])
        {
            // Doppelter Bestand (derselben Nummer) zählte doppelt; je Nummer einmal.
            if (raum is null || string.IsNullOrEmpty(raum.Raum) || raum.FlaecheM2 <= 0 || raum.HoeheM <= 0 || !gezaehlt.Add(raum.Raum))
            {
                continue;
            }

            // A reassignment overrides the room's own zone, even when that zone is missing.
            int? zone = umhaengungen is not null && umhaengungen.TryGetValue(raum.Raum, out var ziel)
                ? ziel
                : raum.IdZone;
            // Zone 0 counts as no zone, so a reassignment to 0 drops the room.
            if (zone is null or 0)
            {
                continue;
            }

            // On a zone's first room, bisher stays null and the totals start at zero.
            summen.TryGetValue(zone.Value, out var bisher);
            // Volume is area times height, for example 20 m² × 2.5 m = 50 m³.
            summen[zone.Value] = new Raumsumme(
                (bisher?.FlaecheM2 ?? 0) + raum.FlaecheM2,
                (bisher?.VolumenM3 ?? 0) + (raum.FlaecheM2 * raum.HoeheM),
                (bisher?.Raeume ?? 0) + 1);
        }

        return summen;
    }

    /// <summary>
    /// Die Zonensumme gilt für alles, was nicht von Hand stammt. Ein <c>MANUELL</c>-Wert
    /// wird neben die Summe gestellt.
    /// </summary>
    public static bool Neusummierbar(string? herkunft)
        => !string.Equals(herkunft, "MANUELL", StringComparison.Ordinal);

    /// <summary>
    /// Der Zonenwert nach einer Neusummierung. Ohne Summe — keine zählenden Räume unter dem
    /// Schlüssel — bleibt der Wert, wie er ist.
    /// </summary>
    public static Summenwert Neusumme(double? wert, string? herkunft, double? summe)
        => summe is { } s
            ? Neusummierbar(herkunft)
                ? new Summenwert(s, s, false)
                : new Summenwert(wert, s, true)
            : new Summenwert(wert, wert ?? 0, false);

    /// <summary>
    /// Fläche und Volumen neu. <c>MANUELL</c> gilt je Größe.
    /// </summary>
    public static (Summenwert Flaeche, Summenwert Volumen) Neusummieren(
        double? flaeche, string? flaecheHerkunft,
        double? volumen, string? volumenHerkunft,
        Raumsumme? summe)
    {
        // Area and volume each follow their own origin, so a hand-entered area can sit beside a
        // summed volume.
        return (
            Neusumme(flaeche, flaecheHerkunft, summe?.FlaecheM2),
            Neusumme(volumen, volumenHerkunft, summe?.VolumenM3));
    }

    /// <summary>
    /// Der Zonenwert nach der Neusummierung, die Summe und ob der Wert von Hand stammt.
    /// </summary>
    public sealed record Summenwert(double? Wert, double Summe, bool VonHand)
    {
        /// <summary>
        /// Weicht der von Hand gesetzte Wert von der Summe ab? Ein fehlender Wert von Hand
        /// gilt als abweichend.
        /// </summary>
        public bool Abweichend => VonHand && (Wert is not { } w || Math.Abs(w - Summe) > Math.Max(0.01, 0.005 * Math.Abs(Summe)));
    }
}
