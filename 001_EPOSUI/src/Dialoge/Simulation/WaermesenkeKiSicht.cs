namespace EPOS.UI.Dialoge.Simulation;

using KiKern;

/// <summary>
/// Die Sicht des KI-Klappfensters auf die Maske Wärmesenke (<c>Form_Waermesenke</c>): Ziel,
/// Bedarfsart, Zielanlage, Speicher, Ladeprioritäten, Ladegrenze und Einspeisehöhe der gewählten
/// Zeile, gelesen und gesetzt über die Wege des Dialogs. Ein fehlender Weg liest leer und setzt
/// nichts.
/// </summary>
public sealed class WaermesenkeKiSicht
{
    public Func<string>? ZielLesen { get; init; }
    public Action<string?>? ZielSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZielEintraege { get; init; }
    public Func<string>? BedarfsartLesen { get; init; }
    public Action<string?>? BedarfsartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BedarfsartEintraege { get; init; }
    public Func<int?>? ZielanlageLesen { get; init; }
    public Action<int?>? ZielanlageSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ZielanlageEintraege { get; init; }
    public Func<int?>? SpeicherLesen { get; init; }
    public Action<int?>? SpeicherSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? SpeicherEintraege { get; init; }
    public Func<int?>? LadeprioritaetLesen { get; init; }
    public Action<int?>? LadeprioritaetSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? LadeprioritaetEintraege { get; init; }
    public Func<int?>? LadeprioritaetPvLesen { get; init; }
    public Action<int?>? LadeprioritaetPvSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? LadeprioritaetPvEintraege { get; init; }
    public Func<bool>? LadegrenzeAktivLesen { get; init; }
    public Action<bool>? LadegrenzeAktivSetzen { get; init; }
    public Func<double?>? LadegrenzeLesen { get; init; }
    public Action<double?>? LadegrenzeSetzen { get; init; }
    public Func<bool>? EinspeisehoeheAktivLesen { get; init; }
    public Action<bool>? EinspeisehoeheAktivSetzen { get; init; }
    public Func<double?>? EinspeisehoeheLesen { get; init; }
    public Action<double?>? EinspeisehoeheSetzen { get; init; }

    public IReadOnlyList<KiWahleintrag> ZielWahl => ZielEintraege?.Invoke() ?? [];

    /// <summary>Das Ziel der Zeile als gespeicherter Steuerwert aus <see cref="ZielWahl"/>.</summary>
    public string Ziel
    {
        get => ZielLesen?.Invoke() ?? "";
        set => ZielSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> BedarfsartWahl => BedarfsartEintraege?.Invoke() ?? [];

    /// <summary>Die Bedarfsart der Zeile als Steuerwert aus <see cref="BedarfsartWahl"/>.</summary>
    public string Bedarfsart
    {
        get => BedarfsartLesen?.Invoke() ?? "";
        set => BedarfsartSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> ZielanlageWahl => ZielanlageEintraege?.Invoke() ?? [];

    /// <summary>Die Id der Zielanlage (nur bei Sorptionszielen); 0 = keine.</summary>
    public int? Zielanlage
    {
        get => ZielanlageLesen?.Invoke();
        set => ZielanlageSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> SpeicherWahl => SpeicherEintraege?.Invoke() ?? [];

    /// <summary>Die Id des Speichers der Zeile; 0 = keiner.</summary>
    public int? Speicher
    {
        get => SpeicherLesen?.Invoke();
        set => SpeicherSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> LadeprioritaetWahl => LadeprioritaetEintraege?.Invoke() ?? [];

    /// <summary>Die Ladepriorität; 0 = nach Vorgabe.</summary>
    public int? Ladeprioritaet
    {
        get => LadeprioritaetLesen?.Invoke();
        set => LadeprioritaetSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> LadeprioritaetPvWahl => LadeprioritaetPvEintraege?.Invoke() ?? [];

    /// <summary>Die PV-Sonderpriorität; 0 = unverändert.</summary>
    public int? LadeprioritaetPv
    {
        get => LadeprioritaetPvLesen?.Invoke();
        set => LadeprioritaetPvSetzen?.Invoke(value);
    }

    public bool LadegrenzeAktiv
    {
        get => LadegrenzeAktivLesen?.Invoke() ?? false;
        set => LadegrenzeAktivSetzen?.Invoke(value);
    }

    /// <summary>Die eigene Ladeobergrenze in Prozent.</summary>
    public double? Ladegrenze
    {
        get => LadegrenzeLesen?.Invoke();
        set => LadegrenzeSetzen?.Invoke(value);
    }

    public bool EinspeisehoeheAktiv
    {
        get => EinspeisehoeheAktivLesen?.Invoke() ?? false;
        set => EinspeisehoeheAktivSetzen?.Invoke(value);
    }

    public double? Einspeisehoehe
    {
        get => EinspeisehoeheLesen?.Invoke();
        set => EinspeisehoeheSetzen?.Invoke(value);
    }
}
