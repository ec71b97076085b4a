namespace EPOS.UI.Bausteine;

/// <summary>Der Zustandspunkt einer <see cref="Kachel"/>: der Teil ist belegt oder leer.</summary>
public enum Kachelstand
{
    /// <summary>Der Teil ist belegt.</summary>
    An,

    /// <summary>Der Teil ist leer; der Punkt ist ausgegraut.</summary>
    Aus,
}

/// <summary>Wo eine Erzeugerkachel steht: im Angebot oder in die Anlage aufgenommen.</summary>
public enum Kachelzustand
{
    /// <summary>Die Kachel wird angeboten, ist aber nicht Teil der Anlage.</summary>
    Verfuegbar,

    /// <summary>Die Kachel ist Teil der Anlage.</summary>
    Aufgenommen,
}

/// <summary>Die Farbe eines Chips auf einer Erzeugerkachel.</summary>
public enum ChipStil
{
    /// <summary>Ohne eigene Farbe.</summary>
    Neutral,

    /// <summary>Eine Wärmequelle.</summary>
    Quelle,

    /// <summary>Eine Wärmequelle in Kaskade, gestrichelt.</summary>
    QuelleKaskade,

    /// <summary>Eine Wärmesenke.</summary>
    Senke,

    /// <summary>Eine Fläche (Kollektor, Modul).</summary>
    Flaeche,

    /// <summary>Etwas verdient Aufmerksamkeit.</summary>
    Warnung,

    /// <summary>Etwas stimmt nicht.</summary>
    Fehler,
}

/// <summary>Welchen Editor der Doppelklick auf einen Chip öffnet.</summary>
public enum ChipZiel
{
    /// <summary>Der Chip ist kein Knopf.</summary>
    Keiner,

    /// <summary>Die Wärmesenke der Anlage.</summary>
    Senke,

    /// <summary>Die zweite Wärmesenke der Anlage.</summary>
    Zweitsenke,

    /// <summary>Der Betriebsmodus.</summary>
    Modus,

    /// <summary>Die Priorität der Wärmepumpe.</summary>
    Prioritaet,

    /// <summary>Die Wärmequelle.</summary>
    Quelle,

    /// <summary>Eine Linie im Bild; öffnet keinen Editor.</summary>
    Linie,

    /// <summary>Andere Schreibweise von <see cref="Keiner"/>.</summary>
    Keines = Keiner,
}
