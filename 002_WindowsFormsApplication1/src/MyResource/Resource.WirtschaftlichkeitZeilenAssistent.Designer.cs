namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        public static string WIRT_VALERI_MASSNAHME {
            get {
                return ResourceManager.GetString("WIRT_VALERI_MASSNAHME", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_NORM_1 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_NORM_1", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_NORM_2 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_NORM_2", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_NORM_3 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_NORM_3", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_NORM_4 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_NORM_4", resourceCulture);
            }
        }
        
        public static string WIRT_VALERI_NORM_5 {
            get {
                return ResourceManager.GetString("WIRT_VALERI_NORM_5", resourceCulture);
            }
        }
        
        public static string WIRT_VEREINFACHUNGEN {
            get {
                return ResourceManager.GetString("WIRT_VEREINFACHUNGEN", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_BILD {
            get {
                return ResourceManager.GetString("WIRT_VERL_BILD", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_BLATT {
            get {
                return ResourceManager.GetString("WIRT_VERL_BLATT", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_BLATT_TITEL {
            get {
                return ResourceManager.GetString("WIRT_VERL_BLATT_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_ERKLAERUNG {
            get {
                return ResourceManager.GetString("WIRT_VERL_ERKLAERUNG", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_EXCEL_DATEI {
            get {
                return ResourceManager.GetString("WIRT_VERL_EXCEL_DATEI", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_EXCEL_FEHLER {
            get {
                return ResourceManager.GetString("WIRT_VERL_EXCEL_FEHLER", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_EXCEL_LEER {
            get {
                return ResourceManager.GetString("WIRT_VERL_EXCEL_LEER", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_EXCEL_OK {
            get {
                return ResourceManager.GetString("WIRT_VERL_EXCEL_OK", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_EXCEL_TITEL {
            get {
                return ResourceManager.GetString("WIRT_VERL_EXCEL_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_FEHLEND {
            get {
                return ResourceManager.GetString("WIRT_VERL_FEHLEND", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_FUSS {
            get {
                return ResourceManager.GetString("WIRT_VERL_FUSS", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_KEINE_REIHE {
            get {
                return ResourceManager.GetString("WIRT_VERL_KEINE_REIHE", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_KEIN_NULL {
            get {
                return ResourceManager.GetString("WIRT_VERL_KEIN_NULL", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_LEG_SZENARIEN {
            get {
                return ResourceManager.GetString("WIRT_VERL_LEG_SZENARIEN", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_LEG_VARIANTEN {
            get {
                return ResourceManager.GetString("WIRT_VERL_LEG_VARIANTEN", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_NOCH_NICHT {
            get {
                return ResourceManager.GetString("WIRT_VERL_NOCH_NICHT", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_NULLDURCHGANG {
            get {
                return ResourceManager.GetString("WIRT_VERL_NULLDURCHGANG", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_NULLZEILE {
            get {
                return ResourceManager.GetString("WIRT_VERL_NULLZEILE", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_STATUS {
            get {
                return ResourceManager.GetString("WIRT_VERL_STATUS", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_TITEL {
            get {
                return ResourceManager.GetString("WIRT_VERL_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_WORT_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_VERL_WORT_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_ZEILE_KW {
            get {
                return ResourceManager.GetString("WIRT_VERL_ZEILE_KW", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_ZEILE_NULL {
            get {
                return ResourceManager.GetString("WIRT_VERL_ZEILE_NULL", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_ZEILE_RESTWERT {
            get {
                return ResourceManager.GetString("WIRT_VERL_ZEILE_RESTWERT", resourceCulture);
            }
        }
        
        public static string WIRT_VERL_ZU_VIELE {
            get {
                return ResourceManager.GetString("WIRT_VERL_ZU_VIELE", resourceCulture);
            }
        }
        
        public static string WIRT_VERMIEDEN_9B_DECKEL {
            get {
                return ResourceManager.GetString("WIRT_VERMIEDEN_9B_DECKEL", resourceCulture);
            }
        }
        
        public static string WIRT_VERMIEDEN_9B_REGELSATZ {
            get {
                return ResourceManager.GetString("WIRT_VERMIEDEN_9B_REGELSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_WASSER_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_WASSER_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_AMORTISATION {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_AMORTISATION", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_ANNUITAET {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_ANNUITAET", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_BETRIEBSKOSTEN {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_BETRIEBSKOSTEN", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_BEZUGSSPITZE_STROM {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_BEZUGSSPITZE_STROM", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_CO2_BEHG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_CO2_BEHG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_EINSPEISEERLOES {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_EINSPEISEERLOES", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_EINSPEISEERLOES_KWK {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_EINSPEISEERLOES_KWK", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_EINSPEISEERLOES_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_EINSPEISEERLOES_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_ENERGIEKOSTEN {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_ENERGIEKOSTEN", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_ERSATZ {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_ERSATZ", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNGSKOSTEN {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNGSKOSTEN", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNGSKOSTEN_MIT_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNGSKOSTEN_MIT_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNGSKOSTEN_OHNE_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNGSKOSTEN_OHNE_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_EINSPEISEERLOES_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_EINSPEISEERLOES_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE_MIT_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE_MIT_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE_OHNE_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_KAELTE_OHNE_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME_MIT_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME_MIT_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME_OHNE_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_CO2_WAERME_OHNE_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE_MIT_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE_MIT_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE_OHNE_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_KAELTE_OHNE_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME_MIT_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME_MIT_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME_OHNE_PV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_GESTEHUNG_KOPPLUNG_WAERME_OHNE_PV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_INVESTITION {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_INVESTITION", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_IRR {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_IRR", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_JAHR1 {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_JAHR1", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_KAPITALWERT_DIFF {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_KAPITALWERT_DIFF", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_KWKG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_KWKG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_NETTOBARWERT {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_NETTOBARWERT", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_51A {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_51A", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_AUSFALL_EUR {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_AUSFALL_EUR", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_AUSFALL_KWH {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_AUSFALL_KWH", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_AW {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_AW", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_FORM {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_FORM", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_FORM_DV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_FORM_DV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_FORM_EV {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_FORM_EV", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_FORM_KEINE {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_FORM_KEINE", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_FORM_MP {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_FORM_MP", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_HERKUNFT {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_HERKUNFT", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_HERK_EIGEN {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_HERK_EIGEN", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_HERK_STAMM {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_HERK_STAMM", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_HERK_STAMM_OHNE_NAME {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_HERK_STAMM_OHNE_NAME", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_KAPPUNG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_KAPPUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_MARKTPRAEMIE {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_MARKTPRAEMIE", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_PV_VERMIEDEN {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_PV_VERMIEDEN", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_RESTWERT {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_RESTWERT", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_SPEICHER {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_SPEICHER", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_SPEICHERVERSCHLEISS {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_SPEICHERVERSCHLEISS", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_SPEICHERVERSCHLEISS_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_SPEICHERVERSCHLEISS_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_STAMM_REFERENZ {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_STAMM_REFERENZ", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_STEUER_HERKUNFT {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_STEUER_HERKUNFT", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_STROMKOSTEN_BEZUG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_STROMKOSTEN_BEZUG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_STROMKOSTEN_RESTSTROM {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_STROMKOSTEN_RESTSTROM", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_STROMST_BEFREIUNG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_STROMST_BEFREIUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_STROMST_BEFREIUNG_AUSWEIS {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_STROMST_BEFREIUNG_AUSWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_STROMST_ENTLASTUNG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_STROMST_ENTLASTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_VBH_ELEKTRISCH {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_VBH_ELEKTRISCH", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_VERMIEDEN_ARBEIT {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_VERMIEDEN_ARBEIT", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_VERMIEDEN_GESAMT {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_VERMIEDEN_GESAMT", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_VERMIEDEN_LEISTUNG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_VERMIEDEN_LEISTUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_WASSER_RKW {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_WASSER_RKW", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_WASSER_RKW_HERLEITUNG {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_WASSER_RKW_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string WIRT_ZEILE_ZUSCHUSS {
            get {
                return ResourceManager.GetString("WIRT_ZEILE_ZUSCHUSS", resourceCulture);
            }
        }
        
        public static string WIRT_ZR_ABWEICHEND {
            get {
                return ResourceManager.GetString("WIRT_ZR_ABWEICHEND", resourceCulture);
            }
        }
        
        public static string WIRT_ZR_HINWEIS {
            get {
                return ResourceManager.GetString("WIRT_ZR_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIRT_ZR_STAND {
            get {
                return ResourceManager.GetString("WIRT_ZR_STAND", resourceCulture);
            }
        }
        
        public static string WIRT_ZR_SUMME {
            get {
                return ResourceManager.GetString("WIRT_ZR_SUMME", resourceCulture);
            }
        }
        
        public static string WIRT_ZR_SZENARIO {
            get {
                return ResourceManager.GetString("WIRT_ZR_SZENARIO", resourceCulture);
            }
        }
        
        public static string WIRT_ZS_ERSATZJAHR {
            get {
                return ResourceManager.GetString("WIRT_ZS_ERSATZJAHR", resourceCulture);
            }
        }
        
        public static string WIRT_ZS_LEER {
            get {
                return ResourceManager.GetString("WIRT_ZS_LEER", resourceCulture);
            }
        }
        
        public static string WIRT_ZS_TITEL {
            get {
                return ResourceManager.GetString("WIRT_ZS_TITEL", resourceCulture);
            }
        }
        
        public static string WIRT_ZS_UNTER {
            get {
                return ResourceManager.GetString("WIRT_ZS_UNTER", resourceCulture);
            }
        }
        
        public static string WIRT_ZUM_BERICHT_GESPERRT {
            get {
                return ResourceManager.GetString("WIRT_ZUM_BERICHT_GESPERRT", resourceCulture);
            }
        }
        
        public static string WIRT_ZUM_BERICHT_KURZ {
            get {
                return ResourceManager.GetString("WIRT_ZUM_BERICHT_KURZ", resourceCulture);
            }
        }
        
        public static string WIRT_ZUSCHUSS_UEBERHANG {
            get {
                return ResourceManager.GetString("WIRT_ZUSCHUSS_UEBERHANG", resourceCulture);
            }
        }
        
        public static string WIZP_DIREKT {
            get {
                return ResourceManager.GetString("WIZP_DIREKT", resourceCulture);
            }
        }
        
        public static string WIZP_ENTFERNEN_HINWEIS {
            get {
                return ResourceManager.GetString("WIZP_ENTFERNEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string WIZP_ENTFERNEN_TITEL {
            get {
                return ResourceManager.GetString("WIZP_ENTFERNEN_TITEL", resourceCulture);
            }
        }
        
        public static string WIZP_FRAGE_TEXT {
            get {
                return ResourceManager.GetString("WIZP_FRAGE_TEXT", resourceCulture);
            }
        }
        
        public static string WIZP_FRAGE_TITEL {
            get {
                return ResourceManager.GetString("WIZP_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string WIZP_GRUND_ERZEUGER_FEHLT {
            get {
                return ResourceManager.GetString("WIZP_GRUND_ERZEUGER_FEHLT", resourceCulture);
            }
        }
        
        public static string WIZP_GRUND_KANAL {
            get {
                return ResourceManager.GetString("WIZP_GRUND_KANAL", resourceCulture);
            }
        }
        
        public static string WIZP_GRUND_KEIN_KAELTEERZEUGER {
            get {
                return ResourceManager.GetString("WIZP_GRUND_KEIN_KAELTEERZEUGER", resourceCulture);
            }
        }
        
        public static string WIZP_GRUND_KEIN_WAERMEERZEUGER {
            get {
                return ResourceManager.GetString("WIZP_GRUND_KEIN_WAERMEERZEUGER", resourceCulture);
            }
        }
        
        public static string WIZP_GRUND_PUFFER_FEHLT {
            get {
                return ResourceManager.GetString("WIZP_GRUND_PUFFER_FEHLT", resourceCulture);
            }
        }
        
        public static string WIZP_GRUND_QUELLSPEICHER {
            get {
                return ResourceManager.GetString("WIZP_GRUND_QUELLSPEICHER", resourceCulture);
            }
        }
        
        public static string WIZP_GRUND_ZU_VIELE {
            get {
                return ResourceManager.GetString("WIZP_GRUND_ZU_VIELE", resourceCulture);
            }
        }
        
        public static string WIZP_KANAL_KOMBI {
            get {
                return ResourceManager.GetString("WIZP_KANAL_KOMBI", resourceCulture);
            }
        }
        
        public static string WIZP_KATALOG_GEWAEHLT {
            get {
                return ResourceManager.GetString("WIZP_KATALOG_GEWAEHLT", resourceCulture);
            }
        }
        
        public static string WIZP_KATALOG_LEER {
            get {
                return ResourceManager.GetString("WIZP_KATALOG_LEER", resourceCulture);
            }
        }
        
        public static string WIZP_KATALOG_TITEL {
            get {
                return ResourceManager.GetString("WIZP_KATALOG_TITEL", resourceCulture);
            }
        }
        
        public static string WIZP_KATALOG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("WIZP_KATALOG_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string WIZP_KATALOG_WAEHLEN {
            get {
                return ResourceManager.GetString("WIZP_KATALOG_WAEHLEN", resourceCulture);
            }
        }
        
        public static string WIZP_KEINE_LADER {
            get {
                return ResourceManager.GetString("WIZP_KEINE_LADER", resourceCulture);
            }
        }
        
        public static string WIZP_KEIN_PUFFER {
            get {
                return ResourceManager.GetString("WIZP_KEIN_PUFFER", resourceCulture);
            }
        }
        
        public static string WIZP_KEIN_PUFFER_IM_LAUF {
            get {
                return ResourceManager.GetString("WIZP_KEIN_PUFFER_IM_LAUF", resourceCulture);
            }
        }
        
        public static string WIZP_KNOPF_ZUORDNEN {
            get {
                return ResourceManager.GetString("WIZP_KNOPF_ZUORDNEN", resourceCulture);
            }
        }
        
        public static string WIZP_LBL_PUFFER {
            get {
                return ResourceManager.GetString("WIZP_LBL_PUFFER", resourceCulture);
            }
        }
        
        public static string WIZP_LBL_VERWENDUNG {
            get {
                return ResourceManager.GetString("WIZP_LBL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string WIZP_NAME_DOPPELT {
            get {
                return ResourceManager.GetString("WIZP_NAME_DOPPELT", resourceCulture);
            }
        }
        
        public static string WIZP_NIEMAND {
            get {
                return ResourceManager.GetString("WIZP_NIEMAND", resourceCulture);
            }
        }
        
        public static string WIZP_SCHRITT_TITEL {
            get {
                return ResourceManager.GetString("WIZP_SCHRITT_TITEL", resourceCulture);
            }
        }
        
        public static string WIZP_SENKE_PUFFER {
            get {
                return ResourceManager.GetString("WIZP_SENKE_PUFFER", resourceCulture);
            }
        }
        
        public static string WIZP_SPALTE_ERZEUGER {
            get {
                return ResourceManager.GetString("WIZP_SPALTE_ERZEUGER", resourceCulture);
            }
        }
        
        public static string WIZP_SPALTE_GELADEN_VON {
            get {
                return ResourceManager.GetString("WIZP_SPALTE_GELADEN_VON", resourceCulture);
            }
        }
        
        public static string WIZP_SPALTE_KANAL {
            get {
                return ResourceManager.GetString("WIZP_SPALTE_KANAL", resourceCulture);
            }
        }
        
        public static string WIZP_SPALTE_PUFFER {
            get {
                return ResourceManager.GetString("WIZP_SPALTE_PUFFER", resourceCulture);
            }
        }
        
        public static string WIZP_SPALTE_VERBUNDEN {
            get {
                return ResourceManager.GetString("WIZP_SPALTE_VERBUNDEN", resourceCulture);
            }
        }
        
        public static string WIZP_VERBINDEN_TITEL {
            get {
                return ResourceManager.GetString("WIZP_VERBINDEN_TITEL", resourceCulture);
            }
        }
        
        public static string WIZP_WAHL_KEINER {
            get {
                return ResourceManager.GetString("WIZP_WAHL_KEINER", resourceCulture);
            }
        }
        
        public static string WIZP_WAHL_NEU {
            get {
                return ResourceManager.GetString("WIZP_WAHL_NEU", resourceCulture);
            }
        }
        
        public static string WIZP_WAHL_VORHANDEN {
            get {
                return ResourceManager.GetString("WIZP_WAHL_VORHANDEN", resourceCulture);
            }
        }
        
        public static string WIZ_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("WIZ_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string WIZ_BTN_BLEIBEN {
            get {
                return ResourceManager.GetString("WIZ_BTN_BLEIBEN", resourceCulture);
            }
        }
        
        public static string WIZ_BTN_PROJEKT_OEFFNEN {
            get {
                return ResourceManager.GetString("WIZ_BTN_PROJEKT_OEFFNEN", resourceCulture);
            }
        }
        
        public static string WIZ_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("WIZ_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string WIZ_BTN_VERWERFEN {
            get {
                return ResourceManager.GetString("WIZ_BTN_VERWERFEN", resourceCulture);
            }
        }
        
        public static string WIZ_BTN_WEITER {
            get {
                return ResourceManager.GetString("WIZ_BTN_WEITER", resourceCulture);
            }
        }
        
        public static string WIZ_BTN_ZURUECK {
            get {
                return ResourceManager.GetString("WIZ_BTN_ZURUECK", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_BRAUCHWASSER_UEBERNAHME {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_BRAUCHWASSER_UEBERNAHME", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_KAELTELASTGANG_DECKUNG {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTELASTGANG_DECKUNG", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_KAELTE_DECKUNG {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTE_DECKUNG", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_KAELTE_KOPIE {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTE_KOPIE", resourceCulture);
            }
        }
        
        public static string WIZ_FEHLER_KAELTE_PROFIL {
            get {
                return ResourceManager.GetString("WIZ_FEHLER_KAELTE_PROFIL", resourceCulture);
            }
        }
    }
}
