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
    /// <summary>Das Peakziel liegt unter dem Maximum der Tagesminima der Last.</summary>
    PeakzielUnterTagesminimum,
    /// <summary>Das Peakziel liegt über der größten Last der Referenzreihe.</summary>
    PeakzielUeberReferenzspitze,
    /// <summary>Der jährliche Betriebsaufwand liegt unter einem Tausendstel der Investition.</summary>
    BetriebskostenSehrNiedrig,
    /// <summary>Für Einheiten ohne eigene Kosten ist kein Betriebskostensatz gepflegt.</summary>
    BetriebskostenFehlen,
    /// <summary>Der Start-Ladezustand liegt auf dem SoC-Minimum.</summary>
    StartSocAufMinimum,
    /// <summary>Ein Punkt der Lebensdauerkurve taugt nicht.</summary>
    RainflowUngueltig,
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
