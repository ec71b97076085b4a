namespace EPOS.UI.Dialoge.Simulation;

using KiKern;

/// <summary>
/// Die Sicht des KI-Klappfensters auf die Maske Quellprofil (<c>Form_Quellprofil</c>):
/// Bezeichnung, Beschreibung, Betriebsart, Profil und die Monatswerte, gelesen und gesetzt über
/// die Wege des Dialogs. Ein fehlender Weg liest leer und setzt nichts.
/// </summary>
public sealed class QuellprofilKiSicht
{
    public Func<string>? BezeichnungLesen { get; init; }
    public Action<string?>? BezeichnungSetzen { get; init; }
    public Func<string>? BeschreibungLesen { get; init; }
    public Action<string?>? BeschreibungSetzen { get; init; }
    public Func<string>? BetriebsartLesen { get; init; }
    public Action<string>? BetriebsartSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? BetriebsartEintraege { get; init; }
    public Func<int?>? ProfilLesen { get; init; }
    public Action<int?>? ProfilSetzen { get; init; }
    public Func<IReadOnlyList<KiWahleintrag>>? ProfilEintraege { get; init; }
    /// <summary>Die Monatswerte; <c>null</c> außerhalb des Monatsmodus.</summary>
    public Func<double?[]?>? MonatswerteLesen { get; init; }
    /// <summary>Setzt die Monatswerte; der Dialog lehnt es außerhalb des Monatsmodus ab.</summary>
    public Action<double?[]>? MonatswerteSetzen { get; init; }

    public string Bezeichnung
    {
        get => BezeichnungLesen?.Invoke() ?? "";
        set => BezeichnungSetzen?.Invoke(value);
    }

    public string Beschreibung
    {
        get => BeschreibungLesen?.Invoke() ?? "";
        set => BeschreibungSetzen?.Invoke(value);
    }

    public IReadOnlyList<KiWahleintrag> BetriebsartWahl => BetriebsartEintraege?.Invoke() ?? [];

    /// <summary>Die Betriebsart als gespeicherte Zeichenkette aus <see cref="BetriebsartWahl"/>.</summary>
    public string Betriebsart
    {
        get => BetriebsartLesen?.Invoke() ?? "";
        set => BetriebsartSetzen?.Invoke(value ?? "");
    }

    public IReadOnlyList<KiWahleintrag> ProfilWahl => ProfilEintraege?.Invoke() ?? [];

    /// <summary>Die Id des gewählten Profils; 0 = neues Profil.</summary>
    public int? Profil
    {
        get => ProfilLesen?.Invoke();
        set => ProfilSetzen?.Invoke(value);
    }

    /// <summary>Die zwölf Monatswerte; ein leerer Eintrag lässt den Monat stehen.</summary>
    public double?[]? Monatswerte
    {
        get => MonatswerteLesen?.Invoke();
        set { if (value != null) MonatswerteSetzen?.Invoke(value); }
    }
}
