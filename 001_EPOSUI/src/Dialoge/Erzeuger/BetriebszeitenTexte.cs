using EPOS.UI.Dialoge.Waermepumpe;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Beschriftungen der Betriebszeiten eines Erzeugers: Zeitprogramm, Höchstvorlauf und
/// Sperrzeiten, dazu die Kopf- und Fehlertexte der <see cref="Betriebszeitenregeln"/>. Alle Texte
/// sind Vorgabewerte und lassen sich überschreiben.
/// </summary>
public sealed class BetriebszeitenTexte
{
    // Gruppen
    public string GruppeBetriebszeiten { get; set; } = Resource.WPA_GRP_BETRIEBSZEITEN;
    public string GruppeSperrzeiten { get; set; } = Resource.WPA_GRP_SPERRZEITEN;

    // Zeitprogramm und Vorlauf
    public string ZeileBetriebszeitenWirkung { get; set; } = Resource.WPA_HRL_BETRIEBSZEITEN_WIRKUNG;
    public string LabelVorlaufMax { get; set; } = Resource.WPA_LBL_VORLAUF_MAX;

    /// <summary>Zeile zum gesetzten Höchstvorlauf; {0} der Höchstvorlauf [°C].</summary>
    public string ZeileVorlaufMax { get; set; } = Resource.WPA_HRL_VORLAUF_MAX;

    /// <summary>Zeile ohne eigenen Höchstvorlauf; {0} der Vorlauf des Erzeugers [°C] oder ein Strich.</summary>
    public string ZeileVorlaufMaxOhne { get; set; } = Resource.WPA_HRL_VORLAUF_MAX_OHNE;

    // Zeitprogramm
    public string LabelZeitprogramm { get; set; } = Resource.WPA_LBL_ZEITPROGRAMM;
    public string KnopfZeitprogramm { get; set; } = Resource.WPA_BTN_ZEITPROGRAMM;
    public string KnopfZeitprogrammSchliessen { get; set; } = Resource.WPA_BTN_ZEITPROGRAMM_SCHLIESSEN;
    public string ZeileZeitprogrammLeer { get; set; } = Resource.WPA_HRL_ZEITPROGRAMM_LEER;

    /// <summary>Zeile zu einem Programm aus vollen Stunden; {0} die Laufstunden je Woche.</summary>
    public string ZeileZeitprogrammGepflegt { get; set; } = Resource.WPA_HRL_ZEITPROGRAMM_GEPFLEGT;

    /// <summary>Zeile zu einem Programm mit Teilfaktoren; {0} die Laufstunden je Woche, {1} die Stunden mit Teilfaktor.</summary>
    public string ZeileZeitprogrammFaktoren { get; set; } = Resource.WPA_HRL_ZEITPROGRAMM_FAKTOREN;

    // Kopf der Gruppe
    public string KopfLeer { get; set; } = Resource.WPA_KOPF_BZ_LEER;
    public string KopfGepflegt { get; set; } = Resource.WPA_KOPF_BZ_GEPFLEGT;
    public string KopfFehler { get; set; } = Resource.WPA_KOPF_BZ_FEHLER;

    // Einfache Sperrzeit
    public string LabelSperrzeitSchalter { get; set; } = Resource.WPA_CHK_SPERRZEIT;
    public string LabelVon { get; set; } = Resource.WPA_LBL_VON;
    public string LabelBis { get; set; } = Resource.WPA_LBL_BIS;
    public string EinheitStundeTag { get; set; } = "Uhr";

    // Sperrfenster
    public string LabelSperrzeitenVorhanden { get; set; } = Resource.WPA_CHK_SPERRZEITEN;
    public string LabelSperrVon { get; set; } = Resource.WPA_LBL_SPERR_VON;
    public string LabelSperrDauer { get; set; } = Resource.WPA_LBL_SPERR_DAUER;
    public string LabelSperrTage { get; set; } = Resource.WPA_LBL_SPERR_TAGE;
    public string LabelSperrHeizstab { get; set; } = Resource.WPA_LBL_SPERR_HEIZSTAB;
    public string LabelSperrVorlage { get; set; } = Resource.WPA_LBL_SPERR_VORLAGE;
    public string EinheitStunden { get; set; } = Resource.WPA_EINHEIT_STUNDEN;
    public string SperrVorlage2x2 { get; set; } = Resource.WPA_BTN_SPERR_2X2;
    public string SperrVorlage3x2 { get; set; } = Resource.WPA_BTN_SPERR_3X2;
    public string SperrHinzufuegen { get; set; } = Resource.WPA_BTN_SPERR_HINZU;
    public string SperrEntfernen { get; set; } = Resource.WPA_BTN_SPERR_ENTFERNEN;

