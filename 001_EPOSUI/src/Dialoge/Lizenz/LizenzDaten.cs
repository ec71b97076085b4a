/*
 * Holds the data the license dialog shows: a legal text split into headings and paragraphs, the
 * contract text with its source and stand, and the license state with its texts. LizenzTexte and
 * its nested LizenzVerwaltungTexte collect the captions and messages. Each one is preset from
 * Resource when an instance is created, and the host dialog can replace it. Because the defaults
 * are read at construction, a later change of the resource culture leaves existing instances
 * unchanged.
 */
using System;
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Lizenz;

/// <summary>Ein Abschnitt eines Rechtstextes: eine Überschrift oder ein Absatz.</summary>
public sealed record RechtsAbschnitt(bool IstUeberschrift, string Text);

/// <summary>Der Vertragstext mit seiner Quelle (Datei, online) und seinem Stand.</summary>
public sealed record LizenzTextGaben(string Text, string Quelle, string Stand)
{
    /// <summary>Ohne Text.</summary>
    public static readonly LizenzTextGaben Leer = new("", "", "");
}

/// <summary>
/// Die Lizenzlage, wie die Verwaltung sie zeigt: der Zustand (GUELTIG, KULANZ, NACHPRUEFUNG, ...),
/// Status- und Detailtext, der Verweis aufs Portal und ob ein Lizenzschlüssel vorliegt.
/// </summary>
public sealed record LizenzGaben(string Zustand, string Statustext, string Detailtext, string PortalUrl, bool HatToken)
{
    /// <summary>Ohne Lizenz.</summary>
    public static readonly LizenzGaben Leer = new("", Resource.LIZ_ST_NICHTAKTIVIERT, Resource.LIZ_DETAIL_KEINE, "", false);
}

/// <summary>Die Texte des Lizenzdialogs, aus den Ressourcen vorbelegt.</summary>
public sealed class LizenzTexte
{
    /// <summary>
    /// Replacing a text after construction affects only this instance; every new instance starts
    /// again from the resource value.
    /// </summary>
    public string KopfTitel { get; set; } = Resource.LIZR_KOPF_TITEL;
    public string KopfUntertitel { get; set; } = Resource.LIZR_KOPF_UNTERTITEL;
    /// <summary>
    /// The four Reiter texts name the tabs; the last, ReiterStatus, is the tab whose own texts are
    /// held in Verwaltung.
    /// </summary>
    public string ReiterVertrag { get; set; } = Resource.LIZR_REITER_VERTRAG;
    public string ReiterKomponenten { get; set; } = Resource.LIZR_REITER_KOMPONENTEN;
    public string ReiterHinweise { get; set; } = Resource.LIZR_REITER_HINWEISE;
    public string ReiterStatus { get; set; } = Resource.LIZR_REITER_STATUS;
    public string SprachHinweis { get; set; } = Resource.LIZR_HINWEIS_SPRACHE;
    public string ZustimmungHinweis { get; set; } = Resource.LIZR_ZUSTIMMUNG_HINWEIS;
    public string KnopfZustimmen { get; set; } = Resource.LIZR_BTN_ZUSTIMMEN;
    public string KnopfAblehnen { get; set; } = Resource.LIZR_BTN_ABLEHNEN;
    public string KnopfDrucken { get; set; } = Resource.LIZR_BTN_DRUCKEN;
    public string KnopfSpeichern { get; set; } = Resource.LIZR_BTN_SPEICHERN;
    public string KnopfSchliessen { get; set; } = Resource.LIZR_BTN_SCHLIESSEN;
    /// <summary>
    /// MsgGespeichert is the only message text in this class; the messages of the status tab live
    /// in Verwaltung.
    /// </summary>
    public string MsgGespeichert { get; set; } = Resource.LIZR_MSG_GESPEICHERT;
    public string FussLizenz { get; set; } = Resource.LIZR_FUSS_LIZENZ;
    /// <summary>Mit dem Platzhalter {0} für die Quelle.</summary>
    public string FussQuelle { get; set; } = Resource.LIZR_FUSS_QUELLE;
    /// <summary>Mit dem Platzhalter {0} für den Stand.</summary>
    public string FussStand { get; set; } = Resource.LIZR_FUSS_STAND;
    /// <summary>Die Texte des Reiters Status (Lizenzverwaltung).</summary>
    public LizenzVerwaltungTexte Verwaltung { get; set; } = new();
}

