namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Marke eines Gebäudebereichs in der Bereichsleiste und die Schwere einer Meldung.
/// <see cref="Keine"/> (gleich <see cref="Ohne"/>) ist die Vorgabe: keine Marke.
/// </summary>
public enum Markenart
{
    /// <summary>Keine Marke.</summary>
    Keine,
    /// <summary>Der Bereich ist vollständig.</summary>
    Vollstaendig,
    /// <summary>Es gibt Hinweise (Lücken), aber keinen Fehler.</summary>
    Hinweis,
    /// <summary>Es gibt Fehler.</summary>
    Fehler,
    /// <summary>Das Ergebnis ist gerechnet und aktuell.</summary>
    Gerechnet,
    /// <summary>Das Ergebnis ist gerechnet, die Eingaben haben sich seither geändert.</summary>
    Veraltet,
    /// <summary>Ein Befund, der aus dem Plan (der Importdatei) stammt.</summary>
    Plan,
    /// <summary>Keine Marke (gleichbedeutend mit <see cref="Keine"/>).</summary>
    Ohne = Keine,
}

/// <summary>Woher eine Meldung der Gebäudeprüfung stammt.</summary>
public enum Meldungsquelle
{
    /// <summary>Aus den Eingaben im Dialog.</summary>
    Eingabe,
    /// <summary>Aus dem Import einer IFC-Datei.</summary>
    ImportIfc,
    /// <summary>Aus einer Projektdatei.</summary>
    Projektdatei,
    /// <summary>Aus einer Vorlage.</summary>
    Vorlage,
    /// <summary>Aus einem Bildfeld (Kalender- oder Profilbild).</summary>
    Bildfeld,
    /// <summary>Aus einer Datei (Planwerte).</summary>
    Datei,
    /// <summary>Von Hand gesetzt.</summary>
    Hand,
    /// <summary>Aus dem Regelwerk der Prüfung.</summary>
    Regel,
    /// <summary>Aus der Rechnung.</summary>
    Rechnet,
    /// <summary>Aus dem Datenkern.</summary>
    Datenkern,
}

/// <summary>Wohin der Sprung einer Meldung führt.</summary>
public enum Meldungsziel
{
    /// <summary>In den Bereich (ohne bestimmtes Feld).</summary>
    Bereich,
    /// <summary>Zu einem Feld.</summary>
    Feld,
    /// <summary>In die Gebäudeansicht.</summary>
    Ansicht,
}
