/*
 * Two immutable option records. SorptionWahlen holds integer code lists, defaults and thresholds,
 * a ready-made Vorgabe instance and an NH3 check. SorptionAnlageGaben carries id/name lists,
 * source candidates and optional callbacks that derive messages or lists from
 * KaeltemaschineAnlageDaten.
 */
using System;
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Erzeuger;

public sealed record SorptionWahlen(
    IReadOnlyList<int> FreigegebeneBauarten,
    IReadOnlyList<int> AdsorptionBauarten,
    IReadOnlyList<int> FreigegebeneMedien,
    int BauartVorgabe,
    int MediumVorgabe,
    int HerkunftTypkennfeld,
    int AdsorptionMindestpunkte,
    int GeraeteartAbsorption)
{
    /// <summary>
    /// A default of -1 lies outside the non-negative codes used in Vorgabe.
    /// </summary>
    public int MediumDirekt { get; init; } = -1;

    public IReadOnlyList<int> DirektBauarten { get; init; } = Array.Empty<int>();

    public int BauartZweistufig { get; init; } = -1;

    public double BrennerVorgabe { get; init; } = 0.9;

    public int BauartNh3 { get; init; } = -1;

    public int Nh3Mindestpunkte { get; init; } = 6;

    public IReadOnlyList<int> Nh3GesperrteHerkuenfte { get; init; } = Array.Empty<int>();

    public int HerkunftDatenblatt { get; init; } = 1;

    /// <summary>
    /// One shared static instance, built once. A with-expression derives variants and keeps the
    /// unchanged lists shared by reference.
    /// </summary>
    public static SorptionWahlen Vorgabe { get; } = new(
        FreigegebeneBauarten: new[] { 0, 1, 2, 3, 4 },
        AdsorptionBauarten: new[] { 3, 4 },
        FreigegebeneMedien: new[] { 0, 3 },
        BauartVorgabe: 0,
        MediumVorgabe: 0,
        HerkunftTypkennfeld: 0,
        AdsorptionMindestpunkte: 5,
        GeraeteartAbsorption: 6
    )
    {
        // HerkunftDatenblatt is set to 1 here, the same as its default.
        MediumDirekt = 3,
        DirektBauarten = new[] { 0, 1, 2 },
        BauartZweistufig = 1,
        BauartNh3 = 2,
        Nh3GesperrteHerkuenfte = new[] { 0, 3 },
        HerkunftDatenblatt = 1
    };

    /// <summary>
    /// A null or negative argument yields false, so a BauartNh3 left at -1 never matches. With
    /// Vorgabe, IstNh3(2) is true, while IstNh3(null) and IstNh3(-1) are false.
    /// </summary>
    public bool IstNh3(int? bauart) => bauart is >= 0 && bauart.Value == BauartNh3;
}

public sealed record SorptionQuellwahl(int AnlagenId, string Name, bool Kessel);

public sealed record SorptionAnlageGaben(
    IReadOnlyList<(int Id, string Name)> Traeger,
    IReadOnlyList<SorptionQuellwahl> Kandidaten)
{
    /// <summary>Ohne Träger und ohne Quellkandidaten.</summary>
    public static SorptionAnlageGaben Leer { get; } =
        new(Array.Empty<(int Id, string Name)>(), Array.Empty<SorptionQuellwahl>());

    /// <summary>
    /// The list properties default to empty arrays, so readers can enumerate them without null
    /// checks.
    /// </summary>
    public IReadOnlyList<(int Id, string Name)> Puffer { get; init; } = Array.Empty<(int Id, string Name)>();
    public IReadOnlyList<string> PufferHinweise { get; init; } = Array.Empty<string>();
    /// <summary>
    /// The Func properties default to null, so callers must check them before invoking.
    /// </summary>
    public Func<KaeltemaschineAnlageDaten, string>? PufferPruefung { get; init; }
    public Func<bool, IReadOnlyList<(int Id, string Name)>>? Profile { get; init; }
    public Func<KaeltemaschineAnlageDaten, (string Inhalt, string Fehlertyp)>? AbwaermeMeldung { get; init; }
    public Func<bool, int, IReadOnlyDictionary<string, object>>? QuellprofilGaben { get; init; }
    public IReadOnlyCollection<int> BrennstoffTraeger { get; init; } = Array.Empty<int>();
    public Func<KaeltemaschineAnlageDaten, (string Inhalt, string Fehlertyp)>? DirektMeldung { get; init; }
    public Func<KaeltemaschineAnlageDaten, IReadOnlyList<string>>? Nh3Meldung { get; init; }
}
