namespace WindowsFormsApplication1.MyResource
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string GIMP_FELD_U_AUSSENWAND {
            get {
                return ResourceManager.GetString("GIMP_FELD_U_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_U_DACH {
            get {
                return ResourceManager.GetString("GIMP_FELD_U_DACH", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_U_FENSTER {
            get {
                return ResourceManager.GetString("GIMP_FELD_U_FENSTER", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_U_GRUND {
            get {
                return ResourceManager.GetString("GIMP_FELD_U_GRUND", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_U_SONSTIGE {
            get {
                return ResourceManager.GetString("GIMP_FELD_U_SONSTIGE", resourceCulture);
            }
        }
        
        public static string GIMP_FELD_VOLUMEN {
            get {
                return ResourceManager.GetString("GIMP_FELD_VOLUMEN", resourceCulture);
            }
        }
        
        public static string GIMP_FLHK_KOERPER {
            get {
                return ResourceManager.GetString("GIMP_FLHK_KOERPER", resourceCulture);
            }
        }
        
        public static string GIMP_FLHK_MENGENSATZ {
            get {
                return ResourceManager.GetString("GIMP_FLHK_MENGENSATZ", resourceCulture);
            }
        }
        
        public static string GIMP_FLHK_RAUMGRENZE {
            get {
                return ResourceManager.GetString("GIMP_FLHK_RAUMGRENZE", resourceCulture);
            }
        }
        
        public static string GIMP_FLHK_SCHEMATISCH {
            get {
                return ResourceManager.GetString("GIMP_FLHK_SCHEMATISCH", resourceCulture);
            }
        }
        
        public static string GIMP_FL_BEFUND_GESCHAETZT {
            get {
                return ResourceManager.GetString("GIMP_FL_BEFUND_GESCHAETZT", resourceCulture);
            }
        }
        
        public static string GIMP_FL_BEFUND_OHNE_GEGENSTUECK {
            get {
                return ResourceManager.GetString("GIMP_FL_BEFUND_OHNE_GEGENSTUECK", resourceCulture);
            }
        }
        
        public static string GIMP_FL_BEFUND_OHNE_UWERT {
            get {
                return ResourceManager.GetString("GIMP_FL_BEFUND_OHNE_UWERT", resourceCulture);
            }
        }
        
        public static string GIMP_FL_FLAECHENHERKUNFT_HINWEIS {
            get {
                return ResourceManager.GetString("GIMP_FL_FLAECHENHERKUNFT_HINWEIS", resourceCulture);
            }
        }
        
        public static string GIMP_FL_SP_AUFBAU {
            get {
                return ResourceManager.GetString("GIMP_FL_SP_AUFBAU", resourceCulture);
            }
        }
        
        public static string GIMP_FL_SP_BEFUND {
            get {
                return ResourceManager.GetString("GIMP_FL_SP_BEFUND", resourceCulture);
            }
        }
        
        public static string GIMP_FL_SP_FLAECHENHERKUNFT {
            get {
                return ResourceManager.GetString("GIMP_FL_SP_FLAECHENHERKUNFT", resourceCulture);
            }
        }
        
        public static string GIMP_FL_SP_NACHBARZONE {
            get {
                return ResourceManager.GetString("GIMP_FL_SP_NACHBARZONE", resourceCulture);
            }
        }
        
        public static string GIMP_FORMAT_GBXML {
            get {
                return ResourceManager.GetString("GIMP_FORMAT_GBXML", resourceCulture);
            }
        }
        
        public static string GIMP_FORMAT_IFC {
            get {
                return ResourceManager.GetString("GIMP_FORMAT_IFC", resourceCulture);
            }
        }
        
        public static string GIMP_FORMAT_SQPROJ {
            get {
                return ResourceManager.GetString("GIMP_FORMAT_SQPROJ", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_AUFBAUTEN {
            get {
                return ResourceManager.GetString("GIMP_GRP_AUFBAUTEN", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_AUSSENWAND {
            get {
                return ResourceManager.GetString("GIMP_GRP_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_DACH {
            get {
                return ResourceManager.GetString("GIMP_GRP_DACH", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_FENSTER {
            get {
                return ResourceManager.GetString("GIMP_GRP_FENSTER", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_GRUND {
            get {
                return ResourceManager.GetString("GIMP_GRP_GRUND", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_KENNGROESSEN {
            get {
                return ResourceManager.GetString("GIMP_GRP_KENNGROESSEN", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_LUEFTUNG {
            get {
                return ResourceManager.GetString("GIMP_GRP_LUEFTUNG", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_SOLLWERTE {
            get {
                return ResourceManager.GetString("GIMP_GRP_SOLLWERTE", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_SONSTIGE {
            get {
                return ResourceManager.GetString("GIMP_GRP_SONSTIGE", resourceCulture);
            }
        }
        
        public static string GIMP_GRP_WAERMEBRUECKEN {
            get {
                return ResourceManager.GetString("GIMP_GRP_WAERMEBRUECKEN", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_GBXML {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_GBXML", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_IFC {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_IFC", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_IFC_KOERPER {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_IFC_KOERPER", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_KATALOG {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_KATALOG", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_LEER {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_LEER", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_MANUELL {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_MANUELL", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_SQPROJ {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_SQPROJ", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        public static string GIMP_HERKUNFT_VORGABEFREI {
            get {
                return ResourceManager.GetString("GIMP_HERKUNFT_VORGABEFREI", resourceCulture);
            }
        }
        
        public static string GIMP_KOPF {
            get {
                return ResourceManager.GetString("GIMP_KOPF", resourceCulture);
            }
        }
        
        public static string GIMP_MELDUNG_ZUM_RAUM {
            get {
                return ResourceManager.GetString("GIMP_MELDUNG_ZUM_RAUM", resourceCulture);
            }
        }
        
        public static string GIMP_MELDUNG_ZUR_ZONE {
            get {
                return ResourceManager.GetString("GIMP_MELDUNG_ZUR_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_ERSATZAUFBAU {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_ERSATZAUFBAU", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_ERSATZ_OHNE_DAEMMUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_ERSATZ_OHNE_DAEMMUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_ERSATZ_TYPWECHSEL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_ERSATZ_TYPWECHSEL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_FENSTERAUFBAU {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_FENSTERAUFBAU", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_FENSTER_ERDREICH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_FENSTER_ERDREICH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_FENSTER_GLASRANDLAENGE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_FENSTER_GLASRANDLAENGE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_INNEN_FAKTOR_STOFFWERTE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_INNEN_FAKTOR_STOFFWERTE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_MEHRZONEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_MEHRZONEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_NACHBARTEMPERATUR {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_NACHBARTEMPERATUR", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_OHNE_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_OHNE_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_PD_RANG1 {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_PD_RANG1", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_PD_RANG4 {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_PD_RANG4", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_PD_ZUORDNUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_PD_ZUORDNUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_PROJEKTSTOFF_MUE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_PROJEKTSTOFF_MUE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_SONNENSCHUTZ {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_SONNENSCHUTZ", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_SONNENSCHUTZ_OHNE_RAUM {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_SONNENSCHUTZ_OHNE_RAUM", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_STOFFWERTE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_STOFFWERTE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_STUFE_A {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_STUFE_A", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_STUFE_B {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_STUFE_B", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_AUSSENLUFT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_AUSSENLUFT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_BEREICH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_BEREICH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ERDREICH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ERDREICH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_FX_BU {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_FX_BU", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ZONE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ZONE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_U_ABWEICHUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_U_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS_PAUSCHAL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS_PAUSCHAL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_GBXML_PROT_PROFILE_ZUGEORDNET {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_GBXML_PROT_PROFILE_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_GEB_PROT_GRUNDRISS_FLAECHE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_GEB_PROT_GRUNDRISS_FLAECHE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_GEB_PROT_GRUNDRISS_HERLEITUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_GEB_PROT_GRUNDRISS_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_AUSSEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_AUSSEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_ERDREICH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_ERDREICH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_INNEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_INNEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_UNBEHEIZT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_UNBEHEIZT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_UNBESTIMMT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ANGRENZUNG_UNBESTIMMT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_AZIMUT_RUECKFALL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_AZIMUT_RUECKFALL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_BAUJAHR_RUECKFALL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_BAUJAHR_RUECKFALL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_BAUJAHR_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_BAUJAHR_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_BAUTEILKOERPER_GELESEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_BAUTEILKOERPER_GELESEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_BAUTEIL_MENGE_RUECKFALL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_BAUTEIL_MENGE_RUECKFALL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_BEHEIZUNGSART {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_BEHEIZUNGSART", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_BEHEIZUNGSART_TEMPERATUR {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_BEHEIZUNGSART_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_DATEI_OHNE_MVD {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_DATEI_OHNE_MVD", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ERKLAERUNG_VOR_BEZUG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ERKLAERUNG_VOR_BEZUG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN_IFC2X3_RUECKGABE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_EXPORT_OHNE_GRENZEN_MENGEN_IFC2X3_RUECKGABE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_FLAECHENGRUPPE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_FLAECHENGRUPPE_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_FLAECHE_OHNE_BAUTEIL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_FLAECHE_OHNE_BAUTEIL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_GELAENDE_NULL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_GELAENDE_NULL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_GELESEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_GELESEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_GRENZEN_AUS_KOERPER {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_GRENZEN_AUS_KOERPER", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_HERSTELLER_VORSCHLAG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_HERSTELLER_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_INNEN_EINSEITIG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_INNEN_EINSEITIG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KEINE_MENGEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KEINE_MENGEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KEIN_NORDEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KEIN_NORDEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPERDECKE_HUELLE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPERDECKE_HUELLE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPERFLAECHEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPERFLAECHEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_INNENWAND {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPERFLAECHEN_ABWEICHUNG_INNENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPERPAAR_SCHWACH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPERPAAR_SCHWACH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNG {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_AUSSENWAND {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_BODEN_DECKE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_BODEN_DECKE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_DACH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_DACH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_INNENWAND {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNGEN_INNENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNG_TEILE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_ABWEICHUNG_TEILE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_GELESEN {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_GELESEN", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_AUSSENWAND {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_AUSSENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_BODEN_DECKE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_BODEN_DECKE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_DACH {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_DACH", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_INNENWAND {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_KOERPER_TEILE_INNENWAND", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_MENGE_RUECKFALL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_MENGE_RUECKFALL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_NAME_PLATZHALTER {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_NAME_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_NEIGUNG_DATEI {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_NEIGUNG_DATEI", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_NEIGUNG_TEIL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_NEIGUNG_TEIL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_NICHT_HUELLE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_NICHT_HUELLE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_OEFFNUNG_TEIL {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_OEFFNUNG_TEIL", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_OEFFNUNG_UMGEHAENGT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_OEFFNUNG_UMGEHAENGT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_OHNE_WIRT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_OHNE_WIRT", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_OHNE_WIRT_NACH_LAGE {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_OHNE_WIRT_NACH_LAGE", resourceCulture);
            }
        }
        
        public static string GIMP_MLD_ART_IMP_IFC_PROT_ORIENTIERUNG_ERGAENZT {
            get {
                return ResourceManager.GetString("GIMP_MLD_ART_IMP_IFC_PROT_ORIENTIERUNG_ERGAENZT", resourceCulture);
            }
        }
    }
}
