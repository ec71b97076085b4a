/*
 * Presents the properties of one envelope surface as a flat set of properties whose values live
 * elsewhere: every value is read through a reading delegate and written through a setting
 * delegate, all assigned once by object initialiser. Choice-type values are int? keys, and the
 * entries to pick from come from matching list delegates exposed as the properties ending in Wahl.
 * A missing delegate is no error: numbers and keys then read as null, text as an empty string and
 * lists as empty, while setters drop the value. Auffrischen and Pruefen are handed through as bare
 * delegates for the caller to invoke.
 */
using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die KI-Sicht von Blatt D: die Eigenschaftszeilen einer Hüllfläche,
/// gelesen und gesetzt über Zugriffsfunktionen.
/// </summary>
public sealed class BlattDKiSicht
{
    // Hülle: Geometrie
    public IReadOnlyList<KiWahleintrag> ArtWahl => ArtEintraege?.Invoke() ?? [];
    /// <summary>
    /// Art stores an int? key meant to match an entry of ArtWahl; the key is forwarded without any
    /// check against that list.
    /// </summary>
    public Func<int?> ArtLesen { get; init; }
    public Action<int?> ArtSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> ArtEintraege { get; init; }

    public Func<string> BezeichnungLesen { get; init; }
    public Action<string> BezeichnungSetzen { get; init; }

    /// <summary>
    /// Numeric values use double? so that null can carry "no value" in both directions: a read with
    /// no delegate gives null, and setting null passes null on to the setting delegate.
    /// </summary>
    public Func<double?> FlaecheLesen { get; init; }
    public Action<double?> FlaecheSetzen { get; init; }

    public Func<double?> AzimutLesen { get; init; }
    public Action<double?> AzimutSetzen { get; init; }

    public Func<double?> NeigungLesen { get; init; }
    public Action<double?> NeigungSetzen { get; init; }

    public Func<int?> RandLesen { get; init; }
    public Action<int?> RandSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> RandEintraege { get; init; }
    /// <summary>
    /// Same pattern as ArtWahl, but declared after its delegates; the order of members has no
    /// effect.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> RandbedingungWahl => RandEintraege?.Invoke() ?? [];

    // Hülle: Beschaffenheit
    public Func<double?> GWertLesen { get; init; }
    public Action<double?> GWertSetzen { get; init; }

    public Func<double?> RahmenLesen { get; init; }
    public Action<double?> RahmenSetzen { get; init; }

    public Func<double?> VerschattungLesen { get; init; }
    public Action<double?> VerschattungSetzen { get; init; }

    public Func<double?> PsiLLesen { get; init; }
    public Action<double?> PsiLSetzen { get; init; }

    public Func<double?> AbsorptionLesen { get; init; }
    public Action<double?> AbsorptionSetzen { get; init; }

    public Func<double?> EmissionLesen { get; init; }
    public Action<double?> EmissionSetzen { get; init; }

    public Func<double?> UWertLesen { get; init; }
    public Action<double?> UWertSetzen { get; init; }

    public Func<int?> AufbauLesen { get; init; }
    public Action<int?> AufbauSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> AufbauEintraege { get; init; }
    public IReadOnlyList<KiWahleintrag> AufbauWahl => AufbauEintraege?.Invoke() ?? [];

    /// <summary>
    /// Die Herkunft des U-Wertes; leer, wenn keine vorliegt.
    /// </summary>
    public Func<string> UHerkunftLesen { get; init; }
    /// <summary>
    /// Read-only: there is no setting delegate, and an empty string stands both for an unset
    /// delegate and for a missing origin.
    /// </summary>
    public string UHerkunft => UHerkunftLesen?.Invoke() ?? "";

    /// <summary>
    /// Der Temperaturfaktor der Fläche und seine Herkunft.
    /// </summary>
    public Func<double?> TemperaturfaktorLesen { get; init; }
    public Action<double?> TemperaturfaktorSetzen { get; init; }
    public Func<string> TemperaturfaktorHerkunftLesen { get; init; }

    public double? Temperaturfaktor
    {
        get => TemperaturfaktorLesen?.Invoke();
        set => TemperaturfaktorSetzen?.Invoke(value);
    }
    /// <summary>
    /// Like UHerkunft, this origin can only be read, while the factor itself is writable through
    /// Temperaturfaktor.
    /// </summary>
    public string TemperaturfaktorHerkunft =>
        TemperaturfaktorHerkunftLesen?.Invoke() ?? "";

    // Sonnenschutz: Abminderungsfaktoren, Steuerung, Schwelle, Heiztag und Automatik.
    public Func<double?> SsFcDirektLesen { get; init; }
    public Action<double?> SsFcDirektSetzen { get; init; }
    public Func<double?> SsFcDiffusLesen { get; init; }
    public Action<double?> SsFcDiffusSetzen { get; init; }

    public Func<int?> SsSteuerungLesen { get; init; }
    public Action<int?> SsSteuerungSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> SsSteuerungEintraege { get; init; }

    public Func<double?> SsSchwelleLesen { get; init; }
    public Action<double?> SsSchwelleSetzen { get; init; }

    /// <summary>
    /// Die Herkunft der Sonnenschutz-Angaben; leer, wenn keine vorliegt.
    /// </summary>
    public Func<string> SsHerkunftLesen { get; init; }

    public Func<int?> SsHeiztagLesen { get; init; }
    public Action<int?> SsHeiztagSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> SsHeiztagEintraege { get; init; }

    public Func<int?> SsAutomatikLesen { get; init; }
    public Action<int?> SsAutomatikSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> SsAutomatikEintraege { get; init; }

