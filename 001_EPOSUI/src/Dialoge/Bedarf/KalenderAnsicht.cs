using System.Collections.Generic;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine Aktivitätsstrecke eines Kalenderbands von Beginn bis Ende.
/// </summary>
public sealed record KalenderBandabschnitt(
    int Beginn,
    int Ende,
    KalenderTagart Art,
    string Quelle,
    KalenderZeilenschluessel Schluessel);

/// <summary>
/// Eine Zeile des Ferienbands mit Name, Beginn und Ende.
/// </summary>
public sealed record KalenderFerienzeile(
    string Name,
    int Beginn,
    int Ende);

/// <summary>
/// Eine Periode mit der Maske der zugehörigen Kalendermitglieder.
/// </summary>
public sealed record KalenderGemeinschaftsperiode(
    KonditionierungPeriode Periode,
    int Maske);

/// <summary>
/// Eine benannte Woche mit ihren Werten.
/// </summary>
public sealed record KalenderBenannteWoche(
    long Id,
    KonditionierungGroesse Groesse,
    string Name,
    double[] Werte);

/// <summary>
/// Eine Warnung über zwei Schlüssel und ihre Größen oben und unten.
/// </summary>
public sealed record KalenderRangwarnung(
    string Erste,
    string Zweite,
    KonditionierungGroesse Oben,
    KonditionierungGroesse Unten);

/// <summary>
/// Die Daten der Kalenderdarstellung.
/// </summary>
public sealed class KalenderAnsicht
{
    /// <summary>
    /// Die Haltungen, die der Auswahlkasten anbietet.
    /// </summary>
    public IReadOnlyList<KalenderWochenprofil> Profile { get; init; } = [];
    /// <summary>
    /// The assignment rows of the calendar; like every list here it defaults to empty, so a view
    /// built without it still shows an empty table rather than failing.
    /// </summary>
    public IReadOnlyList<KalenderZuordnungszeile> Zuordnungen
    {
        get;
        init;
    } = [];
    /// <summary>
    /// The holiday periods shown as rows of the holiday band, each from Beginn to Ende as
    /// day-of-year numbers.
    /// </summary>
    public IReadOnlyList<KalenderFerienzeile> Ferien { get; init; } = [];
    /// <summary>
    /// The grid days of the calendar view; empty by default.
    /// </summary>
    public IReadOnlyList<KalenderRastertag> Raster { get; init; } = [];

    /// <summary>
    /// Die Aktivitätsstrecken der Bandzeilen.
    /// </summary>
    public IReadOnlyList<KalenderBandabschnitt> Band { get; init; } = [];

    /// <summary>
    /// Die Rangwarnungen des Kalenders.
    /// </summary>
    public IReadOnlyList<KalenderRangwarnung> Rangwarnungen { get; init; } = [];

    /// <summary>
    /// The chosen holiday country; null when none is set, since the property has no default.
    /// </summary>
    public string? Feiertagsland { get; init; }

    /// <summary>
    /// Die Wochentage des Wochenendes in der Anzeigenummerierung (Montag = 0).
    /// </summary>
    public IReadOnlyList<int> Wochenendtage { get; init; } = [5, 6];

    /// <summary>
    /// Die Länder, aus denen das Feiertagsland gewählt wird.
    /// </summary>
    public IReadOnlyList<string> Feiertagslaender { get; init; } = [];

    /// <summary>
    /// The rules of the chosen country; empty by default.
    /// </summary>
    public IReadOnlyList<string> Landesregeln { get; init; } = [];

    /// <summary>
    /// Die Feiertage des gewählten Landes.
    /// </summary>
    public IReadOnlyList<KalenderFeiertag> Feiertage { get; init; } = [];

    /// <summary>
    /// Die Tagtypen je Jahrestag.
    /// </summary>
    public IReadOnlyList<EPOS.UI.Bausteine.JahreskalenderTag> Tagtypen { get; init; } = [];

    /// <summary>
    /// Der Wochentag (Montag = 0) des 1. Januar; der Rückfall ist der Sonntag.
    /// </summary>
    public int WochentagErsterJanuar { get; init; } = Kalendertage.WOCHENTAG_RUECKFALL;
}

/// <summary>
/// Ein Feiertag mit Regel, Name und Jahrestag (1..365).
/// </summary>
public sealed record KalenderFeiertag(string Regel, string Name, int Tag, bool Land);
