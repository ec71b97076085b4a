namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die Teile eines TWW-Pakets, nach denen der Importbericht seine Zeilen gruppiert.</summary>
public enum TwwImportbereichDaten
{
    Bedarfstag,
    Parameter,
    Din4708,
    Nutzungsart,
}

/// <summary>Eine Zeile des Importberichts: ein Eintrag des Pakets, was mit ihm geschah und warum.</summary>
public sealed class TwwImportzeileDaten
{
    /// <summary>Der Teil des Pakets, zu dem die Zeile gehört.</summary>
    public TwwImportbereichDaten Bereich { get; init; }
    /// <summary>Der Eintrag des Pakets (Bedarfstag, Parameter, DIN-4708-Satz oder Nutzungsart).</summary>
    public string Nutzungsart { get; init; } = "";
    /// <summary>Der Schlüssel des Ausgangs, etwa „neu“ oder „uebersprungen“; er benennt auch die Zeilenklasse.</summary>
    public string Ausgang { get; init; } = "";
    /// <summary>Der Ausgang, wie er in der Tabelle steht.</summary>
    public string Ausgangstext { get; init; } = "";
    public string Grund { get; init; } = "";
}

/// <summary>
/// Der Bericht eines TWW-Paketimports oder seiner Prüfung: Zusammenfassung, die Zeilen je Teil, die Hinweise
/// und die Ids der neu angelegten Nutzungsarten; bei einem Abbruch dessen Grund.
/// </summary>
public sealed class TwwImportberichtDaten
{
    public bool Abgebrochen { get; init; }
    /// <summary>Der Grund des Abbruchs; leer, wenn der Import durchlief.</summary>
    public string Abbruch { get; init; } = "";
    public string Zusammenfassung { get; init; } = "";
    public IReadOnlyList<TwwImportzeileDaten> Zeilen { get; init; } = Array.Empty<TwwImportzeileDaten>();
    public IReadOnlyList<string> Hinweise { get; init; } = Array.Empty<string>();
    /// <summary>Die Ids der neu angelegten Nutzungsarten in der Reihenfolge des Anlegens.</summary>
    public IReadOnlyList<int> NeueIds { get; init; } = Array.Empty<int>();

    /// <summary>Die Zeilen eines Teils in ihrer Reihenfolge im Bericht.</summary>
    public IReadOnlyList<TwwImportzeileDaten> ZeilenVon(TwwImportbereichDaten bereich) =>
        Zeilen.Where(z => z.Bereich == bereich).ToList();
}
