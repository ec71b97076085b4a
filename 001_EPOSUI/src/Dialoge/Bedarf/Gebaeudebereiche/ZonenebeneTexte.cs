// ReSharper disable StringLiteralTypo
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;

/// <summary>
/// Die stehenden Worte der Zonenebene des Gebäudebereichs, aus <see cref="MyResource.Resource"/> gezogen.
/// </summary>
public sealed class ZonenebeneTexte
{
   /// <summary>
   /// Every initializer reads its resource text when an instance is created. A later change to the
   /// resource source does not reach instances that already exist.
   /// </summary>
   public string Titel { get; set; } = MyResource.Resource.GEBG_ZNE_TITEL;
   public string Zaehler { get; set; } = MyResource.Resource.GEBG_ZNE_ZAEHLER;
   public string ZoneNeu { get; set; } = MyResource.Resource.GEBG_ZNE_ZONE_NEU;
   public string SpZone { get; set; } = MyResource.Resource.GEBG_ZNE_SP_ZONE;
   public string SpFlaeche { get; set; } = MyResource.Resource.GEBG_ZNE_SP_FLAECHE;
   public string SpHoehe { get; set; } = MyResource.Resource.GEBG_ZNE_SP_HOEHE;
   public string SpVolumen { get; set; } = MyResource.Resource.GEBG_ZNE_SP_VOLUMEN;
   public string SpBeheizt { get; set; } = MyResource.Resource.GEBG_ZNE_SP_BEHEIZT;
   public string SpProfil { get; set; } = MyResource.Resource.GEBG_ZNE_SP_PROFIL;
   /// <summary>
   /// The setters are public, so a caller can replace any single text after construction while the
   /// rest keep their resource defaults.
   /// </summary>
   public string SpBauteile { get; set; } = MyResource.Resource.GEBG_ZNE_SP_BAUTEILE;
   public string Raeume { get; set; } = MyResource.Resource.GEBG_ZNE_RAEUME;
   public string Beheizt { get; set; } = MyResource.Resource.GEBG_ZNE_BEHEIZT;
   public string Unbeheizt { get; set; } = MyResource.Resource.GEBG_ZNE_UNBEHEIZT;
   public string Erbt { get; set; } = MyResource.Resource.GEBG_ZNE_ERBT;
   public string OhneZone { get; set; } = MyResource.Resource.GEBG_ZNE_OHNE_ZONE;
   public string Fehlt { get; set; } = MyResource.Resource.GEBG_ZNE_FEHLT;
   public string OhneZoneZeile { get; set; } = MyResource.Resource.GEBG_ZNE_OHNE_ZONE_ZEILE;
   /// <summary>
   /// Most texts come from keys with the same prefix as their property group. Only WeitereWerte, Ja
   /// and Nein draw on keys outside the GEBG_ZNE_ range.
   /// </summary>
   public string TabHinweis { get; set; } = MyResource.Resource.GEBG_ZNE_TAB_HINWEIS;
   public string GebUnter { get; set; } = MyResource.Resource.GEBG_ZNE_GEB_UNTER;
   public string SummeZonen { get; set; } = MyResource.Resource.GEBG_ZNE_SUMME_ZONEN;
   public string Zonenregel { get; set; } = MyResource.Resource.GEBG_ZNE_ZONENREGEL;
   public string RestNachRegel { get; set; } = MyResource.Resource.GEBG_ZNE_REST_NACH_REGEL;
   /// <summary>
   /// The Insp texts are four separate keys: a zone, a zone sub-line, two room sub-lines, and the
   /// empty case.
   /// </summary>
   public string InspZone { get; set; } = MyResource.Resource.GEBG_ZNE_INSP_ZONE;
   public string InspZoneUnter { get; set; } = MyResource.Resource.GEBG_ZNE_INSP_ZONE_UNTER;
   public string InspRaumUnter { get; set; } = MyResource.Resource.GEBG_ZNE_INSP_RAUM_UNTER;
   public string InspRaumUnterZone { get; set; } = MyResource.Resource.GEBG_ZNE_INSP_RAUM_UNTER_ZONE;
   public string InspKeine { get; set; } = MyResource.Resource.GEBG_ZNE_INSP_KEINE;
   public string LblProfil { get; set; } = MyResource.Resource.GEBG_ZNE_LBL_PROFIL;
   public string ProfilKeins { get; set; } = MyResource.Resource.GEBG_ZNE_PROFIL_KEINS;
   /// <summary>
   /// Each of the three condition texts has its own key, so the label and both states can be
   /// translated on their own.
   /// </summary>
   public string LblKond { get; set; } = MyResource.Resource.GEBG_ZNE_LBL_KOND;
   public string KondOk { get; set; } = MyResource.Resource.GEBG_ZNE_KOND_OK;
   public string KondFehlt { get; set; } = MyResource.Resource.GEBG_ZNE_KOND_FEHLT;
   public string ErklZone { get; set; } = MyResource.Resource.GEBG_ZNE_ERKL_ZONE;
   public string KnZonenProfile { get; set; } = MyResource.Resource.GEBG_ZNE_KN_ZONEN_PROFILE;
   public string KnNutzung { get; set; } = MyResource.Resource.GEBG_ZNE_KN_NUTZUNG;
   public string KnUebergabe { get; set; } = MyResource.Resource.GEBG_ZNE_KN_UEBERGABE;
   public string KnBauteil { get; set; } = MyResource.Resource.GEBG_ZNE_KN_BAUTEIL;
   public string LblFlaeche { get; set; } = MyResource.Resource.GEBG_ZNE_LBL_FLAECHE;
   public string LblGeschoss { get; set; } = MyResource.Resource.GEBG_ZNE_LBL_GESCHOSS;
   public string LblZone { get; set; } = MyResource.Resource.GEBG_ZNE_LBL_ZONE;
   public string LblHoehe { get; set; } = MyResource.Resource.GEBG_ZNE_LBL_HOEHE;
   public string ZoneKeine { get; set; } = MyResource.Resource.GEBG_ZNE_ZONE_KEINE;
   public string GeschossOhne { get; set; } = MyResource.Resource.GEBG_ZNE_GESCHOSS_OHNE;
   public string MarkeZone { get; set; } = MyResource.Resource.GEBG_ZNE_MARKE_ZONE;
   public string HoeheAbweichung { get; set; } = MyResource.Resource.GEBG_ZNE_HOEHE_ABWEICHUNG;
   public string ProfilWahl { get; set; } = MyResource.Resource.GEBG_ZNE_PROFIL_WAHL;
   /// <summary>
   /// This text comes from the GEBG_EBENE_ZONEN_ZUSATZ key, not from the GEBG_ZNE_ set the other
   /// zone texts use.
   /// </summary>
   public string WeitereWerte { get; set; } = MyResource.Resource.GEBG_EBENE_ZONEN_ZUSATZ;
   /// <summary>
   /// Ja and Nein reuse the shared ALLG_BTN keys, so changing those resources also changes the
   /// texts wherever else those keys are read.
   /// </summary>
   public string Ja { get; set; } = MyResource.Resource.ALLG_BTN_JA;
   public string Nein { get; set; } = MyResource.Resource.ALLG_BTN_NEIN;
   public string Umh { get; set; } = MyResource.Resource.GEBG_ZNE_UMH;
   public string UmhWahl { get; set; } = MyResource.Resource.GEBG_ZNE_UMH_WAHL;
   public string UmhNeu { get; set; } = MyResource.Resource.GEBG_ZNE_UMH_NEU;
   public string UmhEigene { get; set; } = MyResource.Resource.GEBG_ZNE_UMH_EIGENE;
   public string Zurueck { get; set; } = MyResource.Resource.GEBG_ZNE_ZURUECK;
   /// <summary>
   /// Zurueck, ZurueckN and ZurueckKeins are three separate keys rather than one text with
   /// variants.
   /// </summary>
   public string ZurueckN { get; set; } = MyResource.Resource.GEBG_ZNE_ZURUECK_N;
   public string ZurueckKeins { get; set; } = MyResource.Resource.GEBG_ZNE_ZURUECK_KEINS;
   public string LueckeTitel { get; set; } = MyResource.Resource.GEBG_ZNE_LUECKE_TITEL;
   public string LueckeText { get; set; } = MyResource.Resource.GEBG_ZNE_LUECKE_TEXT;
   public string Beheben { get; set; } = MyResource.Resource.GEBG_ZNE_BEHEBEN;
   public string NachRegel { get; set; } = MyResource.Resource.GEBG_ZNE_NACH_REGEL;
   public string ErklRaum { get; set; } = MyResource.Resource.GEBG_ZNE_ERKL_RAUM;
   public string SperreUmh { get; set; } = MyResource.Resource.GEBG_ZNE_SPERRE_UMH;
   /// <summary>
   /// LueckenTitel and LueckeTitel are different properties backed by different keys.
   /// </summary>
   public string LueckenTitel { get; set; } = MyResource.Resource.GEBG_ZNE_LUECKEN_TITEL;
}
