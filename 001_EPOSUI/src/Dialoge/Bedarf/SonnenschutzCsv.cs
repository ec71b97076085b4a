using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Eine gewählte CSV-Datei der Sonnenschutz-Stammdaten: der angezeigte Dateiname und der
/// gelesene Inhalt.
/// </summary>
public sealed record SonnenschutzCsvDatei(string Name, string Inhalt);

/// <summary>
/// Eine Meldung der CSV-Prüfung: Zeile der Datei (0 oder kleiner: keine einzelne Zeile), Art und
/// Text.
/// </summary>
public sealed record SonnenschutzCsvMeldung(int Zeile, string Art, string Text);

/// <summary>
/// Die Vorschau einer geprüften CSV-Datei: ob sie eingelesen werden darf, wie viele Zeilen einen
/// Katalogsatz treffen, wie viele davon einen Wert mitbringen und wie viele abgelehnt sind.
/// </summary>
public sealed record SonnenschutzCsvVorschauDaten(
    bool Ok,
    string Meldung,
    int Treffer,
    int MitWert,
    IReadOnlyList<SonnenschutzCsvMeldung> Meldungen)
{
    /// <summary>Abgelehnt sind die Zeilen mit einer Meldung, die keine bloße Auslassung ist.</summary>
    public int Abgelehnt => Meldungen.Count(m => !string.Equals(m.Art, "Ignoriert", StringComparison.Ordinal));

    /// <summary>Eine Vorschau, die das Einlesen sperrt.</summary>
    public static SonnenschutzCsvVorschauDaten Fehler(string meldung,
        IReadOnlyList<SonnenschutzCsvMeldung>? meldungen = null) =>
        new(false, meldung ?? "", 0, 0, meldungen ?? Array.Empty<SonnenschutzCsvMeldung>());
}

/// <summary>Das Ergebnis eines Schreibvorgangs der Sonnenschutz-Stammdaten.</summary>
public sealed record SonnenschutzErgebnis(bool Ok, string Meldung)
{
    public static SonnenschutzErgebnis Gut(string meldung = "") => new(true, meldung);
    public static SonnenschutzErgebnis Fehler(string meldung) => new(false, meldung);
}

/// <summary>
/// Eine Spalte der Sonneneintragsanteile: ihr Schlüssel, die Überschrift und entweder eine
/// Auswahlliste (gespeicherter Wert, gezeigter Text) oder der erlaubte Zahlenbereich.
/// </summary>
public sealed record SonneneintragsanteilSpalte(
    string Name,
    string Titel,
    IReadOnlyList<(string, string)>? Auswahl = null,
    double? Min = null,
    double? Max = null);

/// <summary>
/// Anbindung des Bediensystems an den WEG für den Katalog der Sonnenschutzsätze (Fc-Werte).
/// </summary>
public sealed class SonnenschutzKatalogWeg
{
    public Func<IReadOnlyList<SonnenschutzSatzDaten>>? Lesen { get; init; }

    /// <summary>
    /// Fachliche Prüfung eines geänderten Fc-Werts mit seiner Quelle: null = gültig, sonst der
    /// Grund, aus dem nicht gespeichert werden darf.
    /// </summary>
    public Func<double?, string?, string?>? Pruefen { get; init; }

    /// <summary>Schreibt alle Änderungen (Id, Fc, Quelle) in einem Aufruf.</summary>
    public Func<IReadOnlyList<(long Id, double? Fc, string? Quelle)>, SonnenschutzErgebnis>? Speichern { get; init; }

    public Func<Task<SonnenschutzCsvDatei?>>? CsvWaehlen { get; init; }

    /// <summary>Nur Vorschau: prüft die Datei, ohne etwas zu speichern.</summary>
    public Func<SonnenschutzCsvDatei, SonnenschutzCsvVorschauDaten>? CsvPruefen { get; init; }

    /// <summary>Liest die Datei ein; der Schalter sagt, ob vorhandene Werte überschrieben werden.</summary>
    public Func<SonnenschutzCsvDatei, bool, SonnenschutzErgebnis>? CsvEinlesen { get; init; }

    public Func<Task<SonnenschutzErgebnis>>? VorlageSpeichern { get; init; }
}
