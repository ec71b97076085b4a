using System;

namespace EPOS.UI.Seiten.Berichte;

/// <summary>
/// Die Sicht der KI auf die Energieseite: der Schalter „nur Unterschiede“ und die nur lesbaren
/// Texte des Ergebnisvergleichs und der Zusammenfassung.
/// </summary>
public sealed class EnergieSeiteKiSicht
{
    public Func<bool>? NurUnterschiedeLesen { get; init; }
    public Action<bool>? NurUnterschiedeSetzen { get; init; }
    public Func<string>? ErgebnisseLesen { get; init; }
    public Func<string>? ZusammenfassungLesen { get; init; }

    public bool NurUnterschiede { get => NurUnterschiedeLesen?.Invoke() ?? false; set => NurUnterschiedeSetzen?.Invoke(value); }

    /// <summary>Der Ergebnisvergleich als Text.</summary>
    public string Ergebnisvergleich => ErgebnisseLesen?.Invoke() ?? "";

    /// <summary>Die Zusammenfassung (Matrix und Kacheln) als Text.</summary>
    public string Zusammenfassung => ZusammenfassungLesen?.Invoke() ?? "";
}
