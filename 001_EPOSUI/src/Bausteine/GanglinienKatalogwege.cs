using WindowsFormsApplication1;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Der Ausgang des Einlesens einer Datei in einen Ganglinienkatalog: gelungen, ob der Fehlschlag
/// ein Fehler (sonst eine Warnung) ist, der Bezeichner des neuen Satzes, die Meldung und das
/// Protokoll.
/// </summary>
public sealed record GanglinienKatalogimport(bool Erfolgreich, bool IstFehler, string Bezeichner, string Meldung, string Protokoll);

/// <summary>
/// Die Wege einer <see cref="GanglinieKatalogseite"/> zu ihrem Katalog (PV-, Solar- oder
/// Stromganglinien): Liste, Verwendung, Löschen, Schloss, Datei wählen und ablegen, Lesen mit
/// Vorschau, Einlesen (mit oder ohne Nennleistung) und die Nennleistung vorschlagen, prüfen und
/// schreiben. Ein fehlender Weg lässt die Handlung aus.
/// </summary>
public sealed class GanglinienKatalogwege
{
    /// <summary>Der Name der Liste in Meldungen, wenn die Seite keinen eigenen hat.</summary>
    public string BildTitel { get; init; } = "";

    /// <summary>Der Ablageordner der Dateien; leer zeigt keinen.</summary>
    public string Ordner { get; init; } = "";

    /// <summary>Warum der Katalog kein Einlesen anbietet; leer, wenn es nichts zu sagen gibt.</summary>
    public string ImportAbgelehnt { get; init; } = "";

    public Func<Task<IReadOnlyList<Katalogfilterzeile>>>? Katalogzeilen { get; init; }

    /// <summary>Je Bezeichner die Projekte, die ihn verwenden.</summary>
    public Func<Task<IReadOnlyDictionary<string, IReadOnlyList<string>>>>? Verwendung { get; init; }

    public Func<string, Task<bool>>? HatProjektzuordnung { get; init; }

    /// <summary>Löscht den Satz des Bezeichners; <c>false</c>, wenn er bleibt.</summary>
    public Func<string, Task<bool>>? Loeschen { get; init; }

    public Schlossweg? Schloss { get; init; }

    /// <summary>Öffnet die Dateiwahl mit dem Filter; liefert den Pfad oder nichts.</summary>
    public Func<string, Task<string?>>? DateiWaehlen { get; init; }

    /// <summary>Legt die gewählte Datei ab.</summary>
    public Func<string, Task<AblageErgebnis>>? Ablegen { get; init; }

    public Func<string, Task<bool>>? MitSystemOeffnen { get; init; }

    /// <summary>Liest die Datei mit den Rückrufen des Importlaufs (Optionen, Protokoll).</summary>
    public Func<string, GanglinienImportRueckrufe, Task<GanglinienImportErgebnis>>? Lesen { get; init; }

    public Func<string, GanglinienImportOptionen, Task<GanglinienVorschau>>? Vorschau { get; init; }

    /// <summary>Liest die Datei ein und legt den Satz an.</summary>
    public Func<string, IProgress<ImportFortschritt>, Task<GanglinienKatalogimport>>? Einlesen { get; init; }

    /// <summary>Einlesen mit der eingegebenen Nennleistung (kWp).</summary>
    public Func<string, double?, IProgress<ImportFortschritt>, Task<GanglinienKatalogimport>>? EinlesenMitNennleistung { get; init; }

    /// <summary>Einlesen der schon gelesenen Reihe mit der Nennleistung.</summary>
    public Func<string, GanglinienImportErgebnis, double?, IProgress<ImportFortschritt>, Task<GanglinienKatalogimport>>? EinlesenGelesen { get; init; }

    /// <summary>Die Nennleistung aus der Datei (Kopf oder Spitze).</summary>
    public Func<string, Task<GanglinienNennleistungsvorschlag>>? NennleistungVorschlagen { get; init; }

