/*
 * Holds the texts of the component profile as settable string properties, each preset from one
 * resource entry. The initializers run when an instance is constructed, so every property holds
 * the resource value read at that moment. A caller can then replace single texts on that instance
 * without touching the others or the resources.
 */
using WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Bausteine;

/// <summary>Die Texte des Bauteilsteckbriefs, aus den Ressourcen vorbelegt (Schlüssel BTSB_…).</summary>
public sealed class BauteilsteckbriefTexte
{
    /// <summary>
    /// Each setter accepts any string, null included. Nothing here checks a new text or restores
    /// the resource default once a text has been replaced.
    /// </summary>
    public string Anzeige { get; set; } = Resource.BTSB_ANZEIGE;
    public string AufbauZuordnen { get; set; } = Resource.BTSB_AUFBAU_ZUORDNEN;
    public string Auswahl { get; set; } = Resource.BTSB_AUSWAHL;
    public string AuswahlArten { get; set; } = Resource.BTSB_AUSWAHL_ARTEN;
    public string AuswahlAufbauten { get; set; } = Resource.BTSB_AUSWAHL_AUFBAUTEN;
    public string AuswahlAufheben { get; set; } = Resource.BTSB_AUSWAHL_AUFHEBEN;
    public string AuswahlHinweis { get; set; } = Resource.BTSB_AUSWAHL_HINWEIS;
    public string AuswahlOhne { get; set; } = Resource.BTSB_AUSWAHL_OHNE;
    /// <summary>
    /// Azimut, C1, R1, Flaeche, UWert and several other names repeat properties of
    /// BauteilsteckbriefDaten. Those hold an instance's formatted values, while the ones here hold
    /// the texts preset from the resources.
    /// </summary>
    public string Azimut { get; set; } = Resource.BTSB_AZIMUT;
    public string Befund { get; set; } = Resource.BTSB_BEFUND;
    public string C1 { get; set; } = Resource.BTSB_C1;
    public string Ersatz { get; set; } = Resource.BTSB_ERSATZ;
    public string Fehlt { get; set; } = Resource.BTSB_FEHLT;
    public string Flaeche { get; set; } = Resource.BTSB_FLAECHE;
    public string Flaechenherkunft { get; set; } = Resource.BTSB_FLAECHENHERKUNFT;
    public string GWert { get; set; } = Resource.BTSB_GWERT;
    /// <summary>
    /// The Gruppe and Spalte prefixes stand for the GRP and SP parts of their resource keys. The
    /// rest of each name follows the key word for word.
    /// </summary>
    public string GruppeAufbau { get; set; } = Resource.BTSB_GRP_AUFBAU;
    public string GruppeRechnung { get; set; } = Resource.BTSB_GRP_RECHNUNG;
    public string Kapazitaet { get; set; } = Resource.BTSB_KAPAZITAET;
    public string KeinAufbau { get; set; } = Resource.BTSB_KEIN_AUFBAU;
    public string Kennung { get; set; } = Resource.BTSB_KENNUNG;
    public string Koerper { get; set; } = Resource.BTSB_KOERPER;
    public string Nachbartemperatur { get; set; } = Resource.BTSB_NACHBARTEMPERATUR;
    public string Neigung { get; set; } = Resource.BTSB_NEIGUNG;
    public string NurAnzeige { get; set; } = Resource.BTSB_NUR_ANZEIGE;
    public string R1 { get; set; } = Resource.BTSB_R1;
    public string Rahmen { get; set; } = Resource.BTSB_RAHMEN;
    public string Rand { get; set; } = Resource.BTSB_RAND;
    public string Schliessen { get; set; } = Resource.BTSB_SCHLIESSEN;
    public string Sonnenschutz { get; set; } = Resource.BTSB_SONNENSCHUTZ;
    public string SpalteCp { get; set; } = Resource.BTSB_SP_CP;
    public string SpalteDicke { get; set; } = Resource.BTSB_SP_DICKE;
    public string SpalteHerkunft { get; set; } = Resource.BTSB_SP_HERKUNFT;
    public string SpalteLambda { get; set; } = Resource.BTSB_SP_LAMBDA;
    public string SpalteRho { get; set; } = Resource.BTSB_SP_RHO;
    public string SpalteSchicht { get; set; } = Resource.BTSB_SP_SCHICHT;
    public string Stufe { get; set; } = Resource.BTSB_STUFE;
    public string Temperaturfaktor { get; set; } = Resource.BTSB_TEMPERATURFAKTOR;
    public string Titel { get; set; } = Resource.BTSB_TITEL;
    public string UWert { get; set; } = Resource.BTSB_UWERT;
    public string Weggelassen { get; set; } = Resource.BTSB_WEGGELASSEN;
    public string ZumBauteil { get; set; } = Resource.BTSB_ZUM_BAUTEIL;
    public string ZurBaustoffzuordnung { get; set; } = Resource.BTSB_ZUR_BAUSTOFFZUORDNUNG;
}
