namespace EPOS.UI.Dialoge.Import;

/// <summary>
/// Woher der gespeicherte Wert einer Zeile der Wiederimport-Vorschau stammt; danach richtet sich die
/// Marke hinter dem Wert. <see cref="Keine"/> ist die Vorgabe und zeichnet keine Marke.
/// </summary>
public enum WiederimportHerkunft
{
    /// <summary>Ohne Herkunft (neue Zeilen).</summary>
    Keine,
    /// <summary>Der Wert kommt aus der Importdatei.</summary>
    Datei,
    /// <summary>Der Wert wurde von Hand gesetzt.</summary>
    Hand,
    /// <summary>Der Eintrag wurde umgehängt.</summary>
    Umgehaengt,
    /// <summary>Der Eintrag wurde im Programm angelegt.</summary>
    Angelegt,
    /// <summary>Eine von Hand festgehaltene Zone.</summary>
    FestZone,
    /// <summary>Ein von Hand festgehaltenes Bauteil.</summary>
    FestBauteil,
}

/// <summary>Was der Wiederimport mit einer Zeile tut.</summary>
public enum WiederimportWirkung
{
    /// <summary>Der Eintrag ist neu in der Datei und wird angelegt.</summary>
    Neu,
    /// <summary>Der Wert der Datei wird übernommen.</summary>
    Uebernommen,
    /// <summary>Der Wert ist von Hand gesetzt und bleibt.</summary>
    Hand,
    /// <summary>Der Eintrag fehlt in der Datei und wird entfernt.</summary>
    Entfernt,
    /// <summary>Der Eintrag fehlt in der Datei und bleibt stehen.</summary>
    BleibtEntfallend,
    /// <summary>Der im Programm angelegte Eintrag bleibt.</summary>
    BleibtAngelegt,
}