    /// <summary>Die Nennleistung aus der gelesenen Reihe.</summary>
    public Func<string, GanglinienImportErgebnis, Task<GanglinienNennleistungsvorschlag>>? NennleistungAusLesung { get; init; }

    /// <summary>Der Hinweis zu Spitze (kW) und Nennleistung (kWp); leer ohne Befund.</summary>
    public Func<double, double?, string>? NennleistungPruefen { get; init; }

    /// <summary>Der Hinweis zur Nennleistung eines vorhandenen Satzes; leer ohne Befund.</summary>
    public Func<string, double?, string>? NennleistungPruefenFuer { get; init; }

    /// <summary>Schreibt die Nennleistung des Satzes nach.</summary>
    public Func<string, double?, Task<GanglinienNennleistungsschrieb>>? NennleistungSchreiben { get; init; }
}

/// <summary>
/// Die Beschriftungen einer <see cref="GanglinieKatalogseite"/>. Alle Texte lassen sich setzen;
/// die Vorgaben sind deutsch. {0} steht, wo genannt, für den Bezeichner.
/// </summary>
public sealed class GanglinienKatalogtexte
{
    public string Ja { get; set; } = "Ja";
    public string Nein { get; set; } = "Nein";
    public string OkKnopf { get; set; } = "OK";
    public string AbbrechenKnopf { get; set; } = "Abbrechen";

    public string ImportTitel { get; set; } = "Ganglinie einlesen";
    public string ImportKnopf { get; set; } = "Einlesen…";
    public string ImportHinweis { get; set; } = "Eine Ganglinie aus einer Datei in den Katalog einlesen";
    public string EinlesenKnopf { get; set; } = "Einlesen";
    public string AnzeigenKnopf { get; set; } = "Anzeigen";
    public string DateiKnopf { get; set; } = "Datei wählen…";
    public string Dateifilter { get; set; } = "CSV- und Excel-Dateien|*.csv;*.txt;*.xlsx";
    public string LabelOrdner { get; set; } = "Ordner:";
    public string LabelDatei { get; set; } = "Datei:";
    public string LabelName { get; set; } = "Name:";

    public string LoeschenKnopf { get; set; } = "Löschen";
    public string LoeschenTitel { get; set; } = "Ganglinie löschen";

    /// <summary>{0} der Bezeichner oder die Bezeichner.</summary>
    public string Loeschfrage { get; set; } = "Soll „{0}“ gelöscht werden?";

    /// <summary>{0} der Bezeichner oder die Bezeichner.</summary>
    public string Geloescht { get; set; } = "„{0}“ wurde gelöscht.";

    /// <summary>{0} der Bezeichner.</summary>
    public string ImProjekt { get; set; } = "„{0}“ wird im Projekt verwendet und kann nicht gelöscht werden.";

    public string Projektzuordnung { get; set; } = "Die Ganglinie ist einem Projekt zugeordnet und kann nicht gelöscht werden.";
    public string Schreibgeschuetzt { get; set; } = "Die Ganglinie ist schreibgeschützt.";

    public string LabelNennleistung { get; set; } = "Nennleistung [kWp]:";
    public string NennleistungTitel { get; set; } = "Nennleistung";
    public string NennleistungKnopf { get; set; } = "Nennleistung…";
    public string NennleistungLeer { get; set; } = "Keine Nennleistung angegeben.";
    public string NennleistungGesperrt { get; set; } = "Die Nennleistung einer ausgelieferten Ganglinie lässt sich nicht ändern.";
    public string NennleistungProjektkopien { get; set; } = "Projekte mit einer Kopie der Ganglinie behalten ihre Nennleistung.";
    public string NennleistungAusKopf { get; set; } = "aus dem Dateikopf";

    /// <summary>{0} die Spitzenleistung der Reihe in kW.</summary>
    public string NennleistungAusSpitze { get; set; } = "aus der Spitzenleistung {0:0.##} kW";
}
