using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Photovoltaik;

/// <summary>
/// Die Abläufe des Geräteimports, die der Aufrufer anreicht: Abruf aus dem Netz, Dateiwahl und
/// -lesen, Vorprüfung, Namensprüfung und das Schreiben. Ein fehlender Weg blendet das Zugehörige aus.
/// </summary>
public sealed class ModulImportWege
{
    /// <summary>Abruf der Quelle (Schlüssel) aus dem Netz mit Fortschritt und Abbruch.</summary>
    public Func<string, IProgress<CecFortschritt>, CancellationToken, Task<ImportLeseErgebnis>>? Netz { get; init; }

    /// <summary>Text zu einer Fortschritts- oder Fehlermeldung.</summary>
    public Func<CecFortschritt, string>? Meldungstext { get; init; }

    /// <summary>Wahl einer Datei der Quelle; leer: keine Wahl.</summary>
    public Func<ImportQuelle, Task<string>>? DateiWaehlen { get; init; }

    /// <summary>Wahl mehrerer Dateien der Quelle; hat Vorrang vor <see cref="DateiWaehlen"/>.</summary>
    public Func<ImportQuelle, Task<IReadOnlyList<string>>>? DateienWaehlen { get; init; }

    /// <summary>Liest eine Datei der Quelle.</summary>
    public Func<ImportQuelle, string, Task<ImportLeseErgebnis>>? DateiLaden { get; init; }

    /// <summary>Prüft einen gelesenen Satz vor dem Schreiben.</summary>
    public Func<object, Task<ImportVorpruefung>>? Vorpruefen { get; init; }

    /// <summary>Ob der Name im Bestand schon vergeben ist.</summary>
    public Func<string, Task<bool>>? NameVergeben { get; init; }

    /// <summary>Legt den Satz unter dem Namen neu an.</summary>
    public Func<object, string, Task<bool>>? Anlegen { get; init; }

    /// <summary>Überschreibt den Bestandssatz (ID) mit dem Satz.</summary>
    public Func<object, int, Task<bool>>? Ueberschreiben { get; init; }
}

/// <summary>
/// Die Vorprüfung eines Satzes: gesperrt (wird nicht eingelesen), die Plausibilitätswarnung mit ihren
/// Regeln, die Prüfungen gegen den Bestand und die dort vergebenen Namen.
/// </summary>
public sealed class ImportVorpruefung
{
    public bool Gesperrt { get; init; }

    /// <summary>Text der Plausibilitätswarnung; leer: keine.</summary>
    public string Plausibilitaet { get; init; } = "";

    /// <summary>Die verletzten Plausibilitätsregeln.</summary>
    public IReadOnlyList<PlausiRegel> PlausiRegeln { get; init; } = [];

    public IReadOnlyList<ImportPruefung> Pruefungen { get; init; } = [];

    public IReadOnlyList<string> VergebeneNamen { get; init; } = [];
}
