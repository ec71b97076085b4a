
/*
 * Immutable records that carry ready-made, display-oriented values for a dialog that groups rooms
 * by profile: single room rows, a group hint, a group row that nests its room rows, and an
 * unresolved room with a suggestion. String members default to empty and lists to empty arrays, so
 * only explicitly nullable members can be null unless a caller sets null.
 */
namespace EPOS.UI.Dialoge.Import;

/// <summary>
///     Eine vorbereitete Raumzeile des Profilgruppen-Dialogs.
/// </summary>
public sealed record GebaeudeProfilraumDaten(
        string Kennung,
        string Name,
        string Flaeche,
        string Stand,
        string StandText,
        string ProfilText);

/// <summary>
///     Fertig berechneter Gesamt-Hinweis zu einer Profilgruppe.
/// </summary>
public sealed record GebaeudeProfilhinweisDaten
{
    public string Schluessel { get; init; } = "";
    public string Name { get; init; } = "";
    public IReadOnlyList<string> Raeume { get; init; } = Array.Empty<string>();
    public string Flaeche { get; init; } = "";
    /// <summary>
    /// Nullable, unlike ProfilText, so a missing profile is told apart from its empty display text.
    /// </summary>
    public string? Profil { get; init; }
    public string ProfilText { get; init; } = "";
    public string Begruendung { get; init; } = "";
    public IReadOnlyList<GebaeudeZonenregelDaten> Kandidaten { get; init; } = Array.Empty<GebaeudeZonenregelDaten>();
}

/// <summary>
///     Eine zur Anzeige aufbereitete Profilgruppe-Zeile.
/// </summary>
public sealed record GebaeudeProfilbuendelDaten
{
    public string Schluessel { get; init; } = "";
    public string Anzeigename { get; init; } = "";
    public string Raumart { get; init; } = "";
    public IReadOnlyList<string> Raeume { get; init; } = Array.Empty<string>();
    public string Flaeche { get; init; } = "";
    public string Stand { get; init; } = "";
    public string StandText { get; init; } = "";
    public bool Gemischt { get; init; }
    public string? Profil { get; init; }
    public string ProfilText { get; init; } = "";
    public string Begruendung { get; init; } = "";
    public IReadOnlyList<GebaeudeZonenregelDaten> Kandidaten { get; init; } = Array.Empty<GebaeudeZonenregelDaten>();
    public IReadOnlyList<GebaeudeProfilraumDaten> Raumzeilen { get; init; } = Array.Empty<GebaeudeProfilraumDaten>();
    /// <summary>
    /// Defaults to true, so a row built without setting it counts as heated.
    /// </summary>
    public bool Beheizt { get; init; } = true;

    /// <summary>
    /// Case-sensitive match: "offen" or the default empty Stand give false.
    /// </summary>
    public bool Offen => Stand is "OFFEN" or "OHNE";
}

/// <summary>
/// A single room with its floor and an optional suggested profile.
/// </summary>
public sealed record GebaeudeProfiloffenDaten
{
    public string Kennung { get; init; } = "";
    public string Name { get; init; } = "";
    public string Geschoss { get; init; } = "";
    public string Stand { get; init; } = "";
    /// <summary>
    /// Null means no suggestion; VorschlagText still defaults to empty.
    /// </summary>
    public string? Vorschlag { get; init; }
    public string VorschlagText { get; init; } = "";
    public IReadOnlyList<GebaeudeZonenregelDaten> Kandidaten { get; init; } = Array.Empty<GebaeudeZonenregelDaten>();
}
