namespace WindowsFormsApplication1;

/// <summary>
/// Das Format, in dem der Gebäudeimport eine Datei liest, erkannt an der Dateiendung:
/// IFC (.ifc), gbXML (.xml, .gbxml) und die Projektdatei des CAD-Programms (.sqproj).
/// </summary>
internal sealed record GebaeudeImportProfil(string Format, string Endung)
{
    private static readonly GebaeudeImportProfil[] PROFILE =
    {
        new("IFC", ".ifc"),
        new("GBXML", ".xml"),
        new("GBXML", ".gbxml"),
        new("SQPROJ", ".sqproj"),
    };

    /// <summary>Das Profil zur Endung des Pfads (ohne Rücksicht auf Groß-/Kleinschreibung); null bei unbekannter Endung.</summary>
    internal static GebaeudeImportProfil FuerDatei(string pfad)
    {
        var endung = System.IO.Path.GetExtension(GebaeudeQuelle.NurName(pfad ?? "").Trim());
        return PROFILE.FirstOrDefault(p => string.Equals(p.Endung, endung, StringComparison.OrdinalIgnoreCase));
    }
}
