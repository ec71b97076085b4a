namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Herkunft der wirksamen Ferien einer Zone.</summary>
public enum ZapfprofilFerienquelle { Keine, Gebaeude, Eigene }

/// <summary>
/// Die Daten des Zapfprofil-Dialogs: Eingabe und Vorschau beim Öffnen, Katalog der Nutzungsarten,
/// Gebäude und ihre Kalender, Vorgaben und Grenzen der Jahresreihe.
/// </summary>
public sealed class ZapfprofilDaten
{
    public ZapfprofilEingabeDaten? Eingabe { get; set; }
    public ZapfprofilVorschauDaten? Vorschau { get; set; }
    public ZapfprofilKontextDaten? Kontext { get; set; }
    /// <summary>Der Datenstand trägt einen gezeichneten Auslegungspunkt.</summary>
    public bool MitPunkt { get; set; }
    /// <summary>Grund, aus dem keine Vorschau gerechnet werden kann.</summary>
    public string Sperrgrund { get; set; } = "";
    public List<ZapfprofilNutzungsartDaten> Katalog { get; set; } = new();
    public List<ZapfprofilKatalogeintragDaten> Tagesgangsaetze { get; set; } = new();
    public List<ZapfprofilKatalogeintragDaten> Ausstattungen { get; set; } = new();
    /// <summary>Die Gebäude des Katalogs, deren Kalender eine Zone nutzen kann.</summary>
    public List<ZapfprofilKatalogeintragDaten> Gebaeude { get; set; } = new();
    public List<ZapfprofilGebaeudekalenderDaten> Gebaeudekalender { get; set; } = new();
    public ZapfprofilGebaeudeDaten? GebaeudeVorgabe { get; set; }
    public ZapfprofilVorgabenDaten Vorgaben { get; set; } = new();
    public TwwTyptagStandDaten Typtagstand { get; set; } = new();
    public IReadOnlyList<string> Monatsnamen { get; set; } = Array.Empty<string>();
    public int? SeedVorgabe { get; set; }
    public int? RealisierungenVorgabe { get; set; }
    public int? RealisierungenMindestens { get; set; }
    public int? RealisierungenHoechstens { get; set; }

    /// <summary>
    /// Welche Ferien für die Zone wirken: eigene, sobald eine eigene Ferienzeile belegt ist; sonst
    /// die des gewählten Gebäudekalenders, wenn dieser Ferien führt; sonst keine.
    /// </summary>
    public ZapfprofilFerienwirkung Ferienwirkung(ZapfprofilZonenangabenDaten a)
    {
        int eigene = a.EigeneFerienWirksam;
        if (eigene > 0)
        {
            return new ZapfprofilFerienwirkung(ZapfprofilFerienquelle.Eigene, eigene, "");
        }
        if (a.IdGebaeude is int id && Gebaeudekalender.FirstOrDefault(g => g.Id == id) is { Ferien: > 0 } k)
        {
            string name = Gebaeude.FirstOrDefault(g => g.Id == id)?.Name ?? "";
            return new ZapfprofilFerienwirkung(ZapfprofilFerienquelle.Gebaeude, k.Ferien, name);
        }
        return new ZapfprofilFerienwirkung(ZapfprofilFerienquelle.Keine, 0, "");
    }
}

/// <summary>Die wirksamen Ferien einer Zone: Quelle, Zahl der Zeiträume und gegebenenfalls das Gebäude.</summary>
public sealed record ZapfprofilFerienwirkung(ZapfprofilFerienquelle Quelle, int Anzahl, string Gebaeudename);

/// <summary>Anker des Dialogs: Projekt, Klimaregion, Kalender und Bilanzgrenze als Text.</summary>
public sealed class ZapfprofilKontextDaten
{
    public string? Projekt { get; set; }
    public string? Klimaregion { get; set; }
    public string? Kalender { get; set; }
    public string? Bilanzgrenze { get; set; }
}

