using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Eine Meldungszeile, nach Meldungstext zusammengefasst. Sie umfasst die
/// zugehörigen Fundstellen und Einzelmeldungen.
/// </summary>
/// <param name="Kennung">Kennzeichnung der Meldungszeile.</param>
public sealed record GebaeudeMeldungszeile(
    WarnStufe Stufe,
    string Stufentext,
    string Text,
    string Kennung,
    IReadOnlyList<string> Fundstellen,
    IReadOnlyList<GebaeudeImportMeldung> Einzelmeldungen)
{
    /// <summary>Wie viele Einzelmeldungen diese Zeile umfasst.</summary>
    public int Anzahl => Einzelmeldungen.Count;
}

/// <summary>
/// Alle Meldungen einer Art, nach Meldungstext zusammengefasst.
/// </summary>
/// <param name="Kennung">Kennzeichnung der Meldungsart.</param>
public sealed record GebaeudeMeldungsartDaten(
    string Kennung,
    WarnStufe Stufe,
    string Stufentext,
    string Bezeichnung,
    IReadOnlyList<GebaeudeMeldungszeile> Zeilen)
{
    /// <summary>Anzahl sämtlicher Einzelmeldungen dieser Art.</summary>
    public int Anzahl => Zeilen.Sum(z => z.Anzahl);
}
