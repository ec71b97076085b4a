/*
 * Gathers a dialog's text strings into one mutable object. Constructing an instance runs every
 * property initializer once, in declaration order, and each one stores the value read from
 * MyResource.Resource. Callers can then overwrite any text through the public setters, for example
 * in an object initializer, which runs only after all the defaults are in place. No initializer
 * reads another property, so declaration order never changes a value. The values are captured at
 * construction, so a later change in what MyResource.Resource returns only reaches instances
 * created afterwards.
 */
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die Texte des Gebäudebereich-Dialogs. Jeder Text zieht seinen Vorgabewert
/// aus <c>MyResource.Resource</c>.
/// </summary>
public sealed class GebaeudebereichTexte
{
    /// <summary>
    /// Each auto-property follows one pattern: its initializer runs inside the constructor, so
    /// every `new GebaeudebereichTexte()` reads the resource member once more and keeps the result
    /// in that instance. Assigning TitelSimulation on one instance therefore leaves every other
    /// instance unchanged.
    /// </summary>
    public string TitelSimulation { get; set; } = MyResource.Resource.GBB_TITEL_SIMULATION;

    /// <summary>
    /// The setter takes any string, null or empty included, without a check. Code reading an
    /// instance gets back exactly what was last assigned, or the resource value if nothing was.
    /// </summary>
    public string TitelNutzung { get; set; } = MyResource.Resource.GBB_TITEL_NUTZUNG;

    /// <summary>
    /// Example: after `new GebaeudebereichTexte { NeuRechnen = "X" }` the constructor has first
    /// stored the resource value in NeuRechnen, and the object initializer has then replaced it
    /// with "X". NeuRechnenHinweis and all other texts keep their resource values.
    /// </summary>
    public string NeuRechnen { get; set; } = MyResource.Resource.GBB_SIM_NEU_RECHNEN;

    public string NeuRechnenHinweis { get; set; } = MyResource.Resource.GBB_SIM_NEU_RECHNEN_HINWEIS;

    public string KeinWeg { get; set; } = MyResource.Resource.GBB_SIM_KEIN_WEG;

    public string Rechnet { get; set; } = MyResource.Resource.GBB_SIM_RECHNET;

    /// <summary>
    /// StandGerechnet, StandVeraltet and StandOhneLauf each read their own key, and nothing in this
    /// class chooses among them. Deciding which one to show is left entirely to the code that reads
    /// the instance.
    /// </summary>
    public string StandGerechnet { get; set; } = MyResource.Resource.GBB_SIM_STAND_GERECHNET;

    public string StandVeraltet { get; set; } = MyResource.Resource.GBB_SIM_STAND_VERALTET;

    public string StandOhneLauf { get; set; } = MyResource.Resource.GBB_SIM_STAND_OHNE_LAUF;

    /// <summary>
    /// KeinBedarfGrund and KeinBedarf read keys with the GEB_MSG_ prefix instead of GBB_. Editing
    /// those resource entries changes the text for every reader of the same keys, not only for this
    /// class.
    /// </summary>
    public string KeinBedarfGrund { get; set; } = MyResource.Resource.GEB_MSG_KEIN_BEDARF_GRUND;

    public string KeinBedarf { get; set; } = MyResource.Resource.GEB_MSG_KEIN_BEDARF;

    public string MarkeGerechnet { get; set; } = MyResource.Resource.GBB_MARKE_GERECHNET;

    public string MarkeVeraltet { get; set; } = MyResource.Resource.GBB_MARKE_VERALTET;

    public string MarkeOhneErgebnis { get; set; } = MyResource.Resource.GBB_MARKE_OHNE_ERGEBNIS;

    public string MarkeHinweis { get; set; } = MyResource.Resource.GBB_MARKE_HINWEIS;

    /// <summary>
    /// Ferien and FerienSumme, like Erweitert and ErweitertSumme after them, pair a base key with a
    /// key ending in _SUMME. The two are not linked, so overwriting one leaves the other at its
    /// default.
    /// </summary>
    public string Ferien { get; set; } = MyResource.Resource.GBB_NUTZ_FERIEN;