/// <summary>Programmvorgaben der Gebäudeangaben.</summary>
public sealed class ZapfprofilVorgabenDaten
{
    public double? LadefensterH { get; set; }
    public double? LadefensterBeginnH { get; set; }
    /// <summary>Vorgegebene Leitungslage (1 innen, 2 außen).</summary>
    public int ZirkLage { get; set; } = 1;
    public double? ZirkKennwertLage1 { get; set; }
    public double? ZirkKennwertLage2 { get; set; }
    /// <summary>Tägliche Laufzeit der Zirkulation [h].</summary>
    public double? ZirkLaufzeitH { get; set; }
}

/// <summary>Frisch gelesener Katalogstand.</summary>
public sealed class ZapfprofilKatalogstandDaten
{
    public List<ZapfprofilNutzungsartDaten> Katalog { get; set; } = new();
    public List<ZapfprofilKatalogeintragDaten> Tagesgangsaetze { get; set; } = new();
    public TwwTyptagStandDaten? Typtagstand { get; set; }
}

/// <summary>Ein wählbarer Katalogeintrag (Tagesgangsatz, Ausstattung, Gebäude).</summary>
public sealed class ZapfprofilKatalogeintragDaten
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public bool Waehlbar { get; set; } = true;
    public string Sperrgrund { get; set; } = "";
    /// <summary>Der Tagesgangsatz verteilt gleichmäßig über den Tag.</summary>
    public bool Gleichverteilt { get; set; }
}

/// <summary>Kalender eines Gebäudes: Feiertagsland und Zahl der Ferienzeiträume.</summary>
public sealed class ZapfprofilGebaeudekalenderDaten
{
    public int Id { get; set; }
    public string? Feiertagsland { get; set; }
    public int Ferien { get; set; }
}

/// <summary>Eine Nutzungsart des Katalogs mit Bezugsgröße, Bedarf je Niveau und Zeitstruktur.</summary>
public sealed class ZapfprofilNutzungsartDaten
{
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public string Bezugsgroesse { get; set; } = "";
    /// <summary>1 Personen, 2 Wohneinheiten, sonst eine andere Bezugsgröße.</summary>
    public int Bezugsart { get; set; }
    public string Einheit { get; set; } = "";
    public bool Wohnen { get; set; }
    public double[]? BedarfJeNiveauKwhJeEinheitTag { get; set; }
    public double[]? Monatsfaktoren { get; set; }
    public double[]? Wochenfaktoren { get; set; }
    public double? Ferienfaktor { get; set; }
    public string? Kalender { get; set; }
    public string? Profilname { get; set; }
    public string Herkunft { get; set; } = "";
    public string Status { get; set; } = "";
    public string Katalogversion { get; set; } = "";
    public bool Waehlbar { get; set; } = true;
    public string Sperrgrund { get; set; } = "";
}

/// <summary>Stand der Typtage im Katalog: Herkunft, Umfang und Sperre.</summary>
public sealed class TwwTyptagStandDaten
{
    public bool Vorhanden { get; set; }
    public bool Gesperrt { get; set; }
    public string Sperrgrund { get; set; } = "";
    /// <summary>Grund, aus dem keine Typtage vorliegen.</summary>
    public string Grund { get; set; } = "";
    public string Quelle { get; set; } = "";
    public string Ausgabe { get; set; } = "";
    public string DatumImport { get; set; } = "";
    public int Zeilen { get; set; }
    public List<int> Klimazonen { get; set; } = new();
    public List<string> Gebaeudearten { get; set; } = new();
    public List<string> Typtage { get; set; } = new();
    public List<int> AufloesungenMin { get; set; } = new();
}

/// <summary>Stand der Messwertreihen zum Zapfprofil.</summary>
public sealed class TwwMessreihenstandDaten
{
    public string Grund { get; set; } = "";
    public List<TwwMessreiheDaten> Reihen { get; set; } = new();
    /// <summary>Vorgabe der Lückenschwelle (Anteil fehlender Werte, Parameter
    /// <c>Zapfprofil.Validierung.Lueckenanteil</c>); gilt, solange die Eingabe leer ist.</summary>
    public double LueckenschwelleVorgabe { get; set; }
}
