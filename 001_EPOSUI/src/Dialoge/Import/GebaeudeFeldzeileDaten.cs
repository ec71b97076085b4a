namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Eine Zeile der Feldabstimmung im Gebäudeimport: ein Zielfeld des Gebäudes mit dem gelesenen
/// (oder von Hand gesetzten) Wert, seiner Herkunft und seinem Beleg, der Vorgabe zum Vergleich
/// und dem Haken, ob der Wert übernommen wird. Leere Texte stehen als "".
/// </summary>
public sealed record GebaeudeFeldzeileDaten
{
    /// <summary>Der Schlüssel des Zielfelds; eindeutig unter den Zeilen.</summary>
    public string Zielfeld { get; init; } = "";
    /// <summary>Die Gruppe, unter der die Zeile steht.</summary>
    public string Gruppe { get; init; } = "";
    /// <summary>Die Bezeichnung des Felds.</summary>
    public string Feld { get; init; } = "";
    /// <summary>Der Zahlenwert; leer ohne Wert oder bei Textfeldern.</summary>
    public double? Wert { get; init; }
    /// <summary>Der Wert als Anzeigetext (für nicht eingebbare Zeilen).</summary>
    public string WertText { get; init; } = "";
    /// <summary>Der Wert eines Textfelds; leer bei Zahlenfeldern.</summary>
    public string? Textwert { get; init; }
    public string Einheit { get; init; } = "";
    /// <summary>Ob der Wert von Hand eingegeben werden darf.</summary>
    public bool Eingebbar { get; init; }
    /// <summary>Ob der Wert übernommen wird.</summary>
    public bool Haken { get; init; }
    /// <summary>Ob der Haken geändert werden darf.</summary>
    public bool HakenSetzbar { get; init; }
    /// <summary>Die Kennung der Herkunft (etwa DATEI, VORGABE, MANUELL).</summary>
    public string? HerkunftSchluessel { get; init; }
    public string HerkunftText { get; init; } = "";
    /// <summary>Die Fundstelle des Werts in der Datei.</summary>
    public string Beleg { get; init; } = "";
    /// <summary>Die Vorgabe des Felds als Anzeigetext.</summary>
    public string Vorgabe { get; init; } = "";
    /// <summary>Woher die Vorgabe stammt.</summary>
    public string VorgabeBeleg { get; init; } = "";
    /// <summary>Die Farbmarke einer Abweichung.</summary>
    public GebaeudeZeilenmarkierung Markierung { get; init; }
}

/// <summary>Die Farbmarke einer Abstimmungszeile: keine, gelb (auffällig) oder rot (abweichend).</summary>
public enum GebaeudeZeilenmarkierung
{
    Keine,
    Gelb,
    Rot,
}