    public string FerienSumme { get; set; } = MyResource.Resource.GBB_NUTZ_FERIEN_SUMME;

    public string Erweitert { get; set; } = MyResource.Resource.GBB_NUTZ_ERWEITERT;

    public string ErweitertSumme { get; set; } = MyResource.Resource.GBB_NUTZ_ERWEITERT_SUMME;

    public string KarteProfil { get; set; } = MyResource.Resource.GBB_NUTZ_KARTE_PROFIL;

    public string KarteVorgaben { get; set; } = MyResource.Resource.GBB_NUTZ_KARTE_VORGABEN;

    public string OrtGebaeude { get; set; } = MyResource.Resource.GBB_NUTZ_ORT_GEBAEUDE;

    public string KarteVorgabenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KARTE_VORGABEN_HINWEIS;

    public string ProfilVorlage { get; set; } = MyResource.Resource.GBB_NUTZ_PROFIL_VORLAGE;

    public string ProfilGiltFuer { get; set; } = MyResource.Resource.GBB_NUTZ_PROFIL_GILTFUER;

    public string ProfilVorschau { get; set; } = MyResource.Resource.GBB_NUTZ_PROFIL_VORSCHAU;

    public string GiltFuerHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_GILTFUER_HINWEIS;

    /// <summary>
    /// ZielZone, ZielAlle and ZielUnbeheizt are three unrelated strings as far as this class goes.
    /// Nothing here ties them to a selection or enforces that one of them is shown.
    /// </summary>
    public string ZielZone { get; set; } = MyResource.Resource.GBB_NUTZ_ZIEL_ZONE;

    public string ZielAlle { get; set; } = MyResource.Resource.GBB_NUTZ_ZIEL_ALLE;

    public string ZielUnbeheizt { get; set; } = MyResource.Resource.GBB_NUTZ_ZIEL_UNBEHEIZT;

    public string GrundUnbeheizt { get; set; } = MyResource.Resource.GBB_NUTZ_GRUND_UNBEHEIZT;

    public string VorgabenAlle { get; set; } = MyResource.Resource.GBB_NUTZ_VORGABEN_ALLE;

    public string ZoneKalender { get; set; } = MyResource.Resource.GBB_NUTZ_ZONE_KALENDER;

    public string ZoneGebaeude { get; set; } = MyResource.Resource.GBB_NUTZ_ZONE_GEBAEUDE;

    public string SammelFrage { get; set; } = MyResource.Resource.GBB_NUTZ_SAMMEL_FRAGE;

    public string SammelZiel { get; set; } = MyResource.Resource.GBB_NUTZ_SAMMEL_ZIEL;

    public string SammelUebernommen { get; set; } = MyResource.Resource.GBB_NUTZ_SAMMEL_UEBERNOMMEN;

    public string SammelHerkunft { get; set; } = MyResource.Resource.GBB_NUTZ_SAMMEL_HERKUNFT;

    /// <summary>
    /// LabelVorheizzeit, PlatzhalterVorheizzeit and ZeileVorheizzeit read ZONDLG_ keys rather than
    /// GBB_ keys. Renaming or removing one of those ZONDLG_ members means updating these
    /// initializers too.
    /// </summary>
    public string LabelVorheizzeit { get; set; } = MyResource.Resource.ZONDLG_LBL_VORHEIZZEIT;

    public string PlatzhalterVorheizzeit { get; set; } = MyResource.Resource.ZONDLG_PLATZHALTER_VORHEIZZEIT;

    public string ZeileVorheizzeit { get; set; } = MyResource.Resource.ZONDLG_HRL_VORHEIZZEIT;

    public string HerkunftKeine { get; set; } = MyResource.Resource.GBB_NUTZ_HERKUNFT_KEINE;

    public string HerkunftGueltig { get; set; } = MyResource.Resource.GBB_NUTZ_HERKUNFT_GUELTIG;

    public string HerkunftFehler { get; set; } = MyResource.Resource.GBB_NUTZ_HERKUNFT_FEHLER;

