/*
 * This defines the result of one correction pass over the tap profile catalogue and the default
 * texts of the correction view. The result record carries success, a message, a backup value, the
 * counts of accepted and rejected rows, report lines and an optional plan. Every text is an
 * init-only property, so a caller can override single texts with an object initializer while the
 * rest keep their defaults. Several texts hold composite-format placeholders such as {0} and {1}
 * that must be filled before display.
 */
using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Admin;

/// <summary>Das Ergebnis eines Durchgangs der Berichtigung.</summary>
public sealed record TwwBerichtigungErgebnisDaten(bool Erfolg, string Meldung, string Sicherung,
    int Uebernommen, int Abgelehnt, IReadOnlyList<string> Bericht,
    TwwBerichtigungPlanDaten? Plan = null);

/// <summary>Die Vorgabetexte der Berichtigungsansicht.</summary>
public sealed class TwwBerichtigungTexte
{
    public string Titel { get; init; } = "Berichtigungen des Zapfprofilkatalogs";
    public string Reiter { get; init; } = "Zapfprofilkatalog";
    /// <summary>
    /// This is the singular form with the count fixed at one. `HinweisMehrere` carries the count in
    /// {0} instead, so 3 gives "(3 Zeilen)".
    /// </summary>
    public string HinweisEine { get; init; } =
        "Für den mitgelieferten Zapfprofilkatalog liegt eine Berichtigung vor (1 Zeile).";
    public string HinweisMehrere { get; init; } =
        "Für den mitgelieferten Zapfprofilkatalog liegt eine Berichtigung vor ({0} Zeilen).";
    public string Ansehen { get; init; } = "Ansehen…";
    /// <summary>
    /// {0} takes the edition and {1} the catalogue version, in that order.
    /// </summary>
    public string Einleitung { get; init; } =
        "Der mitgelieferte Zapfprofilkatalog (Fassung {0}, Katalogversion {1}) berichtigt "
        + "Werte ausgelieferter Zeilen. Eigene und abgeleitete Zeilen bleiben unberührt; "
        + "übernommen wird nur, was Sie wählen.";
    public string Folge { get; init; } =
        "Die Ergebnisse der betroffenen Projekte ändern sich beim nächsten Rechenlauf; "
        + "gespeicherte Ergebnisse bleiben bis dahin.";
    public string Leer { get; init; } =
        "Keine Berichtigung offen — der Zapfprofilkatalog entspricht der mitgelieferten Fassung.";
    public string SpalteWahl { get; init; } = "Wahl";
    public string SpalteKatalog { get; init; } = "Katalog";
    public string SpalteZeile { get; init; } = "Zeile";
    public string SpalteAenderung { get; init; } = "Änderung";
    public string SpalteProjekte { get; init; } = "Betroffene Projekte";
    public string SpalteOrt { get; init; } = "Ort";
    public string SpalteSpalte { get; init; } = "Spalte";
    public string SpalteAlt { get; init; } = "Alt";
    public string SpalteNeu { get; init; } = "Neu";
    /// <summary>
    /// {0} is the number of changed values, so 4 gives "4 Werte geändert".
    /// </summary>
    public string Werte { get; init; } = "{0} Werte geändert";
    public string KeinProjekt { get; init; } = "kein Projekt";
    /// <summary>
    /// {0} is the count of projects that use a tap profile.
    /// </summary>
    public string AlleProjekte { get; init; } = "alle Projekte mit Zapfprofil ({0})";
    public string Mittelbar { get; init; } = "mittelbar";
    public string Uebernehmen { get; init; } = "Gewählte übernehmen…";
    public string Ablehnen { get; init; } = "Gewählte nicht übernehmen";
    public string Alles { get; init; } = "Alles übernehmen…";
    public string Spaeter { get; init; } = "Später";
    /// <summary>
    /// {0} is the number of selected rows. The text promises that a database backup is made before
    /// the rows are applied.
    /// </summary>
    public string FrageUebernehmen { get; init; } =
        "{0} Zeile(n) übernehmen? Projekte, die diese Zeilen benutzen, rechnen beim nächsten "
        + "Lauf mit den berichtigten Werten. Vorher wird eine Sicherung der Datenbank angelegt.";
    /// <summary>
    /// {0} is the number of rows not applied, so 2 gives "Nicht übernommen (2)".
    /// </summary>
    public string AbgelehntTitel { get; init; } = "Nicht übernommen ({0})";
    public string AbgelehntHinweis { get; init; } =
        "Diese Zeilen haben Sie in dieser Fassung nicht übernommen; sie werden erst mit einer "
        + "neueren Fassung wieder angeboten.";
    public string Bericht { get; init; } = "Bericht";
    public string Ja { get; init; } = "Ja";
    public string Nein { get; init; } = "Nein";
}
