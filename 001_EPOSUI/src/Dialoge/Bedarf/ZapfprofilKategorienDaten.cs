using KiKern;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eine Zeile des Kategorien-Editors: eine Zapfkategorie mit Volumenstrom, Dauer, Anteil, Streuung und Kappung.</summary>
public sealed class ZapfprofilKategorieDaten
{
    public string Name { get; set; } = "";
    public double? VolumenstromLJeMin { get; set; }
    public double? DauerMin { get; set; }
    public double? Anteil { get; set; }
    public double? StreuungLJeMin { get; set; }
    public double? KappungLJeMin { get; set; }
    public string Herkunft { get; set; } = "";

    public ZapfprofilKategorieDaten Kopie() => (ZapfprofilKategorieDaten)MemberwiseClone();
}

/// <summary>Die Daten des Kategorien-Editors: Nutzungsart, Stand des Katalogs und Verfügbarkeit.</summary>
public sealed class ZapfprofilKategorienEditorDaten
{
    /// <summary>Name der Nutzungsart.</summary>
    public string Nutzungsart { get; set; } = "";
    public bool Verfuegbar { get; set; } = true;
    /// <summary>Grund, aus dem der Editor nicht verfügbar ist.</summary>
    public string Grund { get; set; } = "";
    public string? KatalogversionVorschlag { get; set; }
    public ZapfprofilKategorienStandDaten Stand { get; set; } = new();
}

/// <summary>Stand der Kategorien einer Nutzungsart: die Kategorien, die Vorgabe und ob sie frei bearbeitbar sind.</summary>
public sealed class ZapfprofilKategorienStandDaten
{
    /// <summary>Freiausbau: die Tabelle ist ohne Kopie bearbeitbar.</summary>
    public bool Frei { get; set; }
    public string Sperrgrund { get; set; } = "";
    public List<ZapfprofilKategorieDaten> Kategorien { get; set; } = new();
    public List<ZapfprofilKategorieDaten> Vorgabe { get; set; } = new();
}

/// <summary>Befund der Prüfung der Kategorien: Anteilsumme, Ablehnung und Hinweis.</summary>
public sealed class ZapfprofilKategorienPruefungDaten
{
    public double SummeAnteil { get; init; }
    public ZapfprofilMeldung? Ablehnung { get; init; }
    public string Hinweis { get; init; } = "";
}

/// <summary>Ergebnis des Speicherns im Kategorien-Editor.</summary>
public sealed class ZapfprofilKategorienErgebnis
{
    public bool Ok { get; init; }
    public int IdNutzungsart { get; init; }
    public ZapfprofilMeldung? Meldung { get; init; }
}

/// <summary>Der Kategorien-Editor für die KI-Sicht: die Zeilen und die Katalogversion.</summary>
public sealed class ZapfkategorienEditorKiSicht
{
    public Func<IReadOnlyList<ZapfkategorienKiZeile>>? ZeilenLesen { get; init; }
    public Func<string>? KatalogversionLesen { get; init; }
    public Func<string?, string?>? KatalogversionSetzen { get; init; }

    public IReadOnlyList<ZapfkategorienKiZeile> Zeilen => ZeilenLesen?.Invoke() ?? Array.Empty<ZapfkategorienKiZeile>();
    public string Katalogversion { get => KatalogversionLesen?.Invoke() ?? ""; set => KatalogversionSetzen?.Invoke(value); }
}

/// <summary>Eine Kategorienzeile für die KI-Sicht; jeder Setzweg liefert die Ablehnung oder null.</summary>
public sealed class ZapfkategorienKiZeile
{
    private readonly ZapfprofilKategorieDaten _zeile;

    public ZapfkategorienKiZeile(ZapfprofilKategorieDaten zeile) => _zeile = zeile;

    public Func<string?, string?>? NameSetzen { get; init; }
    public Func<double?, string?>? VolumenstromSetzen { get; init; }
    public Func<double?, string?>? DauerSetzen { get; init; }
    public Func<double?, string?>? AnteilSetzen { get; init; }
    public Func<double?, string?>? StreuungSetzen { get; init; }
    public Func<double?, string?>? KappungSetzen { get; init; }

    public string Name { get => _zeile.Name; set => NameSetzen?.Invoke(value); }
    public double? Volumenstrom { get => _zeile.VolumenstromLJeMin; set => VolumenstromSetzen?.Invoke(value); }
    public double? Dauer { get => _zeile.DauerMin; set => DauerSetzen?.Invoke(value); }
    public double? Anteil { get => _zeile.Anteil; set => AnteilSetzen?.Invoke(value); }
    public double? Streuung { get => _zeile.StreuungLJeMin; set => StreuungSetzen?.Invoke(value); }
    public double? Kappung { get => _zeile.KappungLJeMin; set => KappungSetzen?.Invoke(value); }
}
