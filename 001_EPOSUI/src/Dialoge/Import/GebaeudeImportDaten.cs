using EPOS.UI.Dialoge.Bedarf;
using KiKern;

#nullable enable

namespace EPOS.UI.Dialoge.Import;

/// <summary>Das Profil der Importmaske: Hilfe, Größengrenze, Dateifilter und die wählbaren Quellen.</summary>
public sealed record GebaeudeImportProfilDaten
{
    /// <summary>Der Hilfeschlüssel der Maske; leer, wo der der Maske gilt.</summary>
    public string HilfeSchluessel { get; init; } = "";
    /// <summary>Die größte einlesbare Datei als Text; leer ohne Grenze.</summary>
    public string Groessengrenze { get; init; } = "";
    /// <summary>Der Dateifilter der Dateiwahl; <c>null</c> ohne.</summary>
    public string? Dateifilter { get; init; }
    /// <summary>Der Hinweis, wie die Datei zu exportieren ist; <c>null</c> ohne.</summary>
    public string? Exporthinweis { get; init; }
    /// <summary>Die wählbaren Quellen (Programme), aus denen eine Datei stammen kann.</summary>
    public IReadOnlyList<GebaeudeImportQuellwahl> Quellen { get; init; } = [];
}

/// <summary>Eine wählbare Quelle des Imports: Schlüssel, Text, Weg und eigener Filter und Hinweis.</summary>
public sealed record GebaeudeImportQuellwahl(
    string Schluessel,
    string Text,
    GebaeudeImportWeg Weg = GebaeudeImportWeg.Datei,
    string? Dateifilter = null,
    string? Exporthinweis = null);

/// <summary>Die gewählte Datei: Pfad, angezeigter Name und, wo sie abgelehnt ist, der Grund.</summary>
public sealed record GebaeudeDateiwahl(string Pfad, string Dateiname, string? Ablehnung = null);

/// <summary>Der Fortschritt des Lesens: Anteil (0 bis 1, <c>null</c> unbestimmt) und Text.</summary>
public sealed record GebaeudeImportFortschritt(double? Anteil, string? Text);

/// <summary>
/// Die Nordrichtung des gelesenen Gebäudes: der Winkel der Planoberseite gegen Nord, wie er gilt
/// und wie ihn die Datei angibt, und woher der geltende Wert stammt (<c>DATEI</c>, <c>ANNAHME</c>, …).
/// </summary>
public sealed record GebaeudeNordrichtungDaten(double? PlanoberseiteGrad, double? DateiPlanoberseiteGrad, string Herkunft)
{
    /// <summary>Der Text zur Herkunft des geltenden Werts.</summary>
    public string HerkunftText { get; init; } = "";
    /// <summary>Der Text zum Wert der Datei; leer ohne.</summary>
    public string DateiText { get; init; } = "";
    /// <summary>Die Beschriftung des Felds.</summary>
    public string Beschriftung { get; init; } = WindowsFormsApplication1.MyResource.Resource.GEB_AUSRICHTUNG_PLANOBERSEITE;
    /// <summary>Die Schnellwahl der Richtungen; <c>null</c> ohne.</summary>
    public IReadOnlyList<GebaeudeNordSchnellwahl>? Schnellwahl { get; init; }
}

/// <summary>Die Anfrage der Maske an die Zuordnung: die Wahl des Nutzers zum gelesenen Gebäude.</summary>
public sealed record GebaeudeZuordnungsanfrage(
    int GebaeudeIndex,
    int? Baualtersklasse,
    IReadOnlyDictionary<string, bool> Uebersteuert,
    IReadOnlyDictionary<string, double?> Handwerte,
    IReadOnlyDictionary<string, int?> Baustoffzuordnungen,
    string? Zonenregel,
    string? Restregel,
    bool CadSollwert,
    IReadOnlyList<GebaeudePlanschritt>? Planschritte,
    IReadOnlyDictionary<string, bool>? Plangrundhaken,
    IReadOnlyDictionary<string, string>? Typwahl,
    bool KlasseGewaehlt,
    IReadOnlyDictionary<string, int>? Aufbauwahl,
    bool? VerwendungWohnen,
    IReadOnlyList<AufbaubearbeitungDaten>? Aufbauaenderungen,
    IReadOnlyList<GebaeudeBauteilanlage>? Bauteilanlagen,
    IReadOnlyList<string>? ZonenDateisollwert);