    public double? SonnenschutzFcDirekt
    {
        get => SsFcDirektLesen?.Invoke();
        set => SsFcDirektSetzen?.Invoke(value);
    }
    public double? SonnenschutzFcDiffus
    {
        get => SsFcDiffusLesen?.Invoke();
        set => SsFcDiffusSetzen?.Invoke(value);
    }
    public int? SonnenschutzSteuerung
    {
        get => SsSteuerungLesen?.Invoke();
        set => SsSteuerungSetzen?.Invoke(value);
    }
    /// <summary>
    /// Each sunshade choice (Steuerung, Heiztag, Automatik) pairs an int? key property with a list
    /// property computed anew on every read.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> SonnenschutzSteuerungWahl =>
        SsSteuerungEintraege?.Invoke() ?? [];
    public double? SonnenschutzSchwelle
    {
        get => SsSchwelleLesen?.Invoke();
        set => SsSchwelleSetzen?.Invoke(value);
    }
    public string SonnenschutzHerkunft => SsHerkunftLesen?.Invoke() ?? "";
    public int? SonnenschutzHeiztag
    {
        get => SsHeiztagLesen?.Invoke();
        set => SsHeiztagSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> SonnenschutzHeiztagWahl =>
        SsHeiztagEintraege?.Invoke() ?? [];
    public int? SonnenschutzAutomatik
    {
        get => SsAutomatikLesen?.Invoke();
        set => SsAutomatikSetzen?.Invoke(value);
    }
    public IReadOnlyList<KiWahleintrag> SonnenschutzAutomatikWahl =>
        SsAutomatikEintraege?.Invoke() ?? [];

    /// <summary>
    /// Die Zone, der die Fläche zugeordnet ist, mit ihrer Wahlliste.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> ZuordnungWahl => ZuordnungEintraege?.Invoke() ?? [];
    public Func<int?> ZuordnungLesen { get; init; }
    public Action<int?> ZuordnungSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> ZuordnungEintraege { get; init; }

    /// <summary>
    /// Die Nachbarzone der Fläche mit ihrer Wahlliste.
    /// </summary>
    public IReadOnlyList<KiWahleintrag> NachbarzoneWahl =>
        NachbarzoneEintraege?.Invoke() ?? [];
    public Func<int?> NachbarzoneLesen { get; init; }
    public Action<int?> NachbarzoneSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>> NachbarzoneEintraege { get; init; }

    /// <summary>
    /// Unlike the value properties, Auffrischen has no null-tolerant wrapper; calling it directly
    /// while unset throws NullReferenceException, so it needs a null-conditional call.
    /// </summary>
    public Action Auffrischen { get; init; }

    public int? Nachbarzone
    {
        get => NachbarzoneLesen?.Invoke();
        set => NachbarzoneSetzen?.Invoke(value);
    }

    public int? Zuordnung
    {
        get => ZuordnungLesen?.Invoke();
        set => ZuordnungSetzen?.Invoke(value);
    }

    /// <summary>
    /// Pruefen is likewise a bare delegate, and its string result reaches the caller without the
    /// empty-string fallback the text properties apply.
    /// </summary>
    public Func<string> Pruefen { get; init; }

    /// <summary>
    /// Example: with ArtLesen returning 3 and ArtSetzen unset, Art reads 3 and Art = 5 is silently
    /// dropped, so the next read still gives whatever ArtLesen yields.
    /// </summary>
    public int? Art
    {
        get => ArtLesen?.Invoke();
        set => ArtSetzen?.Invoke(value);
    }
    /// <summary>
    /// Bezeichnung is the only text value here that is both readable and writable; reads fall back
    /// to an empty string.
    /// </summary>
    public string Bezeichnung
    {
        get => BezeichnungLesen?.Invoke() ?? "";
        set => BezeichnungSetzen?.Invoke(value);
    }
    public double? Flaeche
    {
        get => FlaecheLesen?.Invoke();
        set => FlaecheSetzen?.Invoke(value);
    }
    public double? Azimut
    {
        get => AzimutLesen?.Invoke();
        set => AzimutSetzen?.Invoke(value);
    }
    public double? Neigung
    {
        get => NeigungLesen?.Invoke();
        set => NeigungSetzen?.Invoke(value);
    }
    public int? Randbedingung
    {
        get => RandLesen?.Invoke();
        set => RandSetzen?.Invoke(value);
    }

    public double? GWert
    {
        get => GWertLesen?.Invoke();
        set => GWertSetzen?.Invoke(value);
    }
    public double? Rahmenanteil
    {
        get => RahmenLesen?.Invoke();
        set => RahmenSetzen?.Invoke(value);
    }
    public double? Verschattung
    {
        get => VerschattungLesen?.Invoke();
        set => VerschattungSetzen?.Invoke(value);
    }
    public double? PsiL
    {
        get => PsiLLesen?.Invoke();
        set => PsiLSetzen?.Invoke(value);
    }
    public double? AbsorptionsgradSolar
    {
        get => AbsorptionLesen?.Invoke();
        set => AbsorptionSetzen?.Invoke(value);
    }
    public double? Emissionsgrad
    {
        get => EmissionLesen?.Invoke();
        set => EmissionSetzen?.Invoke(value);
    }
    public double? UWert
    {
        get => UWertLesen?.Invoke();
        set => UWertSetzen?.Invoke(value);
    }
    /// <summary>
    /// Aufbau is a key into AufbauWahl, read and set the same way as Art.
    /// </summary>
    public int? Aufbau
    {
        get => AufbauLesen?.Invoke();
        set => AufbauSetzen?.Invoke(value);
    }
}
