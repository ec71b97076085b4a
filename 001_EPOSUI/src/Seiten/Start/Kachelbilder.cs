namespace EPOS.UI.Seiten.Start;

/// <summary>
/// Die Bilder der Startkacheln: zu jedem Kachelschlüssel (einer Maske oder einem Reiter der
/// Startseite) die Bildquelle unter <c>bilder/kacheln/</c> und die Bildklasse, über die das
/// Stylesheet einzelne Kachelbilder anpasst.
/// </summary>
public static class Kachelbilder
{
    /// <summary>Der Ordner der Kachelbilder im Inhalt der Oberfläche.</summary>
    public const string ORDNER = "_content/EPOS.UI/bilder/kacheln/";

    /// <summary>Das Anhängsel der Bildklasse, dem der Kachelschlüssel folgt.</summary>
    public const string KLASSE = "epos-kachel-bild--";

    /// <summary>
    /// Die Bildquelle zum Kachelschlüssel; ohne Schlüssel keine, und die Kachel zeigt kein Bild.
    /// </summary>
    public static string? Quelle(string schluessel)
    {
        var name = Name(schluessel);
        return name.Length == 0 ? null : ORDNER + name + ".png";
    }

    /// <summary>Die Bildklasse zum Kachelschlüssel; leer ohne Schlüssel.</summary>
    public static string Klasse(string schluessel)
    {
        var name = Name(schluessel);
        return name.Length == 0 ? "" : KLASSE + name.Replace('_', '-');
    }

    /// <summary>Der Dateiname des Bildes: der Schlüssel klein geschrieben, ohne Leerraum.</summary>
    private static string Name(string schluessel) =>
        (schluessel ?? "").Trim().ToLowerInvariant();
}
