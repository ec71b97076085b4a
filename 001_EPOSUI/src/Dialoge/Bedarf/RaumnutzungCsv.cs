using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Art einer Kategorie von Raumnutzungsprofilen.</summary>
public enum RaumnutzungArt
{
    /// <summary>Eigene Kategorie des Anwenders.</summary>
    Eigen,
    /// <summary>Die mitgelieferten Musterprofile mit Werten.</summary>
    EposMuster,
    /// <summary>Die Profile nach DIN V 18599-10, ohne mitgelieferte Werte.</summary>
    Din18599
}

/// <summary>Eine Kategorie von Raumnutzungsprofilen.</summary>
public sealed record RaumnutzungKategorieDaten(long Id, string Bezeichner, RaumnutzungArt Art, bool Ausgeliefert)
{
    /// <summary>Die Kategorie der Normprofile, in die Normwerte eingelesen werden.</summary>
    public bool IstNorm => Art == RaumnutzungArt.Din18599;
}

/// <summary>Eine gewählte CSV-Datei mit Raumnutzungsprofilen: Name und Inhalt.</summary>
public sealed record RaumnutzungCsvDatei(string Name, string Inhalt);

/// <summary>Wie ein Profil der Datei zum Bestand steht.</summary>
public enum RaumnutzungCsvStand
{
    Neu,
    Vorhanden,
    Abgelehnt
}

/// <summary>Was mit einem Wert der Datei geschieht.</summary>
public enum RaumnutzungCsvMeldungsart
{
    Uebernommen,
    Ignoriert,
    Fehler
}

/// <summary>
/// Ein Profil der Datei in der Vorschau: seine Zeile, Nummer und Bezeichnung, sein Stand und wie
/// viele seiner Werte übernommen, ausgelassen oder fehlerhaft sind.
/// </summary>
public sealed record RaumnutzungCsvProfil(int Zeile, string Nummer, string Bezeichner, RaumnutzungCsvStand Stand,
    int Uebernommen, int Ignoriert, int Fehler, string? Grund = null);

/// <summary>Ein Hinweis zu einer Zelle der Datei.</summary>
public sealed record RaumnutzungCsvHinweis(int Zeile, string Spalte, RaumnutzungCsvMeldungsart Art, string Grund);

/// <summary>
/// Die Vorschau einer geprüften CSV-Datei. Ein Abbruch nennt, warum die Datei gar nicht
/// übernommen werden kann.
/// </summary>
public sealed record RaumnutzungCsvVorschau(IReadOnlyList<RaumnutzungCsvProfil> Profile,
    IReadOnlyList<RaumnutzungCsvHinweis> Hinweise, string? Abbruch = null)
{
    /// <summary>Die Profile, die übernommen werden können (nicht abgelehnt).</summary>
    public int Uebernehmbar => Abbruch is null ? Profile.Count(p => p.Stand != RaumnutzungCsvStand.Abgelehnt) : 0;

    /// <summary>Die Profile, die es in der Zielkategorie schon gibt.</summary>
    public int Vorhanden => Profile.Count(p => p.Stand == RaumnutzungCsvStand.Vorhanden);

    public static RaumnutzungCsvVorschau Abgebrochen(string grund) =>
        new(Array.Empty<RaumnutzungCsvProfil>(), Array.Empty<RaumnutzungCsvHinweis>(), grund);
}

/// <summary>
/// Die Anbindung des CSV-Austauschs der Raumnutzungsprofile; die Dateizugriffe kommen vom Rufer.
/// </summary>
public sealed class RaumnutzungCsvWeg
{
    public Func<Task<RaumnutzungCsvDatei?>>? DateiWaehlen { get; init; }

    /// <summary>Prüft die Datei gegen die Zielkategorie (null: eine neue Kategorie).</summary>
    public Func<RaumnutzungCsvDatei, long?, RaumnutzungCsvVorschau>? Pruefen { get; init; }

    /// <summary>Übernimmt die Datei: Datei, Zielkategorie, Name einer neuen Kategorie, vorhandene ersetzen.</summary>
    public Func<RaumnutzungCsvDatei, long?, string, bool, RaumnutzungErgebnis>? Uebernehmen { get; init; }

    /// <summary>Schreibt die Profile einer Kategorie als CSV-Datei.</summary>
    public Func<long, Task<RaumnutzungErgebnis>>? Exportieren { get; init; }

    public RaumnutzungCsvTexte Texte { get; init; } = new RaumnutzungCsvTexte();
}

/// <summary>Die Texte des CSV-Austauschs der Raumnutzungsprofile.</summary>
public sealed class RaumnutzungCsvTexte
{
    public string KnopfImport { get; init; } = "CSV einlesen…";
    public string KnopfExport { get; init; } = "CSV ausgeben…";
    public string TitelImport { get; init; } = "Raumnutzungsprofile aus CSV einlesen";
    public string TitelExport { get; init; } = "Raumnutzungsprofile als CSV ausgeben";
    /// <summary>{0} ist der Dateiname.</summary>
    public string Datei { get; init; } = "Datei: {0}";
    public string Format { get; init; } =
        "Eine Zeile je Profil: Nummer, Bezeichnung und die Werte in den Spalten der Vorlage, getrennt durch Semikolon.";
    public string Ziel { get; init; } = "Ziel";
    public string NeueKategorie { get; init; } = "neue Kategorie";
    public string NameNeu { get; init; } = "Name der neuen Kategorie";
    public string Kategorie { get; init; } = "Kategorie";
    public string Zeile { get; init; } = "Zeile";
    public string Nummer { get; init; } = "Nummer";
    public string Profil { get; init; } = "Profil";
    public string Stand { get; init; } = "Stand";
    public string Werte { get; init; } = "Werte";
    public string Spalte { get; init; } = "Spalte";
    public string Art { get; init; } = "Art";
    public string Grund { get; init; } = "Grund";
    public string StandNeu { get; init; } = "neu";
    public string StandVorhanden { get; init; } = "vorhanden";
    public string StandAbgelehnt { get; init; } = "abgelehnt";
    /// <summary>{0} übernommene, {1} ausgelassene, {2} fehlerhafte Werte.</summary>
    public string Zaehlung { get; init; } = "{0} übernommen, {1} ausgelassen, {2} fehlerhaft";
    public string Hinweise { get; init; } = "Hinweise";
    public string KeineHinweise { get; init; } = "Alle Werte der Datei sind lesbar.";
    public string Meldungen { get; init; } = "Meldungen";
    public string ArtUebernommen { get; init; } = "übernommen";
    public string ArtIgnoriert { get; init; } = "ausgelassen";
    public string ArtFehler { get; init; } = "Fehler";
    public string TitelVorhanden { get; init; } = "Profile schon vorhanden";
    /// <summary>{0} ist die Zahl der schon vorhandenen Profile.</summary>
    public string FrageVorhanden { get; init; } =
        "{0} Profil(e) der Datei gibt es in der Kategorie schon. Ersetzen oder überspringen?";
    public string KnopfUebernehmen { get; init; } = "Übernehmen";
    public string KnopfErsetzen { get; init; } = "Ersetzen";
    public string KnopfUeberspringen { get; init; } = "Überspringen";
    public string KnopfSpeichern { get; init; } = "Speichern";
    public string KnopfAbbrechen { get; init; } = "Abbrechen";
    public string SperreNichts { get; init; } = "Die Datei enthält kein übernehmbares Profil.";
    public string SperreName { get; init; } = "Bitte einen Namen für die neue Kategorie angeben.";
}
