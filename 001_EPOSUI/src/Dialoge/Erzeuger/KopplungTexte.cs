/*
 * Supplies the display texts for the coupling section of the chiller editor, each property
 * defaulting to a resource string and settable so a caller can replace single texts.
 * FuerWaermepumpe builds an instance through the same defaults and then overrides only LabelAktiv,
 * the two explanation texts of the intersection and cold-led modes, and LabelGraedigkeit with
 * heat-pump resources; every other text is shared by both variants. KopplungKiWege reads the mode
 * and target labels when it builds its selection entries.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>Die Oberflächentexte des Koppelbereichs der Kältemaschine; <see cref="FuerWaermepumpe"/> liefert die Fassung der Wärmepumpe.</summary>
public sealed class KopplungTexte
{
    /// <summary>Die Texte für den Koppelbereich der Wärmepumpe.</summary>
    public static KopplungTexte FuerWaermepumpe() => new()
    {
        LabelAktiv = Resource.WPK_KWN_AKTIV,
        FuehrungSchnittmengeErl = Resource.WPK_KWN_SCHNITTMENGE_ERL,
        FuehrungKaelteErl = Resource.WPK_KWN_KAELTEGEFUEHRT_ERL,
        LabelGraedigkeit = Resource.WPK_KWN_GRAEDIGKEIT
    };

    public string Gruppe { get; set; } = Resource.KMK_KWN_GRUPPE;
    public string LabelAktiv { get; set; } = Resource.KMK_KWN_AKTIV;
    public string LabelFuehrung { get; set; } = Resource.KMK_KWN_FUEHRUNG;
    /// <summary>
    /// KopplungKiWege.FuehrungEintraege pairs this label with the key SCHNITTMENGE and
    /// FuehrungKaelte with KAELTE.
    /// </summary>
    public string FuehrungSchnittmenge { get; set; } = Resource.KMK_KWN_SCHNITTMENGE;
    public string FuehrungSchnittmengeErl { get; set; } = Resource.KMK_KWN_SCHNITTMENGE_ERL;
    public string FuehrungKaelte { get; set; } = Resource.KMK_KWN_KAELTEGEFUEHRT;
    public string FuehrungKaelteErl { get; set; } = Resource.KMK_KWN_KAELTEGEFUEHRT_ERL;
    /// <summary>
    /// Defaults to a heat-pump resource even in the chiller variant; FuehrungEintraege adds the
    /// WAERME entry with this label only when mitWaermegefuehrt is true.
    /// </summary>
    public string FuehrungWaerme { get; set; } = Resource.WPK_KWN_WAERMEGEFUEHRT;
    public string FuehrungWaermeErl { get; set; } = Resource.WPK_KWN_WAERMEGEFUEHRT_ERL;
    public string LabelKondVorlauf { get; set; } = Resource.KMK_KWN_KOND_VORLAUF;
    public string VorgabeKondVorlauf { get; set; } = Resource.KMK_KWN_VORGABE_KOND;
    public string LabelGraedigkeit { get; set; } = Resource.KMK_KWN_GRAEDIGKEIT;
    public string Vorgabe { get; set; } = Resource.RKW_VORGABE;
    public string LabelWaermeziel { get; set; } = Resource.KMK_KWN_WAERMEZIEL;
    public string LabelKaelteziel { get; set; } = Resource.KMK_KWN_KAELTEZIEL;
    public string KeinZiel { get; set; } = Resource.KMK_KWN_KEIN_ZIEL;
    /// <summary>
    /// WaermezielEintraege pairs these four labels with WaermeSchluessel by array position 0 to 3,
    /// so Beides goes with Heizkreis:Beides (choice 1) and Prozesswaerme with choice 4.
    /// </summary>
    public string ZielHeizkreisBeides { get; set; } = Resource.KMK_KWN_ZIEL_HK_BEIDES;
    public string ZielHeizkreisHeizung { get; set; } = Resource.KMK_KWN_ZIEL_HK_HEIZUNG;
    public string ZielHeizkreisWarmwasser { get; set; } = Resource.KMK_KWN_ZIEL_HK_WARMWASSER;
    public string ZielProzesswaerme { get; set; } = Resource.KMK_KWN_ZIEL_PROZESSWAERME;
    /// <summary>
    /// KaeltezielEintraege pairs this with Raumkuehlung and ZielProzesskaelte with Prozesskaelte,
    /// the keys KaeltezielWahl maps to choices 1 and 2.
    /// </summary>
    public string ZielRaumkuehlung { get; set; } = Resource.KMK_KWN_ZIEL_RAUMKUEHLUNG;
    public string ZielProzesskaelte { get; set; } = Resource.KMK_KWN_ZIEL_PROZESSKAELTE;
    /// <summary>
    /// Unit symbols are literals, not resources, so every resource set shows them unchanged.
    /// </summary>
    public string EinheitK { get; set; } = "K";
    public string EinheitGradC { get; set; } = "°C";

    /// <summary>Die Freigabe der Quellenseite einer gekoppelten Maschine.</summary>
    public string LabelQuelleUeberschuss { get; set; } = Resource.WPK_KWN_QUELLE_UEBERSCHUSS;
    public string HinweisQuelleGesperrt { get; set; } = Resource.WPK_KWN_HINWEIS_QUELLE_GESPERRT;
    public string LabelQuelleUeberschussLuft { get; set; } = Resource.WPK_KWN_QUELLE_UEBERSCHUSS_LUFT;

    /// <summary>Die Wahl der wärmeseitigen Überschussbindung.</summary>
    public string LabelWaermeUeberschuss { get; set; } = Resource.WPK_KWN_WAERME_UEBERSCHUSS;
    /// <summary>
    /// Every option from here on has a label and an explanation text ending in Erl; the source
    /// option has a second explanation, UeberschussQuelleErlErdsonde.
    /// </summary>
    public string UeberschussBegrenzt { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_BEGRENZT;
    public string UeberschussBegrenztErl { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_BEGRENZT_ERL;
    public string UeberschussUmwelt { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_UMWELT;
    public string UeberschussUmweltErl { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_UMWELT_ERL;
    public string UeberschussQuelle { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_QUELLE;
    public string UeberschussQuelleErl { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_QUELLE_ERL;
    public string UeberschussQuelleErlErdsonde { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_QUELLE_ERL_ERDSONDE;
    public string UeberschussAussenluft { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_AUSSENLUFT;
    public string UeberschussAussenluftErl { get; set; } = Resource.WPK_KWN_UEBERSCHUSS_AUSSENLUFT_ERL;
    public string HinweisUeberschussQuelleGesperrt { get; set; } = Resource.WPK_KWN_HINWEIS_UEBERSCHUSS_QUELLE_GESPERRT;
}
