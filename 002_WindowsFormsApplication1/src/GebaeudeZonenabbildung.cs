namespace WindowsFormsApplication1;

/// <summary>
/// Die Abbildung der gespeicherten Bauteilzeilen (Tab_Bauteil) auf die Rechengrößen: die
/// Bauteilart und den Rand aus ihren Textwerten.
/// </summary>
internal static class GebaeudeZonenabbildung
{
    /// <summary>
    /// Die Bauteilart zum gespeicherten Wert (<see cref="DbWerte.BAUTEILARTEN"/>, Groß-/Kleinschreibung
    /// und Leerraum gleich); <c>null</c> für einen leeren oder unbekannten Wert.
    /// </summary>
    internal static Bauteilart? ArtAusZeile(string? bauteilart) => (bauteilart ?? "").Trim().ToUpperInvariant() switch
    {
        "AUSSENWAND" => Bauteilart.Aussenwand,
        "DACH" => Bauteilart.Dach,
        "BODENPLATTE" => Bauteilart.Bodenplatte,
        "FENSTER" => Bauteilart.Fenster,
        "TUER" => Bauteilart.Tuer,
        "INNENWAND" => Bauteilart.Innenwand,
        "DECKE" => Bauteilart.Decke,
        "VORHANGFASSADE" => Bauteilart.Vorhangfassade,
        "SONSTIGES" => Bauteilart.Sonstiges,
        _ => null,
    };

    /// <summary>
    /// Der Rand zur gespeicherten Randbedingung: leer heißt je Bauteilart Zone oder Außenluft
    /// (<see cref="GebaeudeZonenCtrl.LeerHeisstInnen"/>), jede UNBEHEIZT-Angabe heißt unbeheizt;
    /// <c>null</c> für einen unbekannten Wert.
    /// </summary>
    internal static Bauteilrand? RandAusZeile(string? bauteilart, string? randbedingung)
    {
        string rand = (randbedingung ?? "").Trim().ToUpperInvariant();
        if (rand.Length == 0) return GebaeudeZonenCtrl.LeerHeisstInnen(bauteilart) ? Bauteilrand.Zone : Bauteilrand.Aussenluft;
        if (rand.StartsWith("UNBEHEIZT", StringComparison.Ordinal)) return Bauteilrand.Unbeheizt;
        return rand switch
        {
            "AUSSENLUFT" => Bauteilrand.Aussenluft,
            "ERDREICH" => Bauteilrand.Erdreich,
            "ZONE" => Bauteilrand.Zone,
            "INNEN" => Bauteilrand.Innen,
            _ => null,
        };
    }
}
