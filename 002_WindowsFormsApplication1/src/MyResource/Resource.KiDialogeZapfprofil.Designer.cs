namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        public static string KI_DLG_WSEN_BEDARFSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_BEDARFSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_HOEHE_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_HOEHE_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_HOEHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_HOEHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_LADEGRENZE_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_LADEGRENZE_AKTIV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_LADEGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_LADEGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_LADEPRIO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_LADEPRIO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_LADEPRIO_PV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_LADEPRIO_PV_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_SPEICHER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_SPEICHER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_ZIELANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_ZIELANLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSEN_ZIEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSEN_ZIEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_A_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_A_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_B_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_B_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_REFERENZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_REFERENZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_SICHT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_SICHT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_SZENARIO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_SZENARIO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_WIRKUNG_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_WIRKUNG_ANZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_WIRKUNG_ANZAHL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_WIRKUNG_ANZAHL_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_WIRKUNG_BEURTEILUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_WIRKUNG_BEURTEILUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_WIRKUNG_DAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_WIRKUNG_DAUER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_WIRKUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_WIRKUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_WIRKUNG_GRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_WIRKUNG_GRAD_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_WIRKUNG_KATEGORIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_WIRKUNG_KATEGORIE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_ZR_STAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_ZR_STAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_ZR_STAND_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_ZR_STAND_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_ZR_SZENARIO_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_ZR_SZENARIO_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_WSE_ZR_SZENARIO_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_WSE_ZR_SZENARIO_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZLUFT_VOLUMENSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZLUFT_VOLUMENSTROM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZLUFT_ZONE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZLUFT_ZONE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_A100_BAUFORM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_A100_BAUFORM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_A100_TRAEGHEIT_KAPAZITAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_A100_TRAEGHEIT_KAPAZITAET_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_A100_TRAEGHEIT_MASSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_A100_TRAEGHEIT_MASSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_A100_TRAEGHEIT_UMGEBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_A100_TRAEGHEIT_UMGEBUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_A100_TRAEGHEIT_WASSER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_A100_TRAEGHEIT_WASSER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_A100_UEBERTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_A100_UEBERTEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_BEDARFSTAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_BEDARFSTAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_ERZEUGERART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_ERZEUGERART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_ERZEUGERLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_ERZEUGERLEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_FUELLSTAND_BEZUG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_FUELLSTAND_BEZUG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_LADEFENSTER_BEGINN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_LADEFENSTER_BEGINN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_LADEFENSTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_LADEFENSTER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_LADE_MANUELL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_LADE_MANUELL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_LADE_MODUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_LADE_MODUS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_NUTZANTEIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_NUTZANTEIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_PERSONEN_MANUELL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_PERSONEN_MANUELL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_PERSONEN_MODUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_PERSONEN_MODUS_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_PERZENTIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_PERZENTIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_PUNKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_PUNKT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_REALISIERUNGEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_REALISIERUNGEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_SENSORHOEHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_SENSORHOEHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_SPEICHERART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_SPEICHERART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_SPEICHERTEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_SPEICHERTEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_STOCHASTISCH_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_STOCHASTISCH_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_UEBERTRAGERLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_UEBERTRAGERLEISTUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_WERKSTOFF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_WERKSTOFF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGA_ZUSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGA_ZUSCHLAG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_BANDBREITE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_BANDBREITE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_BEDARF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_BEDARF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_BEZEICHNER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_BEZEICHNER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_BEZUGSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_BEZUGSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_BILANZGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_BILANZGRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_FERIENFAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_FERIENFAKTOR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_KALENDER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_KALENDER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_KATALOGVERSION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_KATALOGVERSION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_MONATSFAKTOREN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_MONATSFAKTOREN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_TAGESGANGSATZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_TAGESGANGSATZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGKE_TEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGKE_TEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_ANZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_BEGINN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_BEGINN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_BEZUGSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_BEZUGSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_BEZUGSMENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_BEZUGSMENGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_EDITOR {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_EDITOR", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_ENDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_ENDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_KATALOGVERSION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_KATALOGVERSION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_REGEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_REGEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_SATZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_SATZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_SPERRGRUND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_SPERRGRUND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_SPERRGRUND_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_SPERRGRUND_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_STAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_STAND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_TEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_TEMPERATUR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_VERBRAUCHER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_VERBRAUCHER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGK_VOLUMEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGK_VOLUMEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_ANZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_ANZAHL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_ANZAHL_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_AUFLOESUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_AUFLOESUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_BEGINN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_BEGINN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_BERICHT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_BERICHT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_DATUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_DATUM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_GEWAEHLT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_GEWAEHLT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_GEWAEHLT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_GEWAEHLT_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_GROESSE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_GROESSE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_GRUND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_GRUND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_GRUND_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_GRUND_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_NULLLAEUFE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_NULLLAEUFE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_REIHEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_REIHEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_TAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_TAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_VORSCHAU_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_VORSCHAU_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGM_VORSCHAU_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGM_VORSCHAU_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_ARTEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_ARTEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_AUSGABE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_AUSGABE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_BERICHT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_BERICHT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_DATUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_DATUM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_GRUND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_GRUND_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_GRUND_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_GRUND_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_KATALOGVERSION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_KATALOGVERSION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_STUNDEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_STUNDEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_TAGTYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_TAGTYP_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_VORLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_VORLAGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_WOCHENFAKTOREN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_WOCHENFAKTOREN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_ZEILEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_ZEILEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGT_ZONEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGT_ZONEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGZ_ANTEIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGZ_ANTEIL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGZ_DAUER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGZ_DAUER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGZ_KAPPUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGZ_KAPPUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGZ_KATALOGVERSION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGZ_KATALOGVERSION_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGZ_NAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGZ_NAME_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGZ_STREUUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGZ_STREUUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPGZ_VOLUMENSTROM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPGZ_VOLUMENSTROM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_ANSICHT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_ANSICHT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_AUSLASTUNGSGANG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_AUSLASTUNGSGANG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_BEDARF_SPEZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_BEDARF_SPEZ_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_BEZUGSMENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_BEZUGSMENGE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_FERIENFAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_FERIENFAKTOR_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_FERIEN_BIS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_FERIEN_BIS_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_FERIEN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_FERIEN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_FERIEN_NAME_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_FERIEN_NAME_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_FERIEN_VON_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_FERIEN_VON_NAME", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_GESPERRT {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_GESPERRT", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_JAHRESBEDARF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_JAHRESBEDARF_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_JAHRESMESSWERT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_JAHRESMESSWERT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_KALENDER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_KALENDER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_KALTWASSER_AMPLITUDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_KALTWASSER_AMPLITUDE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_KALTWASSER_AUSLEGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_KALTWASSER_AUSLEGUNG_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_KALTWASSER_MITTEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_KALTWASSER_MITTEL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_LADEFENSTER_BEGINN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_LADEFENSTER_BEGINN_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_LADEFENSTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_LADEFENSTER_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_LADELEISTUNG_MANUELL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_LADELEISTUNG_MANUELL_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_LEITUNGSINHALT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_LEITUNGSINHALT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_MESSREIHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_MESSREIHE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_MESSWERT_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_MESSWERT_EINHEIT_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_MESSWERT_GRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_MESSWERT_GRENZE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_MESSWERT_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_MESSWERT_QUELLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_MESSWERT_ZEITRAUM_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_MESSWERT_ZEITRAUM_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_NIVEAU_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_NIVEAU_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_NUR_MIT {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_NUR_MIT", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_NUTZUNGSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_NUTZUNGSART_ERL", resourceCulture);
            }
        }
        
        public static string KI_DLG_ZPG_PERSONEN_JE_WE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_ZPG_PERSONEN_JE_WE_ERL", resourceCulture);
            }
        }
    }
}