    /// <summary>
    /// HerkunftHandEins and HerkunftHand are two independent strings. This class neither picks
    /// between them by count nor formats them, so any placeholder the resource text contains has to
    /// be filled in by the caller.
    /// </summary>
    public string HerkunftHandEins { get; set; } = MyResource.Resource.GBB_NUTZ_HERKUNFT_HAND_EINS;

    public string HerkunftHand { get; set; } = MyResource.Resource.GBB_NUTZ_HERKUNFT_HAND;

    public string MarkeHand { get; set; } = MyResource.Resource.GBB_NUTZ_MARKE_HAND;

    public string FeldSamstag { get; set; } = MyResource.Resource.GBB_NUTZ_FELD_SAMSTAG;

    public string FeldSonntag { get; set; } = MyResource.Resource.GBB_NUTZ_FELD_SONNTAG;

    /// <summary>
    /// WeTrennen, WeZusammen and their Hinweis texts are read independently of each other.
    /// Overriding a label without its matching Hinweis leaves the two out of step.
    /// </summary>
    public string WeTrennen { get; set; } = MyResource.Resource.GBB_NUTZ_WE_TRENNEN;

    public string WeTrennenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_WE_TRENNEN_HINWEIS;

    public string WeZusammen { get; set; } = MyResource.Resource.GBB_NUTZ_WE_ZUSAMMEN;

    public string WeZusammenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_WE_ZUSAMMEN_HINWEIS;

    public string WeGetrenntHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_WE_GETRENNT_HINWEIS;

    public string NachtfensterHilfe { get; set; } = MyResource.Resource.GBB_NUTZ_NACHTFENSTER_HILFE;

    /// <summary>
    /// The Fehler texts are stored exactly as the resource returns them. Any composing of an error
    /// line, for example with ZumFeld, happens outside this class.
    /// </summary>
    public string FehlerUngueltig { get; set; } = MyResource.Resource.GBB_NUTZ_FEHLER_UNGUELTIG;

    public string FehlerWoherHand { get; set; } = MyResource.Resource.GBB_NUTZ_FEHLER_WOHER_HAND;

    public string FehlerWoherVorlage { get; set; } = MyResource.Resource.GBB_NUTZ_FEHLER_WOHER_VORLAGE;

    public string ZumFeld { get; set; } = MyResource.Resource.GBB_NUTZ_ZUM_FELD;

    public string FehlerErwartet { get; set; } = MyResource.Resource.GBB_NUTZ_FEHLER_ERWARTET;

    public string Kalender { get; set; } = MyResource.Resource.GBB_NUTZ_KALENDER;

    public string KalenderSumme { get; set; } = MyResource.Resource.GBB_NUTZ_KALENDER_SUMME;

    public string Regelung { get; set; } = MyResource.Resource.GBB_NUTZ_REGELUNG;

    /// <summary>
    /// RegelungSsOffen and RegelungSsSteuerung read keys that share the REGELUNG_SS_ part.
    /// RegelungStrahlung, declared further down, belongs to the same REGELUNG_ key group.
    /// </summary>
    public string RegelungSsOffen { get; set; } = MyResource.Resource.GBB_NUTZ_REGELUNG_SS_OFFEN;

    public string RegelungSsSteuerung { get; set; } = MyResource.Resource.GBB_NUTZ_REGELUNG_SS_STEUERUNG;

    public string RegelungMax { get; set; } = MyResource.Resource.GBB_NUTZ_REGELUNG_MAX;

    public string RegelungSommerlueftung { get; set; } = MyResource.Resource.GBB_NUTZ_REGELUNG_SOMMERLUEFTUNG;

    public string RegelungWrg { get; set; } = MyResource.Resource.GBB_NUTZ_REGELUNG_WRG;

    public string FerienBelegt { get; set; } = MyResource.Resource.GBB_NUTZ_FERIEN_BELEGT;

