namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string FBT_SB_BTN_ANLEGEN {
            get {
                return ResourceManager.GetString("FBT_SB_BTN_ANLEGEN", resourceCulture);
            }
        }

        public static string FBT_SB_SPERRE_ANGELEGT {
            get {
                return ResourceManager.GetString("FBT_SB_SPERRE_ANGELEGT", resourceCulture);
            }
        }

        public static string FBT_SB_SPERRE_ZONE {
            get {
                return ResourceManager.GetString("FBT_SB_SPERRE_ZONE", resourceCulture);
            }
        }

        public static string FBT_SB_TITEL {
            get {
                return ResourceManager.GetString("FBT_SB_TITEL", resourceCulture);
            }
        }

        public static string FBT_SCHLUSS_ERKLAER {
            get {
                return ResourceManager.GetString("FBT_SCHLUSS_ERKLAER", resourceCulture);
            }
        }

        public static string FBT_SP_AKTION {
            get {
                return ResourceManager.GetString("FBT_SP_AKTION", resourceCulture);
            }
        }

        public static string FBT_SP_ART {
            get {
                return ResourceManager.GetString("FBT_SP_ART", resourceCulture);
            }
        }

        public static string FBT_SP_AZIMUT {
            get {
                return ResourceManager.GetString("FBT_SP_AZIMUT", resourceCulture);
            }
        }

        public static string FBT_SP_BEFUND {
            get {
                return ResourceManager.GetString("FBT_SP_BEFUND", resourceCulture);
            }
        }

        public static string FBT_SP_FLAECHE {
            get {
                return ResourceManager.GetString("FBT_SP_FLAECHE", resourceCulture);
            }
        }

        public static string FBT_SP_GRUPPE {
            get {
                return ResourceManager.GetString("FBT_SP_GRUPPE", resourceCulture);
            }
        }

        public static string FBT_SP_NACHBAR {
            get {
                return ResourceManager.GetString("FBT_SP_NACHBAR", resourceCulture);
            }
        }

        public static string FBT_SP_NEIGUNG {
            get {
                return ResourceManager.GetString("FBT_SP_NEIGUNG", resourceCulture);
            }
        }

        public static string FBT_SP_RAND {
            get {
                return ResourceManager.GetString("FBT_SP_RAND", resourceCulture);
            }
        }

        public static string FBT_SP_RAUM {
            get {
                return ResourceManager.GetString("FBT_SP_RAUM", resourceCulture);
            }
        }

        public static string FBT_SP_VORSCHLAG {
            get {
                return ResourceManager.GetString("FBT_SP_VORSCHLAG", resourceCulture);
            }
        }

        public static string FBT_SP_ZONE {
            get {
                return ResourceManager.GetString("FBT_SP_ZONE", resourceCulture);
            }
        }

        public static string FBT_STILL_HINWEIS {
            get {
                return ResourceManager.GetString("FBT_STILL_HINWEIS", resourceCulture);
            }
        }

        public static string FBT_STILL_MARKE {
            get {
                return ResourceManager.GetString("FBT_STILL_MARKE", resourceCulture);
            }
        }

        public static string FBT_STILL_SPERRE {
            get {
                return ResourceManager.GetString("FBT_STILL_SPERRE", resourceCulture);
            }
        }

        public static string FBT_STILL_ZURUECK {
            get {
                return ResourceManager.GetString("FBT_STILL_ZURUECK", resourceCulture);
            }
        }

        public static string FBT_TITEL {
            get {
                return ResourceManager.GetString("FBT_TITEL", resourceCulture);
            }
        }

        public static string FBT_VORSCHLAG_ANHAENGEN {
            get {
                return ResourceManager.GetString("FBT_VORSCHLAG_ANHAENGEN", resourceCulture);
            }
        }

        public static string FBT_VORSCHLAG_AN_ZONE {
            get {
                return ResourceManager.GetString("FBT_VORSCHLAG_AN_ZONE", resourceCulture);
            }
        }

        public static string FBT_VORSCHLAG_NEU {
            get {
                return ResourceManager.GetString("FBT_VORSCHLAG_NEU", resourceCulture);
            }
        }

        public static string FBT_VORSCHLAG_NEU_WIE {
            get {
                return ResourceManager.GetString("FBT_VORSCHLAG_NEU_WIE", resourceCulture);
            }
        }

        public static string FBT_ZURUECK_GESPERRT {
            get {
                return ResourceManager.GetString("FBT_ZURUECK_GESPERRT", resourceCulture);
            }
        }

        public static string FEHLERSCHRANKE_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("FEHLERSCHRANKE_BTN_SCHLIESSEN", resourceCulture);
            }
        }

        public static string FEHLERSCHRANKE_BTN_WEITER {
            get {
                return ResourceManager.GetString("FEHLERSCHRANKE_BTN_WEITER", resourceCulture);
            }
        }

        public static string FEHLERSCHRANKE_SATZ {
            get {
                return ResourceManager.GetString("FEHLERSCHRANKE_SATZ", resourceCulture);
            }
        }

        public static string FEHLERSCHRANKE_TITEL {
            get {
                return ResourceManager.GetString("FEHLERSCHRANKE_TITEL", resourceCulture);
            }
        }

        public static string FEU_BAUTEILART_AUSSENWAND {
            get {
                return ResourceManager.GetString("FEU_BAUTEILART_AUSSENWAND", resourceCulture);
            }
        }

        public static string FEU_BAUTEILART_BODENPLATTE {
            get {
                return ResourceManager.GetString("FEU_BAUTEILART_BODENPLATTE", resourceCulture);
            }
        }

        public static string FEU_BAUTEILART_DACH {
            get {
                return ResourceManager.GetString("FEU_BAUTEILART_DACH", resourceCulture);
            }
        }

        public static string FEU_BAUTEILART_ERDREICHWAND {
            get {
                return ResourceManager.GetString("FEU_BAUTEILART_ERDREICHWAND", resourceCulture);
            }
        }

        public static string FEU_BAUTEILART_OBERSTEGESCHOSSDECKE {
            get {
                return ResourceManager.GetString("FEU_BAUTEILART_OBERSTEGESCHOSSDECKE", resourceCulture);
            }
        }

        public static string FEU_BAUTEILART_SONSTIGE {
            get {
                return ResourceManager.GetString("FEU_BAUTEILART_SONSTIGE", resourceCulture);
            }
        }

        public static string FEU_BTN_KLIMA_PROJEKT {
            get {
                return ResourceManager.GetString("FEU_BTN_KLIMA_PROJEKT", resourceCulture);
            }
        }

        public static string FEU_BTN_KLIMA_WECHSELN {
            get {
                return ResourceManager.GetString("FEU_BTN_KLIMA_WECHSELN", resourceCulture);
            }
        }

        public static string FEU_BTN_MUE_NACHZIEHEN {
            get {
                return ResourceManager.GetString("FEU_BTN_MUE_NACHZIEHEN", resourceCulture);
            }
        }

        public static string FEU_BTN_RECHNEN {
            get {
                return ResourceManager.GetString("FEU_BTN_RECHNEN", resourceCulture);
            }
        }

        public static string FEU_BTN_ZUM_BAUSTOFF {
            get {
                return ResourceManager.GetString("FEU_BTN_ZUM_BAUSTOFF", resourceCulture);
            }
        }

        public static string FEU_DIAGRAMM_ARIA {
            get {
                return ResourceManager.GetString("FEU_DIAGRAMM_ARIA", resourceCulture);
            }
        }

        public static string FEU_DIAGRAMM_DRUCK {
            get {
                return ResourceManager.GetString("FEU_DIAGRAMM_DRUCK", resourceCulture);
            }
        }

        public static string FEU_DIAGRAMM_EBENE {
            get {
                return ResourceManager.GetString("FEU_DIAGRAMM_EBENE", resourceCulture);
            }
        }

        public static string FEU_DIAGRAMM_P {
            get {
                return ResourceManager.GetString("FEU_DIAGRAMM_P", resourceCulture);
            }
        }

        public static string FEU_DIAGRAMM_PSAT {
            get {
                return ResourceManager.GetString("FEU_DIAGRAMM_PSAT", resourceCulture);
            }
        }

        public static string FEU_DIAGRAMM_TEMPERATUR {
            get {
                return ResourceManager.GetString("FEU_DIAGRAMM_TEMPERATUR", resourceCulture);
            }
        }

        public static string FEU_FEHLWERT {
            get {
                return ResourceManager.GetString("FEU_FEHLWERT", resourceCulture);
            }
        }

        public static string FEU_FEHLWERT_DICKE {
            get {
                return ResourceManager.GetString("FEU_FEHLWERT_DICKE", resourceCulture);
            }
        }

        public static string FEU_FEHLWERT_KLASSE {
            get {
                return ResourceManager.GetString("FEU_FEHLWERT_KLASSE", resourceCulture);
            }
        }

        public static string FEU_FEHLWERT_MUE {
            get {
                return ResourceManager.GetString("FEU_FEHLWERT_MUE", resourceCulture);
            }
        }

        public static string FEU_FEHLWERT_R {
            get {
                return ResourceManager.GetString("FEU_FEHLWERT_R", resourceCulture);
            }
        }

        public static string FEU_FEHLWERT_ROHDICHTE {
            get {
                return ResourceManager.GetString("FEU_FEHLWERT_ROHDICHTE", resourceCulture);
            }
        }

        public static string FEU_GEFACH {
            get {
                return ResourceManager.GetString("FEU_GEFACH", resourceCulture);
            }
        }

        public static string FEU_GRP_53 {
            get {
                return ResourceManager.GetString("FEU_GRP_53", resourceCulture);
            }
        }

        public static string FEU_GRP_EBENEN {
            get {
                return ResourceManager.GetString("FEU_GRP_EBENEN", resourceCulture);
            }
        }

        public static string FEU_GRP_ERGEBNIS {
            get {
                return ResourceManager.GetString("FEU_GRP_ERGEBNIS", resourceCulture);
            }
        }

        public static string FEU_GRP_FEHLWERTE {
            get {
                return ResourceManager.GetString("FEU_GRP_FEHLWERTE", resourceCulture);
            }
        }

        public static string FEU_GRP_GRENZPUNKTE {
            get {
                return ResourceManager.GetString("FEU_GRP_GRENZPUNKTE", resourceCulture);
            }
        }

        public static string FEU_GRP_GRUENDE {
            get {
                return ResourceManager.GetString("FEU_GRP_GRUENDE", resourceCulture);
            }
        }

        public static string FEU_GRP_HINWEISE {
            get {
                return ResourceManager.GetString("FEU_GRP_HINWEISE", resourceCulture);
            }
        }

        public static string FEU_GRP_MONATE {
            get {
                return ResourceManager.GetString("FEU_GRP_MONATE", resourceCulture);
            }
        }

        public static string FEU_GRP_NEBENABSCHNITTE {
            get {
                return ResourceManager.GetString("FEU_GRP_NEBENABSCHNITTE", resourceCulture);
            }
        }

        public static string FEU_GRP_PRUEFUNGEN {
            get {
                return ResourceManager.GetString("FEU_GRP_PRUEFUNGEN", resourceCulture);
            }
        }

        public static string FEU_GRP_SCHICHTEN {
            get {
                return ResourceManager.GetString("FEU_GRP_SCHICHTEN", resourceCulture);
            }
        }

        public static string FEU_GRP_VERLAUF {
            get {
                return ResourceManager.GetString("FEU_GRP_VERLAUF", resourceCulture);
            }
        }

        public static string FEU_GRP_VORBEHALTE {
            get {
                return ResourceManager.GetString("FEU_GRP_VORBEHALTE", resourceCulture);
            }
        }

        public static string FEU_GRUND_ANFORDERUNGENERFUELLT {
            get {
                return ResourceManager.GetString("FEU_GRUND_ANFORDERUNGENERFUELLT", resourceCulture);
            }
        }

        public static string FEU_GRUND_AUSTROCKNUNGIMJAHR {
            get {
                return ResourceManager.GetString("FEU_GRUND_AUSTROCKNUNGIMJAHR", resourceCulture);
            }
        }

        public static string FEU_GRUND_DATENFEHLEN {
            get {
                return ResourceManager.GetString("FEU_GRUND_DATENFEHLEN", resourceCulture);
            }
        }

        public static string FEU_GRUND_HOLZFEUCHTEUEBERGRENZE {
            get {
                return ResourceManager.GetString("FEU_GRUND_HOLZFEUCHTEUEBERGRENZE", resourceCulture);
            }
        }

        public static string FEU_GRUND_KEINTAUWASSER {
            get {
                return ResourceManager.GetString("FEU_GRUND_KEINTAUWASSER", resourceCulture);
            }
        }

        public static string FEU_GRUND_MONATSKLIMAFEHLT {
            get {
                return ResourceManager.GetString("FEU_GRUND_MONATSKLIMAFEHLT", resourceCulture);
            }
        }

        public static string FEU_GRUND_TAUWASSERMASSEUEBERGRENZE {
            get {
                return ResourceManager.GetString("FEU_GRUND_TAUWASSERMASSEUEBERGRENZE", resourceCulture);
            }
        }

        public static string FEU_GRUND_UNVOLLSTAENDIGEAUSTROCKNUNG {
            get {
                return ResourceManager.GetString("FEU_GRUND_UNVOLLSTAENDIGEAUSTROCKNUNG", resourceCulture);
            }
        }

        public static string FEU_GRUND_VERDUNSTUNGREICHTNICHT {
            get {
                return ResourceManager.GetString("FEU_GRUND_VERDUNSTUNGREICHTNICHT", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_ABLAUFGEFAHR {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_ABLAUFGEFAHR", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_ANHANGDERFORDERLICH {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_ANHANGDERFORDERLICH", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_DACHABSCHLAG {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_DACHABSCHLAG", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_GEFACHMASSGEBEND {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_GEFACHMASSGEBEND", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_GRENZENDIN4108UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_GRENZENDIN4108UEBERSCHRITTEN", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_HOLZFEUCHTENICHTBESTIMMBAR {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_HOLZFEUCHTENICHTBESTIMMBAR", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_NATIONALEKLIMAWERTEFEHLEN {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_NATIONALEKLIMAWERTEFEHLEN", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_NURHOMOGENESCHICHTEN {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_NURHOMOGENESCHICHTEN", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_OBERFLAECHENTAUWASSER {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_OBERFLAECHENTAUWASSER", resourceCulture);
            }
        }

        public static string FEU_HINWEIS_SAUGFAEHIGKEITUNBEKANNT {
            get {
                return ResourceManager.GetString("FEU_HINWEIS_SAUGFAEHIGKEITUNBEKANNT", resourceCulture);
            }
        }

        public static string FEU_INNEN_KLASSE {
            get {
                return ResourceManager.GetString("FEU_INNEN_KLASSE", resourceCulture);
            }
        }

        public static string FEU_INNEN_KONSTANT {
            get {
                return ResourceManager.GetString("FEU_INNEN_KONSTANT", resourceCulture);
            }
        }

        public static string FEU_KEINE_DATEN {
            get {
                return ResourceManager.GetString("FEU_KEINE_DATEN", resourceCulture);
            }
        }

        public static string FEU_KEIN_AUFBAU {
            get {
                return ResourceManager.GetString("FEU_KEIN_AUFBAU", resourceCulture);
            }
        }

        public static string FEU_KEIN_TAUWASSER_MONAT {
            get {
                return ResourceManager.GetString("FEU_KEIN_TAUWASSER_MONAT", resourceCulture);
            }
        }

        public static string FEU_KLASSE_EINTRAG {
            get {
                return ResourceManager.GetString("FEU_KLASSE_EINTRAG", resourceCulture);
            }
        }

        public static string FEU_KLIMA_BLOCK {
            get {
                return ResourceManager.GetString("FEU_KLIMA_BLOCK", resourceCulture);
            }
        }

        public static string FEU_KLIMA_EINLESEN {
            get {
                return ResourceManager.GetString("FEU_KLIMA_EINLESEN", resourceCulture);
            }
        }

        public static string FEU_KLIMA_MARKE_PROJEKT {
            get {
                return ResourceManager.GetString("FEU_KLIMA_MARKE_PROJEKT", resourceCulture);
            }
        }

        public static string FEU_KLIMA_MARKE_PRUEFUNG {
            get {
                return ResourceManager.GetString("FEU_KLIMA_MARKE_PRUEFUNG", resourceCulture);
            }
        }

        public static string FEU_KLIMA_MONAT {
            get {
                return ResourceManager.GetString("FEU_KLIMA_MONAT", resourceCulture);
            }
        }

        public static string FEU_KLIMA_NICHT {
            get {
                return ResourceManager.GetString("FEU_KLIMA_NICHT", resourceCulture);
            }
        }

        public static string FEU_KLIMA_PROJEKT {
            get {
                return ResourceManager.GetString("FEU_KLIMA_PROJEKT", resourceCulture);
            }
        }

        public static string FEU_KLIMA_WECHSELN_TITEL {
            get {
                return ResourceManager.GetString("FEU_KLIMA_WECHSELN_TITEL", resourceCulture);
            }
        }

        public static string FEU_KLIMA_WEG {
            get {
                return ResourceManager.GetString("FEU_KLIMA_WEG", resourceCulture);
            }
        }

        public static string FEU_LAGE_DACH {
            get {
                return ResourceManager.GetString("FEU_LAGE_DACH", resourceCulture);
            }
        }

        public static string FEU_LAGE_WAND {
            get {
                return ResourceManager.GetString("FEU_LAGE_WAND", resourceCulture);
            }
        }

        public static string FEU_LBL_BAUTEILART53 {
            get {
                return ResourceManager.GetString("FEU_LBL_BAUTEILART53", resourceCulture);
            }
        }

        public static string FEU_LBL_FEUCHTEKLASSE {
            get {
                return ResourceManager.GetString("FEU_LBL_FEUCHTEKLASSE", resourceCulture);
            }
        }

        public static string FEU_LBL_INNENKLIMA {
            get {
                return ResourceManager.GetString("FEU_LBL_INNENKLIMA", resourceCulture);
            }
        }

        public static string FEU_LBL_KLIMAREGION {
            get {
                return ResourceManager.GetString("FEU_LBL_KLIMAREGION", resourceCulture);
            }
        }

        public static string FEU_LBL_LAGE {
            get {
                return ResourceManager.GetString("FEU_LBL_LAGE", resourceCulture);
            }
        }

        public static string FEU_LBL_PHI {
            get {
                return ResourceManager.GetString("FEU_LBL_PHI", resourceCulture);
            }
        }

        public static string FEU_LBL_PRUEFREGION {
            get {
                return ResourceManager.GetString("FEU_LBL_PRUEFREGION", resourceCulture);
            }
        }

        public static string FEU_LBL_VERFAHREN {
            get {
                return ResourceManager.GetString("FEU_LBL_VERFAHREN", resourceCulture);
            }
        }

        public static string FEU_MASSGEBEND {
            get {
                return ResourceManager.GetString("FEU_MASSGEBEND", resourceCulture);
            }
        }

        public static string FEU_MUE_FEHLT {
            get {
                return ResourceManager.GetString("FEU_MUE_FEHLT", resourceCulture);
            }
        }

        public static string FEU_MUE_OHNE_WEG {
            get {
                return ResourceManager.GetString("FEU_MUE_OHNE_WEG", resourceCulture);
            }
        }

        public static string FEU_NEBEN_MA {
            get {
                return ResourceManager.GetString("FEU_NEBEN_MA", resourceCulture);
            }
        }

        public static string FEU_NEBEN_MC {
            get {
                return ResourceManager.GetString("FEU_NEBEN_MC", resourceCulture);
            }
        }

        public static string FEU_NFU_KEINNACHWEISERFORDERLICH {
            get {
                return ResourceManager.GetString("FEU_NFU_KEINNACHWEISERFORDERLICH", resourceCulture);
            }
        }

        public static string FEU_NFU_NACHWEISERFORDERLICH {
            get {
                return ResourceManager.GetString("FEU_NFU_NACHWEISERFORDERLICH", resourceCulture);
            }
        }

        public static string FEU_NFU_NICHTBEURTEILBAR {
            get {
                return ResourceManager.GetString("FEU_NFU_NICHTBEURTEILBAR", resourceCulture);
            }
        }

        public static string FEU_OHNE_MUE {
            get {
                return ResourceManager.GetString("FEU_OHNE_MUE", resourceCulture);
            }
        }

        public static string FEU_ORT_AUSSEN {
            get {
                return ResourceManager.GetString("FEU_ORT_AUSSEN", resourceCulture);
            }
        }

        public static string FEU_ORT_BEREICH {
            get {
                return ResourceManager.GetString("FEU_ORT_BEREICH", resourceCulture);
            }
        }

        public static string FEU_ORT_GRENZE {
            get {
                return ResourceManager.GetString("FEU_ORT_GRENZE", resourceCulture);
            }
        }

        public static string FEU_ORT_INNEN {
            get {
                return ResourceManager.GetString("FEU_ORT_INNEN", resourceCulture);
            }
        }

        public static string FEU_ORT_TEIL {
            get {
                return ResourceManager.GetString("FEU_ORT_TEIL", resourceCulture);
            }
        }

        public static string FEU_PERIODENBILANZ_UNGEEIGNET {
            get {
                return ResourceManager.GetString("FEU_PERIODENBILANZ_UNGEEIGNET", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_AUSSENSCHICHTFEHLT {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_AUSSENSCHICHTFEHLT", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_AUSSENSCHICHTUNPASSEND {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_AUSSENSCHICHTUNPASSEND", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_DAEMMEBENEBELUEFTET {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_DAEMMEBENEBELUEFTET", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_DAEMMEBENENICHTBELUEFTET {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_DAEMMEBENENICHTBELUEFTET", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_DICKEZUGROSS {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_DICKEZUGROSS", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_DICKEZUKLEIN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_DICKEZUKLEIN", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_DIFFUSIONSHEMMENDESCHICHTINNEN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_DIFFUSIONSHEMMENDESCHICHTINNEN", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_DIN68800ANHANGA {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_DIN68800ANHANGA", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_ERFUELLT {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_ERFUELLT", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_FACHWERKNICHTGEKENNZEICHNET {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_FACHWERKNICHTGEKENNZEICHNET", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_FEHLENDEWERTE {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_FEHLENDEWERTE", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_FUGENANTEIL {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_FUGENANTEIL", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_GEBAEUDEHOEHE {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_GEBAEUDEHOEHE", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_HOLZINDAEMMEBENE {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_HOLZINDAEMMEBENE", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_INNENDAEMMUNGVORHANDEN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_INNENDAEMMUNGVORHANDEN", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEABDICHTUNG {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEABDICHTUNG", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEAUFSPARRENDAEMMUNG {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEAUFSPARRENDAEMMUNG", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEDAEMMSCHICHT {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEDAEMMSCHICHT", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEHOLZBAUART {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEHOLZBAUART", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEINNENDAEMMUNG {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEINNENDAEMMUNG", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEKONTERLATTENEBENE {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEKONTERLATTENEBENE", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINELUFTDICHTHEITSSCHICHT {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINELUFTDICHTHEITSSCHICHT", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINELUFTSCHICHT {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINELUFTSCHICHT", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEMASSIVSCHICHT {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEMASSIVSCHICHT", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEPERIMETERDAEMMUNG {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEPERIMETERDAEMMUNG", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEREGELFUERBAUTEILART {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEREGELFUERBAUTEILART", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINESCHALUNG {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINESCHALUNG", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINESPARRENEBENE {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINESPARRENEBENE", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINESTRICH {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINESTRICH", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEINEUNTERSPARRENDAEMMUNG {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEINEUNTERSPARRENDAEMMUNG", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KEININNENPUTZ {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KEININNENPUTZ", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KLASSENICHTEINDEUTIG {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KLASSENICHTEINDEUTIG", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_KLASSEUNPASSEND {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_KLASSEUNPASSEND", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_LUFTSCHICHTVORHANDEN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_LUFTSCHICHTVORHANDEN", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_NEIGUNGUNPASSEND {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_NEIGUNGUNPASSEND", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_RANTEILZUGROSS {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_RANTEILZUGROSS", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_RZUGROSS {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_RZUGROSS", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_RZUKLEIN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_RZUKLEIN", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_SCHALUNGVORHANDEN {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_SCHALUNGVORHANDEN", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_SCHICHTFOLGE {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_SCHICHTFOLGE", resourceCulture);
            }
        }

        public static string FEU_PRUEFGRUND_SDAUSSENZUGROSS {
            get {
                return ResourceManager.GetString("FEU_PRUEFGRUND_SDAUSSENZUGROSS", resourceCulture);
            }
        }
    }
}