/// <summary>Ein Raum der gelesenen Datei, wie ihn die Raumliste der Maske zeigt.</summary>
/// <param name="Kennung">Die Kennung des Raums in der Datei.</param>
/// <param name="Name">Der Name des Raums.</param>
/// <param name="Flaeche">Die Fläche, fertig formatiert.</param>
/// <param name="Beheizt">Ob der Raum als beheizt gilt (mit dem Haken des Nutzers).</param>
/// <param name="BeheiztLautDatei">Ob der Raum laut Datei beheizt ist.</param>
/// <param name="Grund">Warum der Raum als beheizt oder unbeheizt gilt.</param>
public sealed record GebaeudeRaumzeileDaten(
    string Kennung,
    string Name,
    string Flaeche,
    bool Beheizt,
    bool BeheiztLautDatei,
    string Grund)
{
    /// <summary>Ob der Nutzer den Haken anders gesetzt hat, als die Datei sagt.</summary>
    public bool Uebersteuert => Beheizt != BeheiztLautDatei;
}

/// <summary>Eine Zeile der Aufbauliste: ein Aufbau der Datei mit seinen Bauteilen und den wählbaren Typen.</summary>
/// <param name="Typschluessel">Der Schlüssel, unter dem die Typwahl der Zeile gilt; <c>null</c> ohne Typwahl.</param>
/// <param name="Art">Die Bauteilart als Text.</param>
/// <param name="Aufbau">Der Name des Aufbaus.</param>
/// <param name="Bauteile">Die Zahl der Bauteile mit diesem Aufbau.</param>
/// <param name="Flaeche">Die Fläche, fertig formatiert.</param>
/// <param name="UDatei">Der U-Wert laut Datei, fertig formatiert.</param>
/// <param name="Typcode">Der gewählte Typ.</param>
/// <param name="Typen">Die wählbaren Typen.</param>
/// <param name="Katalogwahl">Die Alternativen aus dem Katalog; <c>null</c> ohne.</param>
/// <param name="Kennungen">Die Kennungen der Bauteile; <c>null</c> ohne.</param>
public sealed record GebaeudeAufbaulistenzeileDaten(
    string? Typschluessel,
    string Art,
    string Aufbau,
    int Bauteile,
    string Flaeche,
    string UDatei,
    string Typcode,
    IReadOnlyList<GebaeudeZonenregelDaten> Typen,
    IReadOnlyList<AufbauSchnellalternativeZeile>? Katalogwahl = null,
    IReadOnlyList<string>? Kennungen = null)
{
    /// <summary>Der Schlüssel der Zeile; leer ohne.</summary>
    public string Schluessel { get; init; } = "";
}

/// <summary>Die Baustoffe der gelesenen Datei (der Abschnitt steht nur, wenn die Datei Baustoffe trägt).</summary>
public sealed record GebaeudeBaustoffeDaten;

/// <summary>
/// Die Zonierung des gelesenen Gebäudes: die wählbaren und die gesperrten Regeln, die geltende und
/// die vorgeschlagene Regel, die Bilanz, der Zonenplan und die Flächen der Bauteile.
/// </summary>
public sealed record GebaeudeZonierungDaten
{
    /// <summary>Die wählbaren Regeln.</summary>
    public IReadOnlyList<GebaeudeZonenregelDaten> Regeln { get; init; } = [];
    /// <summary>Die gesperrten Regeln, je mit ihrem Sperrgrund.</summary>
    public IReadOnlyList<GebaeudeZonenregelDaten> GesperrteRegeln { get; init; } = [];
    /// <summary>Der Schlüssel der geltenden Regel.</summary>
    public string? Regel { get; init; }
    /// <summary>Der Text der geltenden Regel; <c>null</c>, wo der Kopf der Datei gilt.</summary>
    public string? RegelText { get; init; }
    /// <summary>Die gröbere Regel, die der Dienst bei zu vielen Zonen vorschlägt; <c>null</c> ohne.</summary>
    public string? Vorschlagsregel { get; init; }
    /// <summary>Der Text der vorgeschlagenen Regel.</summary>
    public string VorschlagsregelText { get; init; } = "";
    /// <summary>Ob die Regel zu viele Zonen bildet.</summary>
    public bool ZuViele { get; init; }
    /// <summary>Ob das Gebäude nur eine Zone hat.</summary>
    public bool Einzonig { get; init; }
    /// <summary>Die Summen der Zonen.</summary>
    public GebaeudeZonenbilanzDaten Bilanz { get; init; } = new("", "", "", "", "");
    /// <summary>Die schwerste Meldung der Zonierung; <c>null</c> ohne.</summary>
    public GebaeudeImportMeldung? Schwerste { get; init; }
    /// <summary>Was die Zonierung abgelehnt hat; <c>null</c> ohne.</summary>
    public IReadOnlyList<GebaeudeImportMeldung>? Ablehnungen { get; init; }
    /// <summary>Der Zonenplan; <c>null</c> ohne Planung.</summary>
    public GebaeudeZonenplanDaten? Plan { get; init; }
    /// <summary>Die Planvorlage als Text; leer ohne.</summary>
    public string Planvorlage { get; init; } = "";
    /// <summary>Worin der Plan von der Vorlage abweicht; leer, wo er ihr folgt.</summary>
    public string PlanvorlageAbweichung { get; init; } = "";
    /// <summary>Das Profil der Flächenliste; <c>null</c> ohne.</summary>
    public WindowsFormsApplication1.Katalogfilterprofil? Flaechenprofil { get; init; }
    /// <summary>Die Flächen der Bauteile je Zone.</summary>
    public IReadOnlyList<GebaeudeFlaechenzeileDaten> Flaechen { get; init; } = [];
}

