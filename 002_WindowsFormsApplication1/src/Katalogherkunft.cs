using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Ein Faktum der Herkunftskette: aus welcher Quelle in welcher Ausgabe und Fassung
/// es stammt und wie belastbar das ist.
/// </summary>
/// <param name="Quelle">Die Fundstelle.</param>
/// <param name="Ausgabe">Ausgabe der Quelle.</param>
/// <param name="Version">Fassung des Bestandes.</param>
/// <param name="Art">Die Art der Herkunft, nach der die Aussage zu verstehen ist.</param>
internal sealed record Provenienz(string Quelle, string Ausgabe, string Version, Herkunftsart Art);

/// <summary>
/// Untere und obere Bedarfsgrenzen je Eintrag; wo der Bestand keinen Wert kennt,
/// bleibt der Eintrag leer.
/// </summary>
internal sealed record Bedarfsbandbreite(double?[] Min, double?[] Max);

/// <summary>
/// Die Herkunft einer Schlüsselzeile: welche Fundstelle jedes Feld hat.
/// </summary>
/// <param name="Bedarf">Herkunft des Bedarfs.</param>
/// <param name="Bandbreite">Bedarfsbandbreite der Zeile.</param>
/// <param name="Jahresgang">Herkunft des Jahresgangs.</param>
/// <param name="Wochengang">Herkunft des Wochengangs.</param>
/// <param name="Tagesgang">Herkunft der Tagesgänge, eine Fundstelle je Eintrag.</param>
internal sealed record Katalogherkunft(
    Provenienz Bedarf,
    Bedarfsbandbreite Bandbreite,
    Provenienz Jahresgang,
    Provenienz Wochengang,
    IReadOnlyList<Provenienz> Tagesgang);
