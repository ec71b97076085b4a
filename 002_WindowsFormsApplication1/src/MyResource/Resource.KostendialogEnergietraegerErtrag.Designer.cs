namespace WindowsFormsApplication1.MyResource
{
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen vorzunehmen, bearbeiten Sie die ResX-Datei und führen Sie ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string KDA_LEER {
            get {
                return ResourceManager.GetString("KDA_LEER", resourceCulture);
            }
        }
        
        public static string KDA_NENNWERT {
            get {
                return ResourceManager.GetString("KDA_NENNWERT", resourceCulture);
            }
        }
        
        public static string KDA_ZEILE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KDA_ZEILE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KDA_ZWEIMAL_GROESSE {
            get {
                return ResourceManager.GetString("KDA_ZWEIMAL_GROESSE", resourceCulture);
            }
        }
        
        public static string KDLG_ANLAGE_KEINE {
            get {
                return ResourceManager.GetString("KDLG_ANLAGE_KEINE", resourceCulture);
            }
        }
        
        public static string KDLG_ANLAGE_LOSE {
            get {
                return ResourceManager.GetString("KDLG_ANLAGE_LOSE", resourceCulture);
            }
        }
        
        public static string KDLG_BANNER {
            get {
                return ResourceManager.GetString("KDLG_BANNER", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_ANLAGE {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_ANLAGE", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_GERAET {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_GERAET", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_GEWERK {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_GEWERK", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_INVEST {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_INVEST", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_KONSERVE {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_KONSERVE", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_LAUF {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_LAUF", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_MENGE {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_MENGE", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_PREIS {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_PREIS", resourceCulture);
            }
        }
        
        public static string KDLG_BASIS_GRUND_STROMPREIS {
            get {
                return ResourceManager.GetString("KDLG_BASIS_GRUND_STROMPREIS", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("KDLG_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_KATALOG {
            get {
                return ResourceManager.GetString("KDLG_BTN_KATALOG", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("KDLG_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_NEU {
            get {
                return ResourceManager.GetString("KDLG_BTN_NEU", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_OK {
            get {
                return ResourceManager.GetString("KDLG_BTN_OK", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_POSITION {
            get {
                return ResourceManager.GetString("KDLG_BTN_POSITION", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("KDLG_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("KDLG_BTN_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_UEBERNAHME {
            get {
                return ResourceManager.GetString("KDLG_BTN_UEBERNAHME", resourceCulture);
            }
        }
        
        public static string KDLG_BTN_UEBERNAHME_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_BTN_UEBERNAHME_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_EMPF_ZEILE {
            get {
                return ResourceManager.GetString("KDLG_EMPF_ZEILE", resourceCulture);
            }
        }
        
        public static string KDLG_EM_FUSSNOTE {
            get {
                return ResourceManager.GetString("KDLG_EM_FUSSNOTE", resourceCulture);
            }
        }
        
        public static string KDLG_EM_KATALOG {
            get {
                return ResourceManager.GetString("KDLG_EM_KATALOG", resourceCulture);
            }
        }
        
        public static string KDLG_EM_KEIN_KATALOG {
            get {
                return ResourceManager.GetString("KDLG_EM_KEIN_KATALOG", resourceCulture);
            }
        }
        
        public static string KDLG_EM_MODUS {
            get {
                return ResourceManager.GetString("KDLG_EM_MODUS", resourceCulture);
            }
        }
        
        public static string KDLG_EM_MODUS_CO2 {
            get {
                return ResourceManager.GetString("KDLG_EM_MODUS_CO2", resourceCulture);
            }
        }
        
        public static string KDLG_EM_MODUS_CO2E {
            get {
                return ResourceManager.GetString("KDLG_EM_MODUS_CO2E", resourceCulture);
            }
        }
        
        public static string KDLG_EM_MODUS_KATALOG {
            get {
                return ResourceManager.GetString("KDLG_EM_MODUS_KATALOG", resourceCulture);
            }
        }
        
        public static string KDLG_EM_MODUS_ORT_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_EM_MODUS_ORT_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_EM_MODUS_ORT_VORGABE {
            get {
                return ResourceManager.GetString("KDLG_EM_MODUS_ORT_VORGABE", resourceCulture);
            }
        }
        
        public static string KDLG_EM_SP_ART {
            get {
                return ResourceManager.GetString("KDLG_EM_SP_ART", resourceCulture);
            }
        }
        
        public static string KDLG_EM_SP_EINHEIT {
            get {
                return ResourceManager.GetString("KDLG_EM_SP_EINHEIT", resourceCulture);
            }
        }
        
        public static string KDLG_EM_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("KDLG_EM_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string KDLG_EM_SP_WERT {
            get {
                return ResourceManager.GetString("KDLG_EM_SP_WERT", resourceCulture);
            }
        }
        
        public static string KDLG_EM_SUMME {
            get {
                return ResourceManager.GetString("KDLG_EM_SUMME", resourceCulture);
            }
        }
        
        public static string KDLG_EM_SUMME_F3 {
            get {
                return ResourceManager.GetString("KDLG_EM_SUMME_F3", resourceCulture);
            }
        }
        
        public static string KDLG_EM_VERWALTEN {
            get {
                return ResourceManager.GetString("KDLG_EM_VERWALTEN", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_BTN_GESETZE {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_BTN_GESETZE", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_DAUER {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_DAUER", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_EIGEN {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_EIGEN", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_EINSP_TITEL {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_EINSP_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_FK7 {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_FK7", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_G_DAUER {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_G_DAUER", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_G_KWKG {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_G_KWKG", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_G_PV {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_G_PV", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_G_STEUERN {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_G_STEUERN", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_G_VERWEISE {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_G_VERWEISE", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_LEER {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_LEER", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_EIGENE {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_EIGENE", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_HERK_EIGEN {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_HERK_EIGEN", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_HERK_STAMM {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_HERK_STAMM", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_OEFFNEN {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_OEFFNEN", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_STAMM_N {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_STAMM_N", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_PV_WAHL {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_PV_WAHL", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_SONDERREGEL {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_SONDERREGEL", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_ST_53A {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_ST_53A", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_ST_9B {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_ST_9B", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_ST_BEFREIUNG {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_ST_BEFREIUNG", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_T100 {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_T100", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_T250 {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_T250", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_T2MW {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_T2MW", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_T50 {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_T50", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_UE2MW {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_UE2MW", resourceCulture);
            }
        }
        
        public static string KDLG_ERTRAG_UE2MWN {
            get {
                return ResourceManager.GetString("KDLG_ERTRAG_UE2MWN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_ABBRECHEN {
            get {
                return ResourceManager.GetString("KDLG_ET_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("KDLG_ET_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("KDLG_ET_BTN_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_BTN_NEU {
            get {
                return ResourceManager.GetString("KDLG_ET_BTN_NEU", resourceCulture);
            }
        }
        
        public static string KDLG_ET_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KDLG_ET_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_BTN_VARIANTE {
            get {
                return ResourceManager.GetString("KDLG_ET_BTN_VARIANTE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_ENTFERNEN_FRAGE {
            get {
                return ResourceManager.GetString("KDLG_ET_ENTFERNEN_FRAGE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_ENTFERNEN_GESPERRT {
            get {
                return ResourceManager.GetString("KDLG_ET_ENTFERNEN_GESPERRT", resourceCulture);
            }
        }
        
        public static string KDLG_ET_GRUPPE_SONSTIGE {
            get {
                return ResourceManager.GetString("KDLG_ET_GRUPPE_SONSTIGE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_KATALOG_NUR_LESEN {
            get {
                return ResourceManager.GetString("KDLG_ET_KATALOG_NUR_LESEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_KATALOG_SPEICHERN {
            get {
                return ResourceManager.GetString("KDLG_ET_KATALOG_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_KONTEXT_ALLE {
            get {
                return ResourceManager.GetString("KDLG_ET_KONTEXT_ALLE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_KONTEXT_KOMPONENTE {
            get {
                return ResourceManager.GetString("KDLG_ET_KONTEXT_KOMPONENTE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_KONTEXT_OHNE_TRAEGER {
            get {
                return ResourceManager.GetString("KDLG_ET_KONTEXT_OHNE_TRAEGER", resourceCulture);
            }
        }
        
        public static string KDLG_ET_KONTEXT_PROJEKTANLAGEN {
            get {
                return ResourceManager.GetString("KDLG_ET_KONTEXT_PROJEKTANLAGEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_LISTE {
            get {
                return ResourceManager.GetString("KDLG_ET_LISTE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_LOESCHEN_FRAGE {
            get {
                return ResourceManager.GetString("KDLG_ET_LOESCHEN_FRAGE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_LOESCHEN_GESPERRT {
            get {
                return ResourceManager.GetString("KDLG_ET_LOESCHEN_GESPERRT", resourceCulture);
            }
        }
        
        public static string KDLG_ET_NEU_NAME {
            get {
                return ResourceManager.GetString("KDLG_ET_NEU_NAME", resourceCulture);
            }
        }
        
        public static string KDLG_ET_NEU_TITEL {
            get {
                return ResourceManager.GetString("KDLG_ET_NEU_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_ET_NEU_VORGABE {
            get {
                return ResourceManager.GetString("KDLG_ET_NEU_VORGABE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_NICHT_ZUGEORDNET {
            get {
                return ResourceManager.GetString("KDLG_ET_NICHT_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string KDLG_ET_PASST_NICHT {
            get {
                return ResourceManager.GetString("KDLG_ET_PASST_NICHT", resourceCulture);
            }
        }
        
        public static string KDLG_ET_SCHLIESSEN {
            get {
                return ResourceManager.GetString("KDLG_ET_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_SPOT_KEINE {
            get {
                return ResourceManager.GetString("KDLG_ET_SPOT_KEINE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_SPOT_STATUS {
            get {
                return ResourceManager.GetString("KDLG_ET_SPOT_STATUS", resourceCulture);
            }
        }
        
        public static string KDLG_ET_STAMM_FEHLER {
            get {
                return ResourceManager.GetString("KDLG_ET_STAMM_FEHLER", resourceCulture);
            }
        }
        
        public static string KDLG_ET_STAMM_GRUPPE {
            get {
                return ResourceManager.GetString("KDLG_ET_STAMM_GRUPPE", resourceCulture);
            }
        }
        
        public static string KDLG_ET_STAMM_NAME {
            get {
                return ResourceManager.GetString("KDLG_ET_STAMM_NAME", resourceCulture);
            }
        }
        
        public static string KDLG_ET_STAMM_SPEICHERN {
            get {
                return ResourceManager.GetString("KDLG_ET_STAMM_SPEICHERN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_STROM_ZUGEORDNET {
            get {
                return ResourceManager.GetString("KDLG_ET_STROM_ZUGEORDNET", resourceCulture);
            }
        }
        
        public static string KDLG_ET_TIP_ABBRECHEN {
            get {
                return ResourceManager.GetString("KDLG_ET_TIP_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KDLG_ET_TITEL {
            get {
                return ResourceManager.GetString("KDLG_ET_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_ET_UEBERNAHME_LEER {
            get {
                return ResourceManager.GetString("KDLG_ET_UEBERNAHME_LEER", resourceCulture);
            }
        }
        
        public static string KDLG_ET_UEBERNAHME_OK {
            get {
                return ResourceManager.GetString("KDLG_ET_UEBERNAHME_OK", resourceCulture);
            }
        }
        
        public static string KDLG_ET_UEBERNAHME_TITEL {
            get {
                return ResourceManager.GetString("KDLG_ET_UEBERNAHME_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_ET_VERWENDET_VON {
            get {
                return ResourceManager.GetString("KDLG_ET_VERWENDET_VON", resourceCulture);
            }
        }
        
        public static string KDLG_ET_WASSER_RUECKKUEHLWERK {
            get {
                return ResourceManager.GetString("KDLG_ET_WASSER_RUECKKUEHLWERK", resourceCulture);
            }
        }
        
        public static string KDLG_ET_ZUORDNUNG_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("KDLG_ET_ZUORDNUNG_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        public static string KDLG_FK8_HINWEIS {
            get {
                return ResourceManager.GetString("KDLG_FK8_HINWEIS", resourceCulture);
            }
        }
        
        public static string KDLG_FK8_KURZ {
            get {
                return ResourceManager.GetString("KDLG_FK8_KURZ", resourceCulture);
            }
        }
        
        public static string KDLG_FRAGE_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("KDLG_FRAGE_UNGESPEICHERT", resourceCulture);
            }
        }
        
        public static string KDLG_GESPEICHERT {
            get {
                return ResourceManager.GetString("KDLG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string KDLG_GR_APERTUR {
            get {
                return ResourceManager.GetString("KDLG_GR_APERTUR", resourceCulture);
            }
        }
        
        public static string KDLG_GR_KAPAZITAET {
            get {
                return ResourceManager.GetString("KDLG_GR_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string KDLG_GR_KOLLEKTORFELD {
            get {
                return ResourceManager.GetString("KDLG_GR_KOLLEKTORFELD", resourceCulture);
            }
        }
        
        public static string KDLG_GR_KWP {
            get {
                return ResourceManager.GetString("KDLG_GR_KWP", resourceCulture);
            }
        }
        
        public static string KDLG_GR_LEISTUNG {
            get {
                return ResourceManager.GetString("KDLG_GR_LEISTUNG", resourceCulture);
            }
        }
        
        public static string KDLG_GR_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("KDLG_GR_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string KDLG_GR_PEL {
            get {
                return ResourceManager.GetString("KDLG_GR_PEL", resourceCulture);
            }
        }
        
        public static string KDLG_GR_PTHERM {
            get {
                return ResourceManager.GetString("KDLG_GR_PTHERM", resourceCulture);
            }
        }
        
        public static string KDLG_GR_VOLUMEN {
            get {
                return ResourceManager.GetString("KDLG_GR_VOLUMEN", resourceCulture);
            }
        }
        
        public static string KDLG_G_ENDENERGIE {
            get {
                return ResourceManager.GetString("KDLG_G_ENDENERGIE", resourceCulture);
            }
        }
        
        public static string KDLG_HERK_ANLAGE {
            get {
                return ResourceManager.GetString("KDLG_HERK_ANLAGE", resourceCulture);
            }
        }
        
        public static string KDLG_HERK_HAUPT {
            get {
                return ResourceManager.GetString("KDLG_HERK_HAUPT", resourceCulture);
            }
        }
        
        public static string KDLG_HERK_INVEST {
            get {
                return ResourceManager.GetString("KDLG_HERK_INVEST", resourceCulture);
            }
        }
        
        public static string KDLG_HERK_LAUF {
            get {
                return ResourceManager.GetString("KDLG_HERK_LAUF", resourceCulture);
            }
        }
        
        public static string KDLG_HERK_STUFE_ANLAGE {
            get {
                return ResourceManager.GetString("KDLG_HERK_STUFE_ANLAGE", resourceCulture);
            }
        }
        
        public static string KDLG_HERK_STUFE_KOMPONENTE {
            get {
                return ResourceManager.GetString("KDLG_HERK_STUFE_KOMPONENTE", resourceCulture);
            }
        }
        
        public static string KDLG_HERK_STUFE_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_HERK_STUFE_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_HERLEITUNG_SOLAR_KW {
            get {
                return ResourceManager.GetString("KDLG_HERLEITUNG_SOLAR_KW", resourceCulture);
            }
        }
        
        public static string KDLG_HERLEITUNG_SOLAR_KW_FLAECHE {
            get {
                return ResourceManager.GetString("KDLG_HERLEITUNG_SOLAR_KW_FLAECHE", resourceCulture);
            }
        }
        
        public static string KDLG_HERLEITUNG_WP_PEL {
            get {
                return ResourceManager.GetString("KDLG_HERLEITUNG_WP_PEL", resourceCulture);
            }
        }
        
        public static string KDLG_HERLEITUNG_WP_PEL_SUMME {
            get {
                return ResourceManager.GetString("KDLG_HERLEITUNG_WP_PEL_SUMME", resourceCulture);
            }
        }
        
        public static string KDLG_HERL_ABSOLUT {
            get {
                return ResourceManager.GetString("KDLG_HERL_ABSOLUT", resourceCulture);
            }
        }
        
        public static string KDLG_HERL_ALTBESTAND_WP_KWH {
            get {
                return ResourceManager.GetString("KDLG_HERL_ALTBESTAND_WP_KWH", resourceCulture);
            }
        }
        
        public static string KDLG_HERL_BASIS {
            get {
                return ResourceManager.GetString("KDLG_HERL_BASIS", resourceCulture);
            }
        }
        
        public static string KDLG_HERL_BASIS_OHNE_RUNDE {
            get {
                return ResourceManager.GetString("KDLG_HERL_BASIS_OHNE_RUNDE", resourceCulture);
            }
        }
        
        public static string KDLG_HERL_KWP {
            get {
                return ResourceManager.GetString("KDLG_HERL_KWP", resourceCulture);
            }
        }
        
        public static string KDLG_HERL_KWP_SUMME {
            get {
                return ResourceManager.GetString("KDLG_HERL_KWP_SUMME", resourceCulture);
            }
        }
        
        public static string KDLG_HINWEIS_ENDENERGIE {
            get {
                return ResourceManager.GetString("KDLG_HINWEIS_ENDENERGIE", resourceCulture);
            }
        }
        
        public static string KDLG_KAT_BETRIEB {
            get {
                return ResourceManager.GetString("KDLG_KAT_BETRIEB", resourceCulture);
            }
        }
        
        public static string KDLG_KAT_INVEST {
            get {
                return ResourceManager.GetString("KDLG_KAT_INVEST", resourceCulture);
            }
        }
        
        public static string KDLG_KENN_EUR_KWP {
            get {
                return ResourceManager.GetString("KDLG_KENN_EUR_KWP", resourceCulture);
            }
        }
        
        public static string KDLG_KNOPF_BETRIEB {
            get {
                return ResourceManager.GetString("KDLG_KNOPF_BETRIEB", resourceCulture);
            }
        }
        
        public static string KDLG_KNOPF_ENERGIE {
            get {
                return ResourceManager.GetString("KDLG_KNOPF_ENERGIE", resourceCulture);
            }
        }
        
        public static string KDLG_KNOPF_INVEST {
            get {
                return ResourceManager.GetString("KDLG_KNOPF_INVEST", resourceCulture);
            }
        }
        
        public static string KDLG_KOSTEN_ET_KNOPF {
            get {
                return ResourceManager.GetString("KDLG_KOSTEN_ET_KNOPF", resourceCulture);
            }
        }
        
        public static string KDLG_LAUFSTAND {
            get {
                return ResourceManager.GetString("KDLG_LAUFSTAND", resourceCulture);
            }
        }
        
        public static string KDLG_LAUFSTAND_OHNE_DATUM {
            get {
                return ResourceManager.GetString("KDLG_LAUFSTAND_OHNE_DATUM", resourceCulture);
            }
        }
        
        public static string KDLG_LBL_KOMPONENTE {
            get {
                return ResourceManager.GetString("KDLG_LBL_KOMPONENTE", resourceCulture);
            }
        }
        
        public static string KDLG_LBL_VARIANTE {
            get {
                return ResourceManager.GetString("KDLG_LBL_VARIANTE", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_ABBRECHEN {
            get {
                return ResourceManager.GetString("KDLG_LPR_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_ALLES_NULL {
            get {
                return ResourceManager.GetString("KDLG_LPR_ALLES_NULL", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_EBENE_PROJEKT {
            get {
                return ResourceManager.GetString("KDLG_LPR_EBENE_PROJEKT", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_EBENE_STAMM {
            get {
                return ResourceManager.GetString("KDLG_LPR_EBENE_STAMM", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_HINWEIS_STAMM {
            get {
                return ResourceManager.GetString("KDLG_LPR_HINWEIS_STAMM", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_HINWEIS_VORRANG {
            get {
                return ResourceManager.GetString("KDLG_LPR_HINWEIS_VORRANG", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_JAHR {
            get {
                return ResourceManager.GetString("KDLG_LPR_JAHR", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_LOESCHEN {
            get {
                return ResourceManager.GetString("KDLG_LPR_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_LOESCHFRAGE {
            get {
                return ResourceManager.GetString("KDLG_LPR_LOESCHFRAGE", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_TITEL {
            get {
                return ResourceManager.GetString("KDLG_LPR_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_LPR_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("KDLG_LPR_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KDLG_LP_MODUS_JAHR {
            get {
                return ResourceManager.GetString("KDLG_LP_MODUS_JAHR", resourceCulture);
            }
        }
        
        public static string KDLG_LP_MODUS_MONAT {
            get {
                return ResourceManager.GetString("KDLG_LP_MODUS_MONAT", resourceCulture);
            }
        }
        
        public static string KDLG_LP_REIHE_STATUS {
            get {
                return ResourceManager.GetString("KDLG_LP_REIHE_STATUS", resourceCulture);
            }
        }
        
        public static string KDLG_LP_SAISON {
            get {
                return ResourceManager.GetString("KDLG_LP_SAISON", resourceCulture);
            }
        }
        
        public static string KDLG_MENUE_ENERGIETRAEGER {
            get {
                return ResourceManager.GetString("KDLG_MENUE_ENERGIETRAEGER", resourceCulture);
            }
        }
        
        public static string KDLG_MENUE_VORLAGEN {
            get {
                return ResourceManager.GetString("KDLG_MENUE_VORLAGEN", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_KOPIE_TITEL {
            get {
                return ResourceManager.GetString("KDLG_MSG_KOPIE_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_LOESCHEN {
            get {
                return ResourceManager.GetString("KDLG_MSG_LOESCHEN", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("KDLG_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_NEU_NAME {
            get {
                return ResourceManager.GetString("KDLG_MSG_NEU_NAME", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_NEU_TITEL {
            get {
                return ResourceManager.GetString("KDLG_MSG_NEU_TITEL", resourceCulture);
            }
        }
        
        public static string KDLG_MSG_PFLICHT_LOESCHEN {
            get {
                return ResourceManager.GetString("KDLG_MSG_PFLICHT_LOESCHEN", resourceCulture);
            }
        }
    }
}
