using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Ein aus dem Katalog übernommenes Gerät (Wechselrichter oder Modul): Stamm-Id und Name;
/// Id 0 heißt, es gab keines.</summary>
public sealed record GeraetWahl(int Id, string Name);

/// <summary>Wie gut ein Wechselrichter zur Auslegung der Stränge passt.</summary>
public enum Wechselrichtereignung
{
    Geeignet,
    /// <summary>Passt mit Einschränkungen (gelbe Befunde).</summary>
    Bedingt,
    Ungeeignet,
}

/// <summary>
/// Eine Zeile des Wechselrichtervorschlags: das Gerät, seine Eignung mit Stufentext und die
/// Kennwerte der Auslegung als fertige Texte (DC/AC-Verhältnis, Aufteilung der Stränge,
/// Leerlaufspannung bei Kälte, Lage im MPP-Fenster) und der Grund der Bewertung.
/// </summary>
public sealed record WechselrichterVorschlagZeile(
    int Id, string Name, string Hersteller, Wechselrichtereignung Eignung, string Stufentext,
    string DcAc, string Aufteilung, string UocKalt, string MppLage, string Grund);

/// <summary>Ein Satz des Strangbefunds mit seiner Ampelfarbe.</summary>
public sealed record Ampelzeile(Pruefampel Farbe, string Satz);

/// <summary>
/// Der Befund der Strangprüfung: die Sätze je Strang, die Kurzbefunde je Gerät und der
/// Werkzeugtipp zur Ampel.
/// </summary>
public sealed record StrangBefund(IReadOnlyList<Ampelzeile> Straenge, IReadOnlyList<Ampelzeile> Geraete, string Werkzeugtipp)
{
    /// <summary>Kein Befund.</summary>
    public static StrangBefund Leer { get; } = new([], [], "");
}

/// <summary>
/// Die Anlagenwerte des Wechselrichters im Anlagenwerte-Dialog der Stränge und zugleich ihre
/// KI-Sicht (Maske Form_PV_Anlagenwerte): Nennleistung und Wirkungsgrade bei 10, 50 und 100 %
/// Last, bearbeitet als Kopie der Zeile.
/// </summary>
public sealed class PvAnlagenwerteKiSicht
{
    /// <summary>Nennleistung des Wechselrichters [kW].</summary>
    public double? Nennleistung { get; set; }

    public double? Eta10 { get; set; }
    public double? Eta50 { get; set; }
    public double? Eta100 { get; set; }

    /// <summary>Übernimmt die Werte der Zeile zum Bearbeiten.</summary>
    public void Laden(ErzeugerZeile zeile)
    {
        Nennleistung = zeile.WrNennleistungKw;
        Eta10 = zeile.WrEta10;
        Eta50 = zeile.WrEta50;
        Eta100 = zeile.WrEta100;
    }

    /// <summary>Schreibt die bearbeiteten Werte in die Zeile.</summary>
    public void Uebernehmen(ErzeugerZeile zeile)
    {
        zeile.WrNennleistungKw = Nennleistung;
        zeile.WrEta10 = Eta10;
        zeile.WrEta50 = Eta50;
        zeile.WrEta100 = Eta100;
    }
}

/// <summary>
/// Die Beschriftungen der Strangfelder der PV-Anlage. Alle Texte lassen sich setzen; die Vorgaben
/// sind deutsch. Platzhalter stehen an den genannten Texten.
/// </summary>
public sealed class PvStrangTexte
{
    public string Abschnitt { get; set; } = "Stränge";
    public string Wahl { get; set; } = "Wahl";
    public string BtnAnlage { get; set; } = "Anlagenwerte…";
    public string BtnAnlegen { get; set; } = "Strang anlegen";
    public string BtnEntfernen { get; set; } = "Strang entfernen";
    public string BtnTemperaturvorschlag { get; set; } = "Temperaturen vorschlagen";
    public string BtnVorschlag { get; set; } = "Auslegung vorschlagen";
    public string BtnWrVorschlag { get; set; } = "Wechselrichter vorschlagen…";
    public string FilterHersteller { get; set; } = "Hersteller";
    public string LabelGeraetewahl { get; set; } = "Wechselrichter";
    public string KeinGeraet { get; set; } = "kein Wechselrichter";
    public string ModulDerAnlage { get; set; } = "Modul der Anlage";

    /// <summary>{0} der Name des Moduls.</summary>
    public string ModulNichtImProjekt { get; set; } = "{0} (nicht im Projekt)";

    public string OptionVereinfacht { get; set; } = "vereinfacht (Wirkungsgrad)";
    public string OptionKatalog { get; set; } = "mit Wechselrichtern aus dem Katalog";

