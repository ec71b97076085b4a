using KiKern;
using WindowsFormsApplication1;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Sicht des Assistenten auf eine Erzeugermaske mit Projekt- und Katalogzeilen (Heizkessel,
/// BHKW, Pufferspeicher, Stromspeicher): die gewählte Projektzeile, die Zahl der Zeilen, die
/// Einzelwahl (bei genau einer Zeile wählt sie diese), der Übernahmeweg einer Zeile, die Tafel
/// „Alle Daten“ (<see cref="KiDialoge.KATALOGFELD_VORSILBE"/>-Felder) und, beim Pufferspeicher,
/// die Eigenschaftentafel (<see cref="KiDialoge.EIGENSCHAFTEN_VORSILBE"/>-Felder).
/// </summary>
public sealed class ErzeugerProjektKiSicht
{
    /// <summary>Die gewählte Projektzeile; <c>null</c> ohne Wahl.</summary>
    public Func<ErzeugerZeile?>? Zeilenquelle { get; init; }

    /// <summary>Die Zahl der Projektzeilen.</summary>
    public Func<int>? Zeilenzahl { get; init; }

    /// <summary>Die Zeile einer Einzelwahl; wählt bei genau einer Zeile diese.</summary>
    public Func<ErzeugerZeile?>? Einzelwahl { get; init; }

    /// <summary>Übernimmt eine Zeile in die Anlage; <c>null</c>, wenn die Maske keine Übernahme kennt.</summary>
    public Action<ErzeugerZeile>? Uebernommen { get; init; }

    /// <summary>Die Tafel „Alle Daten“ des gewählten Satzes.</summary>
    public AlleDatenTafel? AlleDaten { get; init; }

    /// <summary>Die Eigenschaftentafel; <c>null</c>, wo die Maske keine führt.</summary>
    public IKiFeldtafel? Eigenschaften { get; init; }

    /// <summary>
    /// Warum ein Feld gerade nicht gesetzt werden kann; <c>null</c>, wenn es offen ist. Die Alle-Daten-Felder
    /// folgen dem Sperrgrund ihrer Tafel, die Eigenschaftenfelder brauchen die Eigenschaftentafel.
    /// </summary>
    public string? Sperrgrund(string feld)
    {
        if (string.IsNullOrEmpty(feld)) return null;
        if (feld.StartsWith(KiDialoge.KATALOGFELD_VORSILBE, StringComparison.OrdinalIgnoreCase))
            return AlleDaten is null ? Resource.KI_DLG_ALLE_DATEN_ZU : AlleDaten.Sperrgrund?.Invoke();
        if (feld.StartsWith(KiDialoge.EIGENSCHAFTEN_VORSILBE, StringComparison.OrdinalIgnoreCase)
            || feld.StartsWith(KiDialoge.EIGENSCHAFTEN_FELDVORSILBE, StringComparison.OrdinalIgnoreCase))
            return Eigenschaften is null ? Resource.KI_FELD_GESPERRT : null;
        return null;
    }
}
