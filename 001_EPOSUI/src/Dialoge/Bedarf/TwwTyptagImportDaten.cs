namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Angabe der Stand- oder Prüfanzeige: Bezeichnung und Wert.</summary>
public sealed record TwwTyptagAngabeDaten(string Bezeichnung, string Wert);

/// <summary>Prüfbericht eines Typtag-Pakets vor dem Einspielen.</summary>
public sealed class TwwTyptagPruefberichtDaten
{
    /// <summary>Grund des Abbruchs; leer, wenn die Prüfung durchlief.</summary>
    public string Abbruch { get; set; } = "";
    /// <summary>Die Prüfung brach ab; das Paket kann nicht eingespielt werden.</summary>
    public bool Abgebrochen { get; set; }
    public string Zusammenfassung { get; set; } = "";
    public List<TwwTyptagAngabeDaten> Angaben { get; set; } = new();
    public List<string> Hinweise { get; set; } = new();
}

/// <summary>Ergebnis des Einspielens oder Löschens der Typtage mit dem neuen Stand.</summary>
public sealed class TwwTyptagErgebnisDaten
{
    public bool Ok { get; init; }
    public string Meldung { get; init; } = "";
    public List<string> Hinweise { get; init; } = new();
    public TwwTyptagStandDaten? Stand { get; init; }
}

/// <summary>Der Typtag-Import für die KI-Sicht (nur lesend).</summary>
public sealed class TwwTyptagImportKiSicht
{
    public Func<string>? QuelleLesen { get; init; }
    public Func<string>? AusgabeLesen { get; init; }
    public Func<string>? DatumLesen { get; init; }
    public Func<string>? ZonenLesen { get; init; }
    public Func<string>? GebaeudeartenLesen { get; init; }
    public Func<int>? ZeilenLesen { get; init; }
    public Func<string>? GrundLesen { get; init; }
    public Func<string>? BerichtLesen { get; init; }

    public string Quelle => QuelleLesen?.Invoke() ?? "";
    public string Ausgabe => AusgabeLesen?.Invoke() ?? "";
    public string Importdatum => DatumLesen?.Invoke() ?? "";
    public string Klimazonen => ZonenLesen?.Invoke() ?? "";
    public string Gebaeudearten => GebaeudeartenLesen?.Invoke() ?? "";
    public int Zeilen => ZeilenLesen?.Invoke() ?? 0;
    public string Grund => GrundLesen?.Invoke() ?? "";
    public string Pruefbericht => BerichtLesen?.Invoke() ?? "";
}