    /// <summary>{0} der gemerkte Hersteller.</summary>
    public string HerleitungFilter { get; set; } = "Vorauswahl nach Hersteller {0}.";

    /// <summary>{0} der gemerkte Hersteller.</summary>
    public string HerleitungFilterOhne { get; set; } = "Für den Hersteller {0} gibt es keinen Wechselrichter; die Liste ist ungefiltert.";

    public string HerleitungFilterFrei { get; set; } = "Die Liste ist nicht nach Hersteller gefiltert.";
    public string HerleitungGeraetewahl { get; set; } = "Die Geräte sind nach ihrer Eignung für die Auslegung geordnet.";
    public string HerleitungModul { get; set; } = "Prüfung der Stränge mit den Moduldaten:";
    public string HerleitungRueckfall { get; set; } = "Ohne Strang rechnet die Anlage vereinfacht.";

    /// <summary>{0}/{1} die gesetzten Temperaturen (kalt, heiß), {2}/{3} die Vorgaben.</summary>
    public string HerleitungTemperaturen { get; set; } = "Auslegung bei {0} °C und {1} °C (Vorgabe {2} °C und {3} °C).";

    /// <summary>{0} die Nennleistung des Wechselrichters [kW].</summary>
    public string HinweisErweitertClipping { get; set; } = "Erweitertes Modell: die AC-Leistung wird bei {0} kW begrenzt.";

    public string HinweisErweitertOhneAc { get; set; } = "Erweitertes Modell ohne Nennleistung des Wechselrichters: keine Begrenzung.";
    public string HinweisKatalogLeer { get; set; } = "Der Katalog enthält keine Wechselrichter.";
    public string HinweisOhneStrang { get; set; } = "Noch kein Strang angelegt.";

    /// <summary>{0} der Wirkungsgrad des Wechselrichters.</summary>
    public string HinweisVereinfacht { get; set; } = "Vereinfachtes Modell mit dem Wirkungsgrad {0}.";

    public string LabelTemperaturen { get; set; } = "Auslegungstemperaturen";
    public string LabelTKalt { get; set; } = "Modul kalt [°C]";
    public string LabelTHeiss { get; set; } = "Modul heiß [°C]";
    public string TipTemperaturen { get; set; } = "Die Modultemperaturen, mit denen Spannungen und Ströme der Stränge geprüft werden.";

    public string SpalteWahl { get; set; } = "Wahl";
    public string SpalteRang { get; set; } = "Nr.";
    public string SpalteBezeichner { get; set; } = "Bezeichner";
    public string SpalteGeraet { get; set; } = "Gerät";
    public string SpalteMppt { get; set; } = "MPPT";
    public string SpalteReihe { get; set; } = "Module in Reihe";
    public string SpalteParallel { get; set; } = "Stränge parallel";
    public string SpalteNeigung { get; set; } = "Neigung [°]";
    public string SpalteAzimut { get; set; } = "Azimut [°]";
    public string SpalteModul { get; set; } = "Modul";
    public string SpalteWechselrichter { get; set; } = "Wechselrichter";

    public string SperreGeraet { get; set; } = "Erst einen Wechselrichter wählen.";
    public string SperreModul { get; set; } = "Erst ein Modul wählen.";
    public string SperreAnzahl { get; set; } = "Die Anlage hat keine Module.";

    public string WrvTitel { get; set; } = "Wechselrichtervorschlag";

    /// <summary>{0} Zahl der Treffer, {1} Zahl der geeigneten, {2} der Herstellerfilter.</summary>
    public string WrvHinweis { get; set; } = "{0} Geräte, davon {1} geeignet (Hersteller: {2}).";

    public string WrvLeer { get; set; } = "Kein Wechselrichter passt zur Auslegung.";
    public string WrvOkSperre { get; set; } = "Erst einen Wechselrichter wählen.";
    public string WrvUebernehmen { get; set; } = "Übernehmen";
    public string WrvAbbrechen { get; set; } = "Abbrechen";

    /// <summary>{0} der Name des übernommenen Wechselrichters.</summary>
    public string WrvUebernommen { get; set; } = "Wechselrichter „{0}“ übernommen.";

    public string WrvSpalteBewertung { get; set; } = "Bewertung";
    public string WrvSpalteGeraet { get; set; } = "Gerät";
    public string WrvSpalteHersteller { get; set; } = "Hersteller";
    public string WrvSpalteDcAc { get; set; } = "DC/AC";
    public string WrvSpalteAufteilung { get; set; } = "Aufteilung";
    public string WrvSpalteUoc { get; set; } = "U_oc kalt";
    public string WrvSpalteMpp { get; set; } = "MPP-Fenster";
    public string WrvSpalteGrund { get; set; } = "Grund";
}