/// <summary>Die Texte der Lizenzverwaltung, aus den Ressourcen vorbelegt.</summary>
public sealed class LizenzVerwaltungTexte
{
    /// <summary>
    /// These defaults come from the LIZ_ keys, those of LizenzTexte from the LIZR_ keys; a new text
    /// for the status tab belongs here and is reached through LizenzTexte.Verwaltung.
    /// </summary>
    public string Titel { get; set; } = Resource.LIZ_TITEL;
    public string GruppeStatus { get; set; } = Resource.LIZ_GRP_STATUS;
    public string GruppeAktivieren { get; set; } = Resource.LIZ_GRP_AKTIVIEREN;
    public string GruppeAktionen { get; set; } = Resource.LIZ_GRP_AKTIONEN;
    public string LabelSchluessel { get; set; } = Resource.LIZ_LBL_SCHLUESSEL;
    public string LabelEmail { get; set; } = Resource.LIZ_LBL_EMAIL;
    /// <summary>
    /// Each of the four buttons has Msg texts below named after its action, and all but KnopfLic
    /// also have a Status text.
    /// </summary>
    public string KnopfAktivieren { get; set; } = Resource.LIZ_BTN_AKTIVIEREN;
    public string KnopfFreigeben { get; set; } = Resource.LIZ_BTN_FREIGEBEN;
    public string KnopfLic { get; set; } = Resource.LIZ_BTN_LIC;
    public string KnopfTrial { get; set; } = Resource.LIZ_BTN_TRIAL;
    public string HinweisAktivierung { get; set; } = Resource.LIZ_HINWEIS_AKTIVIERUNG;
    public string HinweisLicGeladen { get; set; } = Resource.LIZ_HINWEIS_LIC_GELADEN;
    public string HinweisUebertragung { get; set; } = Resource.LIZ_HINWEIS_UEBERTRAGUNG;
    public string LinkDatenverarbeitung { get; set; } = Resource.LIZ_LINK_DATENVERARBEITUNG;
    public string LinkPortal { get; set; } = Resource.LIZ_LINK_PORTAL;
    public string LinkVereinbarung { get; set; } = Resource.LIZ_LINK_VEREINBARUNG;
    public string MsgAktiviert { get; set; } = Resource.LIZ_MSG_AKTIVIERT;
    public string MsgAktivierungFehler { get; set; } = Resource.LIZ_MSG_AKTIVIERUNG_FEHLER;
    public string MsgEingabeFehlt { get; set; } = Resource.LIZ_MSG_EINGABE_FEHLT;
    public string MsgEmailUngueltig { get; set; } = Resource.LIZ_MSG_EMAIL_UNGUELTIG;
    public string MsgFreigebenFrage { get; set; } = Resource.LIZ_MSG_FREIGEBEN_FRAGE;
    public string MsgLicOhneSchluessel { get; set; } = Resource.LIZ_MSG_LIC_OHNE_SCHLUESSEL;
    public string MsgServerNichtErreichbar { get; set; } = Resource.LIZ_MSG_SERVER_NICHT_ERREICHBAR;
    public string MsgTrialEmail { get; set; } = Resource.LIZ_MSG_TRIAL_EMAIL;
    public string MsgTrialFehler { get; set; } = Resource.LIZ_MSG_TRIAL_FEHLER;
    public string MsgTrialOk { get; set; } = Resource.LIZ_MSG_TRIAL_OK;
    public string StatusAktivierung { get; set; } = Resource.LIZ_STATUS_AKTIVIERUNG;
    public string StatusFreigabe { get; set; } = Resource.LIZ_STATUS_FREIGABE;
    public string StatusTrial { get; set; } = Resource.LIZ_STATUS_TRIAL;
    /// <summary>
    /// Ja and Nein are fixed literals, not resource values, so they stay German whatever culture
    /// the other texts come from.
    /// </summary>
    public string Ja { get; set; } = "Ja";
    public string Nein { get; set; } = "Nein";
}