    /// <summary>
    /// From here on most property names are the tail of a GBB_NUTZ_KAL_ key written in camel case.
    /// KalVerwerfenKurz, for example, reads GBB_NUTZ_KAL_VERWERFEN_KURZ, so the key for a new Kal
    /// text follows the same rule.
    /// </summary>
    public string KalEinstieg { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_EINSTIEG;

    public string KalEinstiegHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_EINSTIEG_HINWEIS;

    public string KalVerweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VERWEIS;

    public string KalZurueck { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_ZURUECK;

    public string KalZurueckHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_ZURUECK_HINWEIS;

    public string KalVerwerfen { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VERWERFEN;

    public string KalVerwerfenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VERWERFEN_HINWEIS;

    public string KalVerwerfenKurz { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VERWERFEN_KURZ;

    public string KalMehr { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_MEHR;

    public string KalMehrHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_MEHR_HINWEIS;

    public string KalUebertragenKurz { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_UEBERTRAGEN_KURZ;

    public string KalOrt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_ORT;

    public string KalProfil { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_PROFIL;

    public string KalProfilKeins { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_PROFIL_KEINS;

    public string KalVorgaben { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VORGABEN;

    public string KalVorgabenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VORGABEN_HINWEIS;

    /// <summary>
    /// The five KalChip properties read GBB_NUTZ_KAL_CHIP_ keys one to one. KalChipSprung further
    /// down reads a key of the same group even though it is declared apart from them.
    /// </summary>
    public string KalChipFeiertage { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_CHIP_FEIERTAGE;

    public string KalChipFerien { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_CHIP_FERIEN;

    public string KalChipWochenende { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_CHIP_WOCHENENDE;

    public string KalChipHeiz { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_CHIP_HEIZ;

    public string KalChipKuehl { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_CHIP_KUEHL;

    public string KalFeiertageOhneLand { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_FEIERTAGE_OHNE_LAND;

    public string KalFerienWert { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_FERIEN_WERT;

    public string KalGanzjaehrig { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_GANZJAEHRIG;

    /// <summary>
    /// KalHerkunftGebaeude, KalHerkunftZone and KalHerkunftErbt are separate from the earlier
    /// Herkunft texts. Those read GBB_NUTZ_HERKUNFT_ keys, while these read GBB_NUTZ_KAL_HERKUNFT_
    /// keys.
    /// </summary>
    public string KalHerkunftGebaeude { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_HERKUNFT_GEBAEUDE;

    public string KalHerkunftZone { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_HERKUNFT_ZONE;

    public string KalHerkunftErbt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_HERKUNFT_ERBT;

    public string KalChipSprung { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_CHIP_SPRUNG;

    /// <summary>
    /// KalVu through KalVuWieGebaeude are seventeen properties, each reading the GBB_NUTZ_KAL_VU_
    /// key whose tail matches its name. KalVu itself reads the bare GBB_NUTZ_KAL_VU key.
    /// </summary>
    public string KalVu { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU;

    public string KalVuHerkunft { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_HERKUNFT;

    public string KalVuZone { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_ZONE;

    public string KalVuGebaeude { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_GEBAEUDE;

    public string KalVuGrundNichts { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_GRUND_NICHTS;

    public string KalVuGrundGebaeude { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_GRUND_GEBAEUDE;

    public string KalVuFeld { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_FELD;

    public string KalVuJetzt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_JETZT;

    public string KalVuDanach { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_DANACH;

    public string KalVuWirkung { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_WIRKUNG;

    public string KalVuErsetzt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_ERSETZT;

    public string KalVuBleibt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_BLEIBT;

    public string KalVuAusnahmen { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_AUSNAHMEN;

    public string KalVuOk { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_OK;

    public string KalVuAbbrechen { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_ABBRECHEN;

    public string KalVuErfolg { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_ERFOLG;

    public string KalVuWieGebaeude { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_VU_WIE_GEBAEUDE;

    /// <summary>
    /// KalJahr and KalJahrHinweis hold plain strings. No year value is inserted here, so any such
    /// formatting belongs to the reader of these texts.
    /// </summary>
    public string KalJahr { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_JAHR;

    public string KalJahrHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_JAHR_HINWEIS;

    public string KalAktionen { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_AKTIONEN;

    public string KalZustand { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_ZUSTAND;

    /// <summary>
    /// KalMarkeEigen, KalMarkeGeerbt and KalMarkeMatrix read GBB_NUTZ_KAL_MARKE_ keys. The Marke
    /// texts without KAL read different keys, so changing one group does not touch the other.
    /// </summary>
    public string KalMarkeEigen { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_MARKE_EIGEN;

    public string KalMarkeGeerbt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_MARKE_GEERBT;

    public string KalMarkeMatrix { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_MARKE_MATRIX;

    /// <summary>
    /// The five KalKopieren texts come from KOPIEREN_ keys and are all read at construction. Unlike
    /// the ones above, their keys add no further prefix between KAL and KOPIEREN.
    /// </summary>
    public string KalKopieren { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_KOPIEREN;

    public string KalKopierenQuelle { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_KOPIEREN_QUELLE;

    public string KalKopierenOk { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_KOPIEREN_OK;

    public string KalKopierenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_KOPIEREN_HINWEIS;

    public string KalKopierenBleibt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_KOPIEREN_BLEIBT;

    /// <summary>
    /// RegelungStrahlung reads a GBB_NUTZ_REGELUNG_ key like the Regelung texts further up but is
    /// declared here. Because no initializer depends on another, its position only changes when its
    /// resource read happens.
    /// </summary>
    public string RegelungStrahlung { get; set; } = MyResource.Resource.GBB_NUTZ_REGELUNG_STRAHLUNG;

    public string ZoneRegelung { get; set; } = MyResource.Resource.GBB_NUTZ_ZONE_REGELUNG;

    /// <summary>
    /// ProfilVorschlag, ProfilVorschlagKnopf and ProfilVorschlagHinweis share the PROFIL_VORSCHLAG
    /// key stem. Each can still be overridden alone.
    /// </summary>
    public string ProfilVorschlag { get; set; } = MyResource.Resource.GBB_NUTZ_PROFIL_VORSCHLAG;

    public string ProfilVorschlagKnopf { get; set; } = MyResource.Resource.GBB_NUTZ_PROFIL_VORSCHLAG_KNOPF;

    public string ProfilVorschlagHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_PROFIL_VORSCHLAG_HINWEIS;

    public string KalTagtyp { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TAGTYP;

    public string KalTagtypHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TAGTYP_HINWEIS;

    /// <summary>
    /// The KalTt properties map GBB_NUTZ_KAL_TT_ keys one to one. KalTtUebertragenHinweis sits
    /// among them, while KalTtUebertragen comes after the KalWl group, which is harmless for the
    /// same reason as above.
    /// </summary>
    public string KalTtGroesse { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_GROESSE;

    public string KalTtTag { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_TAG;

    public string KalTtNacht { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_NACHT;

    public string KalTtFenster { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_FENSTER;

    public string KalTtSa { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_SA;

    public string KalTtSo { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_SO;

    public string KalTtFerien { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_FERIEN;

    public string KalTtAusnahmen { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_AUSNAHMEN;

    public string KalTtSaison { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_SAISON;

    public string KalTtAktion { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_AKTION;

    public string KalTtWieSa { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_WIE_SA;

    public string KalTtUebertragenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_UEBERTRAGEN_HINWEIS;

    /// <summary>
    /// The KalWl properties read GBB_NUTZ_KAL_WL_ keys. KalWlPinselOhne and KalWlPinselGesperrt are
    /// two more independent variants of the KalWlPinsel text.
    /// </summary>
    public string KalWl { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL;

    public string KalWlHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_HINWEIS;

    public string KalWlPinsel { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_PINSEL;

    public string KalWlPinselHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_PINSEL_HINWEIS;

    public string KalWlPinselOhne { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_PINSEL_OHNE;

    public string KalWlPinselGesperrt { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_PINSEL_GESPERRT;

    public string KalWlLeer { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_LEER;

    public string KalWlZelle { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_ZELLE;

    public string KalWlSkala { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_WL_SKALA;

    /// <summary>
    /// KalTtUebertragen reads GBB_NUTZ_KAL_TT_UEBERTRAGEN. Its Hinweis counterpart, declared
    /// earlier, reads the key with the added _HINWEIS tail.
    /// </summary>
    public string KalTtUebertragen { get; set; } = MyResource.Resource.GBB_NUTZ_KAL_TT_UEBERTRAGEN;

    /// <summary>
    /// From SchrittVorlage on, names no longer mirror their keys. The keys use GBB_NUTZ_F2_ with
    /// short codes instead: SchrittVorlage reads F2_S1_TITEL and SchrittAbweichungen reads
    /// F2_S2_TITEL. To find a text's resource, read its initializer rather than deriving the key
    /// from the name.
    /// </summary>
    public string SchrittVorlage { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S1_TITEL;

    public string SchrittVorlageKurz { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S1_KURZ;

    public string SchrittVorlageOhne { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S1_OHNE;

    public string SchrittVorlageGesetzt { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S1_GESETZT;

    public string SchrittAbweichungen { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S2_TITEL;

    public string SchrittAbweichungenKurz { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S2_KURZ;

    /// <summary>
    /// SchrittHand and SchrittHandEins read F2_S2_HAND and F2_S2_HAND_EINS, a pair shaped like
    /// HerkunftHand and HerkunftHandEins but drawn from separate keys.
    /// </summary>
    public string SchrittHand { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S2_HAND;

    public string SchrittHandEins { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S2_HAND_EINS;

    public string SchrittKeineAbweichung { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S2_KEINE;

    public string SchrittFehler { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S2_FEHLER;

    public string SchrittOhneFehler { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S2_OHNE_FEHLER;

    /// <summary>
    /// SchrittKalender and SchrittKalenderUnter read F2_S3_TITEL and F2_S3_UNTER. The S3 group has
    /// no KURZ entry, while SchrittBrauchwasser below has TITEL, KURZ and UNTER.
    /// </summary>
    public string SchrittKalender { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S3_TITEL;

    public string SchrittKalenderUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S3_UNTER;

    public string SchrittBrauchwasser { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S4_TITEL;

    public string SchrittBrauchwasserKurz { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S4_KURZ;

    public string SchrittBrauchwasserUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_S4_UNTER;

    /// <summary>
    /// Schrittleiste reads F2_SCHRITTE, and WeiterAnlage and KopfZusatz read F2_WEITER_ANLAGE and
    /// F2_KOPF_ZUSATZ. These are the only F2 texts here outside the S and K groups that mention no
    /// column or size.
    /// </summary>
    public string Schrittleiste { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SCHRITTE;

    public string WeiterAnlage { get; set; } = MyResource.Resource.GBB_NUTZ_F2_WEITER_ANLAGE;

    public string KopfZusatz { get; set; } = MyResource.Resource.GBB_NUTZ_F2_KOPF_ZUSATZ;

    /// <summary>
    /// The Karte1 properties read GBB_NUTZ_F2_K1_ keys, some with shortened tails.
    /// Karte1NurAbweichungen reads K1_NUR_ABW, Karte1GruppeOhneWerte reads K1_GRUPPE_OHNE, and
    /// Karte1StatusKategorie reads K1_STATUS_KAT.
    /// </summary>
    public string Karte1Titel { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_TITEL;

    public string Karte1Leise { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_LEISE;

    public string Karte1Vorlage { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_VORLAGE;

    public string Karte1Kurzstatus { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_KURZSTATUS;

    public string Karte1Aendern { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_AENDERN;

    public string Karte1Neu { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU;

    public string Karte1NeuGesperrt { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU_GESPERRT;

    public string Karte1Verwalten { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_VERWALTEN;

    public string Karte1VerwaltenGesperrt { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_VERWALTEN_GESPERRT;

    public string Karte1Kalender { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_KALENDER;

    public string Karte1Mehr { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_MEHR;

    public string Karte1MehrHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_MEHR_HINWEIS;

    public string Karte1Einklappen { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_EINKLAPPEN;

    public string Karte1Status { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_STATUS;

    public string Karte1StatusFehler { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_STATUS_FEHLER;

    /// <summary>
    /// Karte1NurAbweichungen and the later NurAbweichungen are distinct texts: one reads the K1_
    /// key, the other the K2_ key. Replacing one leaves the other at its resource value.
    /// </summary>
    public string Karte1NurAbweichungen { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NUR_ABW;

    public string Karte1GruppeMuster { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_GRUPPE_MUSTER;

    public string Karte1GruppeOhneWerte { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_GRUPPE_OHNE;

    public string Karte1EintragOhneWerte { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_EINTRAG_OHNE;

    public string Karte1OhneWerteTitel { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_OHNE_TITEL;

    public string Karte1OhneWerteText { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_OHNE_TEXT;

    public string Karte1StatusKategorie { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_STATUS_KAT;

    public string Karte1StatusFehlerKategorie { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_STATUS_FEHLER_KAT;

    /// <summary>
    /// The six Karte1Neu texts from here to Karte1NeuGespeichert read F2_K1_NEU_ keys. Karte1Neu
    /// and Karte1NeuGesperrt above read the K1_NEU key and K1_NEU_GESPERRT.
    /// </summary>
    public string Karte1NeuTitel { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU_TITEL;

    public string Karte1NeuName { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU_NAME;

    public string Karte1NeuHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU_HINWEIS;

    public string Karte1NeuSpeichern { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU_SPEICHERN;

    public string Karte1NeuAbbrechen { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU_ABBRECHEN;

    public string Karte1NeuGespeichert { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K1_NEU_GESPEICHERT;

    public string Karte2Titel { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K2_TITEL;

    public string Karte2Leise { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K2_LEISE;

    public string NurAbweichungen { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K2_NUR_ABW;

    public string NurAbweichungenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K2_NUR_ABW_HINWEIS;

    public string NurAbweichungenGesperrt { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K2_NUR_ABW_GESPERRT;

    /// <summary>
    /// ZuruecknehmenLang reads F2_K2_ZURUECK, and Ausgeblendet reads F2_K2_AUSGEBLENDET. Neither
    /// key carries the Karte2 name, so a search by property name will not find them.
    /// </summary>
    public string ZuruecknehmenLang { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K2_ZURUECK;

    public string Ausgeblendet { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K2_AUSGEBLENDET;

    /// <summary>
    /// The Spalte and Groesse properties read F2_SP_ and F2_G_ keys, where an Unter name ends in
    /// _U. SpalteTagUnter reads F2_SP_TAG_U, and SpalteWochenendeUnter shortens to F2_SP_WE_U.
    /// </summary>
    public string SpalteGroesse { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SP_GROESSE;

    public string SpalteTagUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SP_TAG_U;

    public string SpalteNachtUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SP_NACHT_U;

    public string SpalteFensterUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SP_FENSTER_U;

    public string SpalteWochenendeUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SP_WE_U;

    public string SpalteFerienUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SP_FERIEN_U;

    public string SpalteSaisonUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_SP_SAISON_U;

    public string GroesseHeizenUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_G_HEIZEN_U;

    public string GroesseKuehlenUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_G_KUEHLEN_U;

    /// <summary>
    /// GroesseKuehlenAus is the only Groesse text whose key ends in _AUS instead of _U. It is kept
    /// beside GroesseKuehlenUnter but read independently.
    /// </summary>
    public string GroesseKuehlenAus { get; set; } = MyResource.Resource.GBB_NUTZ_F2_G_KUEHLEN_AUS;

    public string GroesseLueftungUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_G_LUEFTUNG_U;

    public string GroesseGeraeteUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_G_GERAETE_U;

    public string GroessePersonenUnter { get; set; } = MyResource.Resource.GBB_NUTZ_F2_G_PERSONEN_U;

    /// <summary>
    /// MarkeVorlage, MarkeGebaeude and MarkeKalender read F2_MARKE_ keys. They differ from
    /// MarkeGerechnet, MarkeVeraltet, MarkeOhneErgebnis and MarkeHinweis, which read GBB_MARKE_
    /// keys, and from MarkeHand, which reads GBB_NUTZ_MARKE_HAND.
    /// </summary>
    public string MarkeVorlage { get; set; } = MyResource.Resource.GBB_NUTZ_F2_MARKE_VORLAGE;

    public string MarkeGebaeude { get; set; } = MyResource.Resource.GBB_NUTZ_F2_MARKE_GEBAEUDE;

    public string MarkeKalender { get; set; } = MyResource.Resource.GBB_NUTZ_F2_MARKE_KALENDER;

    public string MarkeVorlageHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_F2_MARKE_VORLAGE_HINWEIS;

    public string MarkeGebaeudeHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_F2_MARKE_GEBAEUDE_HINWEIS;

    public string MarkeKalenderHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_F2_MARKE_KALENDER_HINWEIS;

    public string WochenendeJeTag { get; set; } = MyResource.Resource.GBB_NUTZ_F2_WE_JE_TAG;

    public string WieWochenende { get; set; } = MyResource.Resource.GBB_NUTZ_F2_WIE_WOCHENENDE;

    /// <summary>
    /// Erklaerzeile reads F2_ERKLAER, and LastenErklaer further down reads F2_LASTEN_ERKLAER. These
    /// are two separate explanation keys.
    /// </summary>
    public string Erklaerzeile { get; set; } = MyResource.Resource.GBB_NUTZ_F2_ERKLAER;

    public string Beheben { get; set; } = MyResource.Resource.GBB_NUTZ_F2_BEHEBEN;

    public string BehebenHinweis { get; set; } = MyResource.Resource.GBB_NUTZ_F2_BEHEBEN_HINWEIS;

    /// <summary>
    /// FehlerOkGesperrt reads F2_FEHLER_OK, while OkSperre at the end reads F2_OK_SPERRE. They are
    /// two resource entries, so changing one text leaves the other as it was.
    /// </summary>
    public string FehlerOkGesperrt { get; set; } = MyResource.Resource.GBB_NUTZ_F2_FEHLER_OK;

    /// <summary>
    /// LueftungSumme and LueftungSummeOhne read separate keys, and the same holds for LastenKlapp
    /// and LastenSumme. Picking the matching variant is up to the caller.
    /// </summary>
    public string LueftungKlapp { get; set; } = MyResource.Resource.GBB_NUTZ_F2_LUEFTUNG_KLAPP;

    public string LueftungSumme { get; set; } = MyResource.Resource.GBB_NUTZ_F2_LUEFTUNG_SUMME;

    public string LueftungSummeOhne { get; set; } = MyResource.Resource.GBB_NUTZ_F2_LUEFTUNG_SUMME_OHNE;

    public string LastenKlapp { get; set; } = MyResource.Resource.GBB_NUTZ_F2_LASTEN_KLAPP;

    public string LastenSumme { get; set; } = MyResource.Resource.GBB_NUTZ_F2_LASTEN_SUMME;

    public string LastenErklaer { get; set; } = MyResource.Resource.GBB_NUTZ_F2_LASTEN_ERKLAER;

    /// <summary>
    /// Karte3Gesperrt is an independent text next to Karte3Knopf and Karte3Text. Nothing here
    /// switches between them.
    /// </summary>
    public string Karte3Titel { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K3_TITEL;

    public string Karte3Leise { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K3_LEISE;

    public string Karte3Knopf { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K3_KNOPF;

    public string Karte3Text { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K3_TEXT;

    public string Karte3Gesperrt { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K3_GESPERRT;

    /// <summary>
    /// Karte4 has only Titel, Leise and Knopf texts. No Gesperrt or Text variant is declared for
    /// it.
    /// </summary>
    public string Karte4Titel { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K4_TITEL;

    public string Karte4Leise { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K4_LEISE;

    public string Karte4Knopf { get; set; } = MyResource.Resource.GBB_NUTZ_F2_K4_KNOPF;

    /// <summary>
    /// OkSperre is the last initializer to run when an instance is built. Any text added after it
    /// must name an existing member of MyResource.Resource, or this file will not compile.
    /// </summary>
    public string OkSperre { get; set; } = MyResource.Resource.GBB_NUTZ_F2_OK_SPERRE;
}
