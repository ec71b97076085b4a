using WindowsFormsApplication1;

namespace EPOS.UI.Dienste;

/// <summary>
/// Was der Dialog „Projekte exportieren und importieren“ vom Wirt bekommt: die Projekte und die
/// Wege zu Dateiwahl, Export, Vorschau, Import, Sicherung und Bericht. Ein fehlender Weg schaltet
/// den zugehörigen Knopf ab.
/// </summary>
public sealed class ProjektTransferDaten
{
    /// <summary>Die Projekte der Exportliste.</summary>
    public IReadOnlyList<ProjektKopfZeile> Projekte { get; init; } = Array.Empty<ProjektKopfZeile>();

    /// <summary>Legt vor dem Import eine Sicherung der Datenbank an und gibt ihren Pfad.</summary>
    public Func<string>? SicherungAnlegen { get; init; }

    /// <summary>Fragt den Zielordner eines Sammelexports; <c>null</c> bei Abbruch.</summary>
    public Func<Task<string?>>? ZielordnerWaehlen { get; init; }

    /// <summary>Fragt ein Paket zum Einlesen; leer bei Abbruch.</summary>
    public Func<Task<string>>? PaketLesen { get; init; }

    /// <summary>Fragt mehrere Pakete zum Einlesen.</summary>
    public Func<Task<IReadOnlyList<string>>>? PaketeLesen { get; init; }

    /// <summary>Fragt den Speicherort eines Pakets zum vorgeschlagenen Dateinamen; leer bei Abbruch.</summary>
    public Func<string, Task<string>>? PaketSchreiben { get; init; }

    /// <summary>Liest den Kopf eines Pakets.</summary>
    public Func<string, PaketVorschau> Vorschau { get; init; } = _ => PaketVorschau.Unlesbar("");

    /// <summary>Liest den Kopf eines Pakets für die Reihenfolge eines Sammelimports; ohne eigenen Weg aus der Vorschau.</summary>
    public Func<string, Paketkopf>? Paketkopf { get; init; }

    /// <summary>Exportiert ein Stammprojekt mit Varianten in die Datei; meldet den Fortschritt.</summary>
    public Func<string, IReadOnlyList<string>, string, IProgress<string>, bool> Exportieren { get; init; } = (_, _, _, _) => false;

    /// <summary>Exportiert mehrere Gruppen je in ein Paket im Ordner.</summary>
    public Func<IReadOnlyList<Transfergruppe>, string, IProgress<ImportFortschritt>, ExportBilanz>? ExportierenMehrere { get; init; }

    /// <summary>Liest ein Paket ein: Pfad, neuer Name, Umgang mit Vorhandenem.</summary>
    public Func<string, string, ProjektExportImportCtrl.BeiVorhandenem, IProgress<string>, ImportErgebnis> Importieren { get; init; }
        = (_, _, _, _) => ImportErgebnis.Gescheitert("");

    /// <summary>Liest mehrere Pakete in der gegebenen Reihenfolge ein.</summary>
    public Func<IReadOnlyList<string>, ProjektExportImportCtrl.BeiVorhandenem, IProgress<ImportFortschritt>, SammelImportBilanz>? ImportierenMehrere { get; init; }

    /// <summary>Schreibt den Bericht neben das Paket und gibt seinen Pfad; <c>null</c>, wenn es nicht ging.</summary>
    public Func<string, string, string?>? BerichtSchreiben { get; init; }
}