    /// <summary>Rückfrage vor dem Entfernen aller Fenster; {0} die Zahl der Fenster.</summary>
    public string FrageSperrzeitenEntfernen { get; set; } = Resource.WPA_FRAGE_SPERR_ENTFERNEN;
    public string SperrRueckfrageJa { get; set; } = Resource.WPA_BTN_SPERR_RUECKFRAGE_JA;
    public string SperrRueckfrageNein { get; set; } = Resource.WPA_BTN_SPERR_RUECKFRAGE_NEIN;
    public string HinweisSperrLeer { get; set; } = Resource.WPA_HINWEIS_SPERR_LEER;
    public string HinweisSperrUebertrag { get; set; } = Resource.WPA_HINWEIS_SPERR_UEBERTRAG;
    public string HinweisSperrzeitVorrang { get; set; } = Resource.WPA_HINWEIS_SPERRZEIT_VORRANG;

    /// <summary>Hinweis auf gesperrte Stunden, in denen das Zeitprogramm läuft; {0} ihre Zahl je Woche.</summary>
    public string InfoSperrzeitZeitprogramm { get; set; } = Resource.WPA_INFO_SPERRZEIT_ZEITPROGRAMM;

    /// <summary>Die Wochentage, Montag zuerst.</summary>
    public IReadOnlyList<string> Wochentage { get; set; } =
    [
        Resource.ALLG_WOCHENTAG_1, Resource.ALLG_WOCHENTAG_2, Resource.ALLG_WOCHENTAG_3, Resource.ALLG_WOCHENTAG_4,
        Resource.ALLG_WOCHENTAG_5, Resource.ALLG_WOCHENTAG_6, Resource.ALLG_WOCHENTAG_7,
    ];

    // Fehler
    /// <summary>Die einfache Sperrzeit ist eingeschaltet, aber Von und Bis sind keine verschiedenen Stunden 0 bis 24.</summary>
    public string FehlerSperrzeit { get; set; } = "Die Sperrzeit braucht Von und Bis als verschiedene volle Stunden zwischen 0 und 24.";

    /// <summary>Ein Sperrfenster hat keinen Beginn von 0 bis unter 24 Uhr oder keine Dauer über 0 bis 24 h; {0} seine Nummer.</summary>
    public string FehlerSperrfenster { get; set; } = "Das Sperrfenster {0} braucht einen Beginn von 0 bis unter 24 Uhr und eine Dauer über 0 bis 24 h.";

    /// <summary>Die Texte eines Wärmeerzeugers (Kessel, BHKW, Wärmepumpe).</summary>
    public static BetriebszeitenTexte FuerErzeuger() => new();

    /// <summary>Die Texte einer Kältemaschine: die Gruppe heißt wie ihr Betrieb.</summary>
    public static BetriebszeitenTexte FuerKaeltemaschine() => new() { GruppeBetriebszeiten = Resource.KMA_GRUPPE_BETRIEB };

    /// <summary>
    /// Die Texte der Wärmepumpe: die Beschriftungen, die ihre Konfiguration eigens führt, gehen
    /// vor; ohne Konfigurationstexte die des Erzeugers.
    /// </summary>
    public static BetriebszeitenTexte Aus(WaermepumpeKonfigurationTexte? texte) => texte is null ? FuerErzeuger() : new()
    {
        GruppeBetriebszeiten = texte.GruppeBetriebszeiten,
        ZeileBetriebszeitenWirkung = texte.ZeileBetriebszeitenWirkung,
        LabelVon = texte.LabelVon,
        LabelBis = texte.LabelBis,
        LabelSperrVon = texte.LabelSperrVon,
        LabelSperrDauer = texte.LabelSperrDauer,
        LabelVorlaufMax = texte.LabelVorlaufMax,
    };
}
