namespace WindowsFormsApplication1;

/// <summary>Die Stufe eines <see cref="FlottenHinweis"/>; sie entscheidet, ob der Hinweis nur
/// informiert, warnt, ein Problem meldet oder die Auslegung sperrt.</summary>
public enum FlottenHinweisStufe
{
    /// <summary>Nur zur Information.</summary>
    Hinweis,
    /// <summary>Eine Warnung; die Auslegung läuft.</summary>
    Warnung,
    /// <summary>Ein Problem am Ergebnis.</summary>
    Problem,
    /// <summary>Die Auslegung kann nicht laufen.</summary>
    Sperre,
}

/// <summary>Die Kennung eines <see cref="FlottenHinweis"/>.</summary>
public enum FlottenHinweisKennung
{
    /// <summary>Es liegt keine Prognose vor.</summary>
    PrognoseFehlt,
    /// <summary>Der Prognose fehlt die Richtung (Bezug oder Einspeisung).</summary>
    PrognoseRichtungUnbelegt,
}

/// <summary>Woher das Spitzenziel einer Flotte stammt.</summary>
public enum FlottenPeakZielHerkunft
{
    /// <summary>Aus dem Lastgang hergeleitet.</summary>
    Lastgang,
    /// <summary>Rückfall ohne verwertbaren Lastgang.</summary>
    Rueckfall,
    /// <summary>Der gespeicherte Wert.</summary>
    Gespeichert,
}
