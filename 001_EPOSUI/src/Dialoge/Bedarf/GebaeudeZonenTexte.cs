/*
 * Holds a set of display strings as settable properties, each filled from a resource string;
 * BereichHuelle takes one as its ZonenTexte parameter and creates a fresh instance when none is
 * passed.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Texte von GebaeudeZonen; jeder Text wird beim Anlegen aus den Ressourcen gelesen und kann
/// danach überschrieben werden.
/// </summary>
public sealed class GebaeudeZonenTexte
{
    /// <summary>
    /// Every property below follows this pattern. The initializers run in declaration order when
    /// the object is created, before any object-initializer assignments. So in new
    /// GebaeudeZonenTexte { Ja = "x" }, the resource is read first and then replaced by "x". A
    /// resource string that changes later does not reach an instance that already exists. The
    /// setters accept any string, including null, and do not fall back to the resource value.
    /// </summary>
    public string Ja { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BEHEIZT_JA;
    public string Nein { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BEHEIZT_NEIN;
    public string SperreLaeuft { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SPERRE_LAEUFT;
    public string SperreTagesbilanz { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SPERRE_TAGESBILANZ;
    public string SperreHoechstzahl { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SPERRE_HOECHSTZAHL;
    public string SperreOhneWeg { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SPERRE_OHNE_WEG;
    public string Gruppe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_GRP_ZONEN;
    public string SpalteAktionen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SP_AKTIONEN;
    public string FlaecheFehlt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FLAECHE_FEHLT;
    public string HinweisSpeichernUnterZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_HINWEIS_SPEICHERN_UNTER_ZONEN;
    public string HinweisSpeichernUnterKatalog { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_HINWEIS_SPEICHERN_UNTER_KATALOG;
    public string ZeileNameProjekt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_NAME_PROJEKT;
    public string HinweisUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_HINWEIS_UEBERNEHMEN;
    public string FrageUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_UEBERNEHMEN;
    public string GrenzeHeizung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_GRENZE_HEIZUNG;
    public string GrenzeKuehlung { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_GRENZE_KUEHLUNG;
    public string FrageGrenzen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_GRENZEN;
    public string FrageEntfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_ENTFERNEN;
    public string FrageEntfernenZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_ENTFERNEN_ZONE;
    public string FrageEntfernenTrennflaechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_ENTFERNEN_TRENNFLAECHEN;
    public string FrageEntfernenLuftstroeme { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_ENTFERNEN_LUFTSTROEME;
    public string FrageSpeichernUnter { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_SPEICHERN_UNTER;
    public string FrageSpeichernUnterZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_SPEICHERN_UNTER_ZONEN;
    public string ZeileSummenregelZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_SUMMENREGEL_ZONEN;
    public string ZeileSummenregel { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_SUMMENREGEL;
    public string ZeileFensterZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_FENSTER_ZONEN;
    public string ZeileFenster { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_FENSTER;
    public string SperreUebernahmeKatalog { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SPERRE_UEBERNAHME_KATALOG;
    public string SperreZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SPERRE_ZONE;
    public string SperreZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SPERRE_ZONEN;
    public string KnopfNeueZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BTN_NEUE_ZONE;
    public string FrageErsteZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_ERSTE_ZONE;
    public string FrageZweiteZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_ZWEITE_ZONE;
    public string NameNeu { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_NAME_NEU;
    public string KnopfDuplizieren { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BTN_DUPLIZIEREN;
    public string FrageDuplizierenTrennflaechen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_FRAGE_DUPLIZIEREN_TRENNFLAECHEN;
    public string NameKopie { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_NAME_KOPIE;
    public string MeldungZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_MSG_ZONEN;
    public string MeldungAufbau { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_MSG_AUFBAU;
    public string ZeilePsi { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_PSI;
    public string SpalteZone { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_SP_ZONE;
    public string KnopfLuftaustausch { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BTN_LUFTAUSTAUSCH;
    public string ZeileLuftstroeme { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_LUFTSTROEME;
    public string KnopfEntfernen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BTN_ENTFERNEN;
    public string KnopfHoch { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BTN_HOCH;
    public string KnopfRunter { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BTN_RUNTER;
    public string KnopfUebernehmen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_BTN_UEBERNEHMEN;
    public string ZeileNutzflaeche { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_NUTZFLAECHE;
    public string ZeileNutzflaecheZonen { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_ZEILE_NUTZFLAECHE_ZONEN;
    public string NutzungGeerbt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_NUTZUNG_GEERBT;
    public string NutzungVorgabe { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_NUTZUNG_VORGABE;
    public string NutzungTeilgeerbt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_NUTZUNG_TEILGEERBT;
    public string NutzungUnbeheizt { get; set; } = WindowsFormsApplication1.MyResource.Resource.GEBZ_NUTZUNG_UNBEHEIZT;
}