/// <summary>Die Herleitung der Nutzung einer geplanten Zone.</summary>
/// <param name="Profil">Das Nutzungsprofil; leer ohne.</param>
/// <param name="Kategorie">Die Kategorie des Profils; leer ohne.</param>
/// <param name="Quellart">Woher die Zuordnung stammt (etwa Datei, Projektdatei, Regel); leer ohne Angabe.</param>
/// <param name="Text">Die Herleitung als Satz.</param>
public sealed record GebaeudeZonenherleitungDaten(string Profil, string Kategorie, string Quellart, string Text);

/// <summary>Die Prüfung, ob die Bauteile der Projektdatei zum Stand der Datei passen.</summary>
/// <param name="Angeschlagen">Ob die Prüfung anschlägt (zu viele Bauteile weichen ab).</param>
/// <param name="AnteilProzent">Der Anteil der abweichenden Bauteile in Prozent.</param>
/// <param name="Meldung">Die Meldung der Prüfung; leer, wo sie nicht anschlägt.</param>
public sealed record GebaeudeStandpruefungDaten(bool Angeschlagen, double AnteilProzent, string Meldung)
{
    /// <summary>Der Vergleich je Bauteilart.</summary>
    public IReadOnlyList<GebaeudeStandpruefungArtDaten> Arten { get; init; } = [];
    /// <summary>Ausgewählte Beispiele abweichender Bauteile.</summary>
    public IReadOnlyList<GebaeudeStandpruefungBeispielDaten> Beispiele { get; init; } = [];
    /// <summary>Die Anzeichen, die für einen anderen Stand der Projektdatei sprechen.</summary>
    public IReadOnlyList<GebaeudeStandanzeichenDaten> Anzeichen { get; init; } = [];
}

