using System.Globalization;

namespace WindowsFormsApplication1;

/// <summary>
/// Aufgelöstes Planprofil: Katalognummer (falls vorhanden), Name und die
/// Angabe, ob das Profil nicht im Katalog steht.
/// </summary>
internal sealed record Planprofil(
    long? Id,
    string Name,
    bool NichtImKatalog = false)
{
    /// <summary>
    /// Befundcode für ein Profil, das nicht im Katalog steht.
    /// </summary>
    internal const string BEFUND_NICHT_IM_KATALOG = "NUTZUNG_NICHT_IM_KATALOG";

    /// <summary>
    /// Präfix des Profilschlüssels vor der Katalognummer.
    /// </summary>
    internal const string SCHLUESSEL_PRAEFIX = "#";

    /// <summary>
    /// Schlüssel des Profils: Präfix und Katalognummer, ohne Nummer der Name.
    /// </summary>
    internal string Schluessel => Id is { } n
        ? SCHLUESSEL_PRAEFIX + n.ToString(CultureInfo.InvariantCulture)
        : Name;

    /// <summary>
    /// Name is declared non-nullable, but a null can still arrive through the constructor, so
    /// ToString returns an empty string in that case.
    /// </summary>
    public override string ToString() => Name ?? "";
}
