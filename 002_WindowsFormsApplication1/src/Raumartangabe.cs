namespace WindowsFormsApplication1;

/// <summary>
/// Eine aus dem Modell abgeleitete <b>Raumartangabe</b>.
///
/// <para>Sie ist bereits auf die Nummern der Raumnutzungsprofile aufgelöst und hält zugleich fest,
/// <i>woraus</i> sie hervorging (<see cref="Quelle"/>).</para>
///
/// <para><see cref="Kandidaten"/> sind die möglichen Profilnummern in ihrer Reihenfolge.
/// <see cref="Wohnen"/> und <see cref="Kueche"/> sind Tri-State (<c>null</c> = nicht ableitbar).</para>
/// </summary>
/// <param name="Quelle">
/// Herkunft der Raumart (siehe <see cref="Raumartquelle"/>), <c>null</c> bei <see cref="Keine"/>.
/// </param>
/// <param name="Code">
/// reduzierter Raumtypcode aus dem Modell, leer wenn keiner vorliegt.
/// </param>
/// <param name="Wert">
/// Klartext, aus dem die Raumart erkannt wurde (Code, Klassifikation oder Langname).
/// </param>
/// <param name="Kandidaten">
/// alle möglichen Profilnummern in ihrer Rangfolge; leer, wenn nichts abgeleitet werden konnte.
/// </param>
/// <param name="Wohnen">
/// ob der Raum zu einer Wohnnutzung gehört; <c>null</c> wenn das Modell keine Angabe erlaubt.
/// </param>
/// <param name="Kueche">
/// ob der Raum eine Küche ist; <c>null</c> wenn das Modell keine Angabe erlaubt.
/// </param>
internal sealed record Raumartangabe(string? Quelle, string Code, string Wert, IReadOnlyList<string> Kandidaten, bool? Wohnen, bool? Kueche) {

    /// <summary>
    /// Ob aus dem Modell eine Raumart bestimmt wurde.
    /// </summary>
    internal bool Vorhanden => Quelle != null;

    /// <summary>
    /// Die leere Angabe ohne Quelle und ohne Kandidaten.
    /// </summary>
    internal static readonly Raumartangabe Keine = new(null, "", "", Array.Empty<string>(), null, null);
}
