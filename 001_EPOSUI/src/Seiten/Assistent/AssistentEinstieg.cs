namespace EPOS.UI.Seiten.Assistent;

/// <summary>
/// Womit der Projektassistent beginnt: mit einem bestehenden Projekt oder mit der Neuanlage,
/// die auf dem Projektkopf beginnt und dort bleibt.
/// </summary>
public enum AssistentEinstieg
{
    /// <summary>Ein bestehendes Projekt wird bearbeitet; alle Seiten stehen offen.</summary>
    Bestand,

    /// <summary>Ein neues Projekt wird angelegt; nur der Projektkopf ist offen.</summary>
    Neuanlage
}
