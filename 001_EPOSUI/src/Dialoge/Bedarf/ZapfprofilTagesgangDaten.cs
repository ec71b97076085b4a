namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Was der Tagesgangeditor über eine Nutzungsart des Trinkwarmwassers bekommt: den angezeigten
/// Tagesgangsatz, die Wochenfaktoren, die wählbaren Vorlagen und ob die Daten bearbeitbar sind.
/// Anteile sind Bruchteile (0,042 = 4,2 %).
/// </summary>
public sealed class ZapfprofilTagesgangDaten
{
    public int IdNutzungsart { get; init; }

    /// <summary>Der Name der Nutzungsart.</summary>
    public string Nutzungsart { get; init; } = "";

    /// <summary>Der angezeigte Tagesgangsatz; null ohne.</summary>
    public ZapfprofilTagesgangsatzDaten? Satz { get; init; }

    /// <summary>Die Wochenfaktoren Montag bis Sonntag als Anteile; null ohne.</summary>
    public double[]? Wochenfaktoren { get; init; }

    /// <summary>Woher die Wochenfaktoren stammen; leer ohne Angabe.</summary>
    public string WochengangHerkunft { get; init; } = "";

    /// <summary>Die vorgeschlagene Katalogversion einer Kopie; null ohne.</summary>
    public string? KatalogversionVorschlag { get; init; }

    /// <summary>Die Daten sind ein Katalogsatz, der erst als Kopie bearbeitet werden kann.</summary>
    public bool Kopie { get; init; }

    /// <summary>Warum der Katalogsatz nur gelesen werden kann, solange keine Kopie freigegeben ist.</summary>
    public string Sperrgrund { get; init; } = "";

    /// <summary>Die Daten liegen vor; sonst nennt <see cref="Grund"/> die Ursache.</summary>
    public bool Verfuegbar { get; init; } = true;

    public string Grund { get; init; } = "";

    public IReadOnlyList<ZapfprofilTagesgangVorlageDaten> Vorlagen { get; init; } = [];
}

/// <summary>
/// Ein Tagesgangsatz: je Tagtyp (Werktag, Samstag, Sonntag, Ferien) 24 Stundenanteile und je
/// Tagtyp die Herkunft der Werte.
/// </summary>
public sealed class ZapfprofilTagesgangsatzDaten
{
    public int? Id { get; init; }
    public string Name { get; init; } = "";

    /// <summary>Der Stand des Satzes, etwa ausgeliefert oder eigen; leer ohne Angabe.</summary>
    public string Status { get; init; } = "";

    /// <summary>Die Anteile [Tagtyp][Stunde].</summary>
    public double[][] Anteile { get; init; } = [];

    /// <summary>Die Herkunft je Tagtyp; leer ohne Angabe.</summary>
    public string[] Herkunft { get; init; } = [];
}

/// <summary>Eine Vorlage für die Tagesgänge, mit dem Grund, wenn sie nicht gewählt werden kann.</summary>
public sealed class ZapfprofilTagesgangVorlageDaten
{
    public int Id { get; init; }
    public string Name { get; init; } = "";

    /// <summary>Die Anteile [Tagtyp][Stunde].</summary>
    public double[][] Anteile { get; init; } = [];

    public bool Waehlbar { get; init; } = true;
    public string Sperrgrund { get; init; } = "";
}

/// <summary>
/// Die Eingabe des Tagesgangeditors zum Speichern: die Tagesgänge und Wochenfaktoren in Prozent,
/// für unveränderte Reihen dazu die ursprünglichen Anteile (sonst null), die gewählte Vorlage,
/// der angezeigte Satz und die Katalogversion einer Kopie.
/// </summary>
public sealed class ZapfprofilTagesgangEingabeDaten
{
    public int IdNutzungsart { get; init; }
    public double[][] TagesgaengeProzent { get; init; } = [];
    public double[]?[] TagesgaengeOriginal { get; init; } = [];
    public double[] WochenfaktorenProzent { get; init; } = [];
    public double[]? WochenfaktorenOriginal { get; init; }
    public int? Vorlage { get; init; }
    public int? AngezeigterSatz { get; init; }
    public string Katalogversion { get; init; } = "";
}

/// <summary>Das Ergebnis des Speicherns: gelungen, oder abgelehnt mit der Meldung.</summary>
public sealed record ZapfprofilTagesgangErgebnis(bool Ok, ZapfprofilMeldung? Meldung)
{
    /// <summary>Nutzungsart, unter der gespeichert wurde.</summary>
    public int IdNutzungsart { get; init; }

    /// <summary>Der gespeicherte Tagesgangsatz.</summary>
    public int IdTagesgangsatz { get; init; }
}