/// <summary>Die gelesene Projektdatei zum Gebäude: was abgeglichen ist, welche Zonierungen sie bietet und was sie meldet.</summary>
public sealed record GebaeudeProjektdateiDaten
{
    /// <summary>Ob die Projektdatei gelesen ist.</summary>
    public bool Gelesen { get; init; }
    /// <summary>Der Name der Projektdatei.</summary>
    public string Dateiname { get; init; } = "";
    /// <summary>Die Fassung der Projektdatei.</summary>
    public string Fassung { get; init; } = "";
    /// <summary>Die Meldungen des Lesens.</summary>
    public IReadOnlyList<GebaeudeImportMeldung> Meldungen { get; init; } = [];
    /// <summary>Die schwerste Meldung; <c>null</c> ohne.</summary>
    public GebaeudeImportMeldung? Schwerste { get; init; }
    /// <summary>Die Befunde der Prüfung, eine Zeile je Befund.</summary>
    public IReadOnlyList<string> Pruefbefund { get; init; } = [];
    /// <summary>Die Zonierung der Datei: <c>din</c>, <c>sim</c> oder <c>einheit</c>.</summary>
    public string? Zonierung { get; init; }
    /// <summary>Der Text der Zonierung.</summary>
    public string ZonierungText { get; init; } = "";
    /// <summary>Ob der Nutzer die Zonierung wählen kann.</summary>
    public bool Zonierungswahl { get; init; }
    public bool HatDinZonen { get; init; }
    public bool HatSimulationszonen { get; init; }
    public bool HatEinheiten { get; init; }
    /// <summary>Warum die Einheiten nicht wählbar sind; <c>null</c>, wo sie es sind.</summary>
    public string? EinheitenSperrgrund { get; init; }
    /// <summary>Die abgeglichenen, nicht abgeglichenen und gegenstücklosen Räume.</summary>
    public int Abgeglichen { get; init; }
    public int NichtAbgeglichen { get; init; }
    public int OhneGegenstueck { get; init; }
    /// <summary>Die Räume der Projektdatei ohne Treffer in der Datei.</summary>
    public IReadOnlyList<string> RaeumeOhneTreffer { get; init; } = [];
    /// <summary>Die Zahl der Zonen der Projektdatei.</summary>
    public int Zonen { get; init; }
    /// <summary>Die Zahl der übernommenen Zonen; <c>null</c>, solange nichts übernommen ist.</summary>
    public int? Uebernommen { get; init; }
    public int Zeitprofile { get; init; }
    public int Abschnitte { get; init; }
    /// <summary>Die Größen, die die Projektdatei je Zone liefert.</summary>
    public IReadOnlyList<GebaeudeZonenregelDaten> Groessen { get; init; } = [];
    /// <summary>Der Vorschlag, das Gebäude als eine Zone zu übernehmen; leer ohne.</summary>
    public string Einzonenvorschlag { get; init; } = "";
    /// <summary>Die Prüfung des Bauteilstands; <c>null</c> ohne.</summary>
    public GebaeudeStandpruefungDaten? Standpruefung { get; init; }
    /// <summary>Ob die Frage nach der Aufbauquelle offen ist.</summary>
    public bool AufbauquelleOffen { get; init; }
    /// <summary>Die gewählte Aufbauquelle; <c>null</c> ohne Wahl.</summary>
    public string? Aufbauquelle { get; init; }
}

/// <summary>
/// Die Sicht der KI auf die Gebäude-Importmaske (Form_GebaeudeImport); jedes Feld geht über die
/// Wege der Maske, der Sperrgrund über ihren kleingeschriebenen Feldnamen.
/// </summary>
public sealed class GebaeudeImportKiSicht(
    Func<string, object?> lesen,
    Action<string, object?> setzen,
    Func<string, IReadOnlyList<KiWahleintrag>> wahl,
    Func<string, string?> sperrgrund)
{
    /// <summary>Warum das Feld gesperrt ist; <c>null</c>, wenn es frei ist.</summary>
    public string? Sperrgrund(string feld) => sperrgrund(feld);

    public int? Baualtersklasse { get => lesen(nameof(Baualtersklasse)) as int?; set => setzen(nameof(Baualtersklasse), value); }
    public IReadOnlyList<KiWahleintrag> BaualtersklasseWahl => wahl(nameof(Baualtersklasse));
    public int? Quelle { get => lesen(nameof(Quelle)) as int?; set => setzen(nameof(Quelle), value); }
    public IReadOnlyList<KiWahleintrag> QuelleWahl => wahl(nameof(Quelle));
    public int? Gebaeude { get => lesen(nameof(Gebaeude)) as int?; set => setzen(nameof(Gebaeude), value); }
    public IReadOnlyList<KiWahleintrag> GebaeudeWahl => wahl(nameof(Gebaeude));
    public string Name { get => lesen(nameof(Name)) as string ?? ""; set => setzen(nameof(Name), value); }
    public bool CadSollwert { get => lesen(nameof(CadSollwert)) is true; set => setzen(nameof(CadSollwert), value); }
    public double? Nordrichtung { get => lesen(nameof(Nordrichtung)) as double?; set => setzen(nameof(Nordrichtung), value); }
    public int? Zonenregel { get => lesen(nameof(Zonenregel)) as int?; set => setzen(nameof(Zonenregel), value); }
    public IReadOnlyList<KiWahleintrag> ZonenregelWahl => wahl(nameof(Zonenregel));
    public int? Zonierung { get => lesen(nameof(Zonierung)) as int?; set => setzen(nameof(Zonierung), value); }
    public IReadOnlyList<KiWahleintrag> ZonierungWahl => wahl(nameof(Zonierung));
    public bool AlsZone { get => lesen(nameof(AlsZone)) is true; set => setzen(nameof(AlsZone), value); }
}
