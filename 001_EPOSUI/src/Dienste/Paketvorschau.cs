namespace EPOS.UI.Dienste;

/// <summary>
/// Der Kopf eines Projektpakets vor dem Einlesen: woher es kommt, wann es geschrieben wurde, in
/// welchem Schemastand, welche Varianten es trägt und, bei einer Variante, ihr Stammprojekt. Ein
/// Fehler beim Lesen steht in <see cref="Fehler"/>, die übrigen Angaben sind dann leer.
/// </summary>
public sealed record PaketVorschau(
    string Quellprojekt,
    string Exportdatum,
    int Schemastand,
    IReadOnlyList<string> Varianten,
    string StammQuelle = "",
    string Fehler = "")
{
    /// <summary>Die Vorschau eines Pakets, das sich nicht lesen ließ.</summary>
    public static PaketVorschau Unlesbar(string fehler) => new("", "", 0, Array.Empty<string>(), "", fehler ?? "");
}

/// <summary>Der Ausgang eines Paketimports: die Id des angelegten Projekts (0 bei einem Fehler), der Fehler und der Bericht.</summary>
public sealed record ImportErgebnis(int Id, string Fehler, IReadOnlyList<string> Bericht)
{
    /// <summary>Ein gescheiterter Import mit seinem Grund.</summary>
    public static ImportErgebnis Gescheitert(string fehler) => new(0, fehler ?? "", Array.Empty<string>());
}
