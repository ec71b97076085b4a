namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Ein stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_ERSATZ_NOMINAL.
        /// </summary>
        public static string BER_BW_ERSATZ_NOMINAL {
            get {
                return ResourceManager.GetString("BER_BW_ERSATZ_NOMINAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_GUTSCHRIFT_ENTHALTEN.
        /// </summary>
        public static string BER_BW_GUTSCHRIFT_ENTHALTEN {
            get {
                return ResourceManager.GetString("BER_BW_GUTSCHRIFT_ENTHALTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_KEINE_VARIANTEN_SZENARIEN.
        /// </summary>
        public static string BER_BW_KEINE_VARIANTEN_SZENARIEN {
            get {
                return ResourceManager.GetString("BER_BW_KEINE_VARIANTEN_SZENARIEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_KRAFTWERKSPARK.
        /// </summary>
        public static string BER_BW_KRAFTWERKSPARK {
            get {
                return ResourceManager.GetString("BER_BW_KRAFTWERKSPARK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_KW_VERLAUF.
        /// </summary>
        public static string BER_BW_KW_VERLAUF {
            get {
                return ResourceManager.GetString("BER_BW_KW_VERLAUF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_METHODIK.
        /// </summary>
        public static string BER_BW_METHODIK {
            get {
                return ResourceManager.GetString("BER_BW_METHODIK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_OHNE_ERGEBNIS.
        /// </summary>
        public static string BER_BW_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("BER_BW_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_PARAMETERZEILE.
        /// </summary>
        public static string BER_BW_PARAMETERZEILE {
            get {
                return ResourceManager.GetString("BER_BW_PARAMETERZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_PROJEKT_ID.
        /// </summary>
        public static string BER_BW_PROJEKT_ID {
            get {
                return ResourceManager.GetString("BER_BW_PROJEKT_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_REFERENZ_AUS_STAMM.
        /// </summary>
        public static string BER_BW_REFERENZ_AUS_STAMM {
            get {
                return ResourceManager.GetString("BER_BW_REFERENZ_AUS_STAMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_REFERENZ_GETRENNT.
        /// </summary>
        public static string BER_BW_REFERENZ_GETRENNT {
            get {
                return ResourceManager.GetString("BER_BW_REFERENZ_GETRENNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_REFERENZ_VORGABE.
        /// </summary>
        public static string BER_BW_REFERENZ_VORGABE {
            get {
                return ResourceManager.GetString("BER_BW_REFERENZ_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_RUECKFALL.
        /// </summary>
        public static string BER_BW_RUECKFALL {
            get {
                return ResourceManager.GetString("BER_BW_RUECKFALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_SENSITIVITAET_HINWEIS.
        /// </summary>
        public static string BER_BW_SENSITIVITAET_HINWEIS {
            get {
                return ResourceManager.GetString("BER_BW_SENSITIVITAET_HINWEIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_BW_VERLAUF_ENTFAELLT.
        /// </summary>
        public static string BER_BW_VERLAUF_ENTFAELLT {
            get {
                return ResourceManager.GetString("BER_BW_VERLAUF_ENTFAELLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_FENSTERZEILE.
        /// </summary>
        public static string BER_FS_FENSTERZEILE {
            get {
                return ResourceManager.GetString("BER_FS_FENSTERZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_HERKUNFT_GESETZT.
        /// </summary>
        public static string BER_FS_HERKUNFT_GESETZT {
            get {
                return ResourceManager.GetString("BER_FS_HERKUNFT_GESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_HERKUNFT_VORGABE.
        /// </summary>
        public static string BER_FS_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("BER_FS_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_FC.
        /// </summary>
        public static string BER_FS_KOPF_FC {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_FC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_FENSTER.
        /// </summary>
        public static string BER_FS_KOPF_FENSTER {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_FLAECHE.
        /// </summary>
        public static string BER_FS_KOPF_FLAECHE {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_G.
        /// </summary>
        public static string BER_FS_KOPF_G {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_G", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_HERKUNFT.
        /// </summary>
        public static string BER_FS_KOPF_HERKUNFT {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_HERKUNFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_SCHWELLE.
        /// </summary>
        public static string BER_FS_KOPF_SCHWELLE {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_SCHWELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_STEUERUNG.
        /// </summary>
        public static string BER_FS_KOPF_STEUERUNG {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_STEUERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_KOPF_ZONE.
        /// </summary>
        public static string BER_FS_KOPF_ZONE {
            get {
                return ResourceManager.GetString("BER_FS_KOPF_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_FS_UEBERSCHRIFT.
        /// </summary>
        public static string BER_FS_UEBERSCHRIFT {
            get {
                return ResourceManager.GetString("BER_FS_UEBERSCHRIFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_ANFAHRGRENZE.
        /// </summary>
        public static string BER_HINWEIS_ANFAHRGRENZE {
            get {
                return ResourceManager.GetString("BER_HINWEIS_ANFAHRGRENZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_KOPPLUNG.
        /// </summary>
        public static string BER_HINWEIS_KOPPLUNG {
            get {
                return ResourceManager.GetString("BER_HINWEIS_KOPPLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_MINDESTRUECKLAUF.
        /// </summary>
        public static string BER_HINWEIS_MINDESTRUECKLAUF {
            get {
                return ResourceManager.GetString("BER_HINWEIS_MINDESTRUECKLAUF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_PV_STROM.
        /// </summary>
        public static string BER_HINWEIS_PV_STROM {
            get {
                return ResourceManager.GetString("BER_HINWEIS_PV_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_R744.
        /// </summary>
        public static string BER_HINWEIS_R744 {
            get {
                return ResourceManager.GetString("BER_HINWEIS_R744", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_R744SV.
        /// </summary>
        public static string BER_HINWEIS_R744SV {
            get {
                return ResourceManager.GetString("BER_HINWEIS_R744SV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_R744WRG.
        /// </summary>
        public static string BER_HINWEIS_R744WRG {
            get {
                return ResourceManager.GetString("BER_HINWEIS_R744WRG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_SORPTION.
        /// </summary>
        public static string BER_HINWEIS_SORPTION {
            get {
                return ResourceManager.GetString("BER_HINWEIS_SORPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_STUNDENMODELL.
        /// </summary>
        public static string BER_HINWEIS_STUNDENMODELL {
            get {
                return ResourceManager.GetString("BER_HINWEIS_STUNDENMODELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_WPR744.
        /// </summary>
        public static string BER_HINWEIS_WPR744 {
            get {
                return ResourceManager.GetString("BER_HINWEIS_WPR744", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_HINWEIS_WPR744SV.
        /// </summary>
        public static string BER_HINWEIS_WPR744SV {
            get {
                return ResourceManager.GetString("BER_HINWEIS_WPR744SV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KAELTE_TRAEGER_ANTEILIG.
        /// </summary>
        public static string BER_KAELTE_TRAEGER_ANTEILIG {
            get {
                return ResourceManager.GetString("BER_KAELTE_TRAEGER_ANTEILIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KAELTE_TRAEGER_PROJEKT.
        /// </summary>
        public static string BER_KAELTE_TRAEGER_PROJEKT {
            get {
                return ResourceManager.GetString("BER_KAELTE_TRAEGER_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KAELTE_TRAEGER_ZAEHLER.
        /// </summary>
        public static string BER_KAELTE_TRAEGER_ZAEHLER {
            get {
                return ResourceManager.GetString("BER_KAELTE_TRAEGER_ZAEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_CD.
        /// </summary>
        public static string BER_KMT_CD {
            get {
                return ResourceManager.GetString("BER_KMT_CD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_EXTRAPOLIERT.
        /// </summary>
        public static string BER_KMT_EXTRAPOLIERT {
            get {
                return ResourceManager.GetString("BER_KMT_EXTRAPOLIERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_JAZ.
        /// </summary>
        public static string BER_KMT_JAZ {
            get {
                return ResourceManager.GetString("BER_KMT_JAZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_LASTGRAD.
        /// </summary>
        public static string BER_KMT_LASTGRAD {
            get {
                return ResourceManager.GetString("BER_KMT_LASTGRAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_REGELUNG.
        /// </summary>
        public static string BER_KMT_REGELUNG {
            get {
                return ResourceManager.GetString("BER_KMT_REGELUNG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_STARTS.
        /// </summary>
        public static string BER_KMT_STARTS {
            get {
                return ResourceManager.GetString("BER_KMT_STARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_TAKTSTROM.
        /// </summary>
        public static string BER_KMT_TAKTSTROM {
            get {
                return ResourceManager.GetString("BER_KMT_TAKTSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_TAKTSTUNDEN.
        /// </summary>
        public static string BER_KMT_TAKTSTUNDEN {
            get {
                return ResourceManager.GetString("BER_KMT_TAKTSTUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_TEILLASTANTEIL.
        /// </summary>
        public static string BER_KMT_TEILLASTANTEIL {
            get {
                return ResourceManager.GetString("BER_KMT_TEILLASTANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_TEILLASTSTUNDEN.
        /// </summary>
        public static string BER_KMT_TEILLASTSTUNDEN {
            get {
                return ResourceManager.GetString("BER_KMT_TEILLASTSTUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KMT_WEG.
        /// </summary>
        public static string BER_KMT_WEG {
            get {
                return ResourceManager.GetString("BER_KMT_WEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_ANTEIL.
        /// </summary>
        public static string BER_KOP_ANTEIL {
            get {
                return ResourceManager.GetString("BER_KOP_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_ART.
        /// </summary>
        public static string BER_KOP_ART {
            get {
                return ResourceManager.GetString("BER_KOP_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_ART_KM.
        /// </summary>
        public static string BER_KOP_ART_KM {
            get {
                return ResourceManager.GetString("BER_KOP_ART_KM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_ART_WP.
        /// </summary>
        public static string BER_KOP_ART_WP {
            get {
                return ResourceManager.GetString("BER_KOP_ART_WP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_GLZ.
        /// </summary>
        public static string BER_KOP_GLZ {
            get {
                return ResourceManager.GetString("BER_KOP_GLZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_GLZ_GERAET.
        /// </summary>
        public static string BER_KOP_GLZ_GERAET {
            get {
                return ResourceManager.GetString("BER_KOP_GLZ_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_HILFSSTROM.
        /// </summary>
        public static string BER_KOP_HILFSSTROM {
            get {
                return ResourceManager.GetString("BER_KOP_HILFSSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_HUBSTUNDEN.
        /// </summary>
        public static string BER_KOP_HUBSTUNDEN {
            get {
                return ResourceManager.GetString("BER_KOP_HUBSTUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_KAELTE.
        /// </summary>
        public static string BER_KOP_KAELTE {
            get {
                return ResourceManager.GetString("BER_KOP_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_STROM.
        /// </summary>
        public static string BER_KOP_STROM {
            get {
                return ResourceManager.GetString("BER_KOP_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_STUNDEN.
        /// </summary>
        public static string BER_KOP_STUNDEN {
            get {
                return ResourceManager.GetString("BER_KOP_STUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_UEBERSCHUSS_KAELTE.
        /// </summary>
        public static string BER_KOP_UEBERSCHUSS_KAELTE {
            get {
                return ResourceManager.GetString("BER_KOP_UEBERSCHUSS_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_UEBERSCHUSS_WAERME.
        /// </summary>
        public static string BER_KOP_UEBERSCHUSS_WAERME {
            get {
                return ResourceManager.GetString("BER_KOP_UEBERSCHUSS_WAERME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_WAERME.
        /// </summary>
        public static string BER_KOP_WAERME {
            get {
                return ResourceManager.GetString("BER_KOP_WAERME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_WAERME_BRAUCHWASSER.
        /// </summary>
        public static string BER_KOP_WAERME_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BER_KOP_WAERME_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_WAERME_HEIZUNG.
        /// </summary>
        public static string BER_KOP_WAERME_HEIZUNG {
            get {
                return ResourceManager.GetString("BER_KOP_WAERME_HEIZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_KOP_WAERME_PROZESS.
        /// </summary>
        public static string BER_KOP_WAERME_PROZESS {
            get {
                return ResourceManager.GetString("BER_KOP_WAERME_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_BEMESSEND.
        /// </summary>
        public static string BER_PAUS_BEMESSEND {
            get {
                return ResourceManager.GetString("BER_PAUS_BEMESSEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_BERECHNET_AM.
        /// </summary>
        public static string BER_PAUS_BERECHNET_AM {
            get {
                return ResourceManager.GetString("BER_PAUS_BERECHNET_AM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_EINLEITUNG.
        /// </summary>
        public static string BER_PAUS_EINLEITUNG {
            get {
                return ResourceManager.GetString("BER_PAUS_EINLEITUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_GEWAEHLT.
        /// </summary>
        public static string BER_PAUS_GEWAEHLT {
            get {
                return ResourceManager.GetString("BER_PAUS_GEWAEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_NACHRECHNUNG.
        /// </summary>
        public static string BER_PAUS_NACHRECHNUNG {
            get {
                return ResourceManager.GetString("BER_PAUS_NACHRECHNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_NACHRECHNUNG_ABWEICHEND.
        /// </summary>
        public static string BER_PAUS_NACHRECHNUNG_ABWEICHEND {
            get {
                return ResourceManager.GetString("BER_PAUS_NACHRECHNUNG_ABWEICHEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_NACHRECHNUNG_FEHLT.
        /// </summary>
        public static string BER_PAUS_NACHRECHNUNG_FEHLT {
            get {
                return ResourceManager.GetString("BER_PAUS_NACHRECHNUNG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_NEUER_SPEICHER.
        /// </summary>
        public static string BER_PAUS_NEUER_SPEICHER {
            get {
                return ResourceManager.GetString("BER_PAUS_NEUER_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_SPEICHERKLASSE.
        /// </summary>
        public static string BER_PAUS_SPEICHERKLASSE {
            get {
                return ResourceManager.GetString("BER_PAUS_SPEICHERKLASSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_STARTS_PROBELAUF.
        /// </summary>
        public static string BER_PAUS_STARTS_PROBELAUF {
            get {
                return ResourceManager.GetString("BER_PAUS_STARTS_PROBELAUF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PAUS_VORLAGE.
        /// </summary>
        public static string BER_PAUS_VORLAGE {
            get {
                return ResourceManager.GetString("BER_PAUS_VORLAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_ART_ELEKTROKESSEL.
        /// </summary>
        public static string BER_PVS_ART_ELEKTROKESSEL {
            get {
                return ResourceManager.GetString("BER_PVS_ART_ELEKTROKESSEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_ART_KAELTEMASCHINE.
        /// </summary>
        public static string BER_PVS_ART_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("BER_PVS_ART_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_ART_WAERMEPUMPE.
        /// </summary>
        public static string BER_PVS_ART_WAERMEPUMPE {
            get {
                return ResourceManager.GetString("BER_PVS_ART_WAERMEPUMPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_ART_WP_KAELTE.
        /// </summary>
        public static string BER_PVS_ART_WP_KAELTE {
            get {
                return ResourceManager.GetString("BER_PVS_ART_WP_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_CO2_MIT.
        /// </summary>
        public static string BER_PVS_CO2_MIT {
            get {
                return ResourceManager.GetString("BER_PVS_CO2_MIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_CO2_OHNE.
        /// </summary>
        public static string BER_PVS_CO2_OHNE {
            get {
                return ResourceManager.GetString("BER_PVS_CO2_OHNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_KOSTEN_MIT.
        /// </summary>
        public static string BER_PVS_KOSTEN_MIT {
            get {
                return ResourceManager.GetString("BER_PVS_KOSTEN_MIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_KOSTEN_OHNE.
        /// </summary>
        public static string BER_PVS_KOSTEN_OHNE {
            get {
                return ResourceManager.GetString("BER_PVS_KOSTEN_OHNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_NETZ.
        /// </summary>
        public static string BER_PVS_NETZ {
            get {
                return ResourceManager.GetString("BER_PVS_NETZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_PV.
        /// </summary>
        public static string BER_PVS_PV {
            get {
                return ResourceManager.GetString("BER_PVS_PV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_STROM.
        /// </summary>
        public static string BER_PVS_STROM {
            get {
                return ResourceManager.GetString("BER_PVS_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_PVS_TITEL.
        /// </summary>
        public static string BER_PVS_TITEL {
            get {
                return ResourceManager.GetString("BER_PVS_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744SV_EJEKTORHUB.
        /// </summary>
        public static string BER_R744SV_EJEKTORHUB {
            get {
                return ResourceManager.GetString("BER_R744SV_EJEKTORHUB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744SV_FLASHGAS.
        /// </summary>
        public static string BER_R744SV_FLASHGAS {
            get {
                return ResourceManager.GetString("BER_R744SV_FLASHGAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744SV_MITTELDRUCK.
        /// </summary>
        public static string BER_R744SV_MITTELDRUCK {
            get {
                return ResourceManager.GetString("BER_R744SV_MITTELDRUCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744SV_STUNDEN_BYPASS.
        /// </summary>
        public static string BER_R744SV_STUNDEN_BYPASS {
            get {
                return ResourceManager.GetString("BER_R744SV_STUNDEN_BYPASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744SV_STUNDEN_EJEKTOR.
        /// </summary>
        public static string BER_R744SV_STUNDEN_EJEKTOR {
            get {
                return ResourceManager.GetString("BER_R744SV_STUNDEN_EJEKTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744SV_STUNDEN_PARALLEL.
        /// </summary>
        public static string BER_R744SV_STUNDEN_PARALLEL {
            get {
                return ResourceManager.GetString("BER_R744SV_STUNDEN_PARALLEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744WRG_GRENZLEISTUNGSZAHL.
        /// </summary>
        public static string BER_R744WRG_GRENZLEISTUNGSZAHL {
            get {
                return ResourceManager.GetString("BER_R744WRG_GRENZLEISTUNGSZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744WRG_HOCHDRUCK.
        /// </summary>
        public static string BER_R744WRG_HOCHDRUCK {
            get {
                return ResourceManager.GetString("BER_R744WRG_HOCHDRUCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744WRG_MEHRSTROM.
        /// </summary>
        public static string BER_R744WRG_MEHRSTROM {
            get {
                return ResourceManager.GetString("BER_R744WRG_MEHRSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744WRG_STUNDEN_ANHEBUNG.
        /// </summary>
        public static string BER_R744WRG_STUNDEN_ANHEBUNG {
            get {
                return ResourceManager.GetString("BER_R744WRG_STUNDEN_ANHEBUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744WRG_STUNDEN_DECKEL.
        /// </summary>
        public static string BER_R744WRG_STUNDEN_DECKEL {
            get {
                return ResourceManager.GetString("BER_R744WRG_STUNDEN_DECKEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744WRG_WAERME.
        /// </summary>
        public static string BER_R744WRG_WAERME {
            get {
                return ResourceManager.GetString("BER_R744WRG_WAERME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_EER.
        /// </summary>
        public static string BER_R744_EER {
            get {
                return ResourceManager.GetString("BER_R744_EER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_EER_SUB.
        /// </summary>
        public static string BER_R744_EER_SUB {
            get {
                return ResourceManager.GetString("BER_R744_EER_SUB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_EER_TRANS.
        /// </summary>
        public static string BER_R744_EER_TRANS {
            get {
                return ResourceManager.GetString("BER_R744_EER_TRANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_HERKUNFT_DATENBLATT.
        /// </summary>
        public static string BER_R744_HERKUNFT_DATENBLATT {
            get {
                return ResourceManager.GetString("BER_R744_HERKUNFT_DATENBLATT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_HERKUNFT_TYPKENNFELD.
        /// </summary>
        public static string BER_R744_HERKUNFT_TYPKENNFELD {
            get {
                return ResourceManager.GetString("BER_R744_HERKUNFT_TYPKENNFELD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_HERKUNFT_VORGABE.
        /// </summary>
        public static string BER_R744_HERKUNFT_VORGABE {
            get {
                return ResourceManager.GetString("BER_R744_HERKUNFT_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_HOCHDRUCK.
        /// </summary>
        public static string BER_R744_HOCHDRUCK {
            get {
                return ResourceManager.GetString("BER_R744_HOCHDRUCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_KAELTE.
        /// </summary>
        public static string BER_R744_KAELTE {
            get {
                return ResourceManager.GetString("BER_R744_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_KENNLINIE.
        /// </summary>
        public static string BER_R744_KENNLINIE {
            get {
                return ResourceManager.GetString("BER_R744_KENNLINIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_STUNDEN_DECKEL.
        /// </summary>
        public static string BER_R744_STUNDEN_DECKEL {
            get {
                return ResourceManager.GetString("BER_R744_STUNDEN_DECKEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_STUNDEN_GESPERRT.
        /// </summary>
        public static string BER_R744_STUNDEN_GESPERRT {
            get {
                return ResourceManager.GetString("BER_R744_STUNDEN_GESPERRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_STUNDEN_GRENZE.
        /// </summary>
        public static string BER_R744_STUNDEN_GRENZE {
            get {
                return ResourceManager.GetString("BER_R744_STUNDEN_GRENZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_STUNDEN_SUB.
        /// </summary>
        public static string BER_R744_STUNDEN_SUB {
            get {
                return ResourceManager.GetString("BER_R744_STUNDEN_SUB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_STUNDEN_TRANS.
        /// </summary>
        public static string BER_R744_STUNDEN_TRANS {
            get {
                return ResourceManager.GetString("BER_R744_STUNDEN_TRANS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_SYSTEMVARIANTE.
        /// </summary>
        public static string BER_R744_SYSTEMVARIANTE {
            get {
                return ResourceManager.GetString("BER_R744_SYSTEMVARIANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_SYSTEMVARIANTE_FAKTOR.
        /// </summary>
        public static string BER_R744_SYSTEMVARIANTE_FAKTOR {
            get {
                return ResourceManager.GetString("BER_R744_SYSTEMVARIANTE_FAKTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_R744_WEG.
        /// </summary>
        public static string BER_R744_WEG {
            get {
                return ResourceManager.GetString("BER_R744_WEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_ANTEILE.
        /// </summary>
        public static string BER_SE_ANTEILE {
            get {
                return ResourceManager.GetString("BER_SE_ANTEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_ANTEILZEILE.
        /// </summary>
        public static string BER_SE_ANTEILZEILE {
            get {
                return ResourceManager.GetString("BER_SE_ANTEILZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_KOPF_ERGEBNIS.
        /// </summary>
        public static string BER_SE_KOPF_ERGEBNIS {
            get {
                return ResourceManager.GetString("BER_SE_KOPF_ERGEBNIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_KOPF_NACHT.
        /// </summary>
        public static string BER_SE_KOPF_NACHT {
            get {
                return ResourceManager.GetString("BER_SE_KOPF_NACHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_KOPF_REGION.
        /// </summary>
        public static string BER_SE_KOPF_REGION {
            get {
                return ResourceManager.GetString("BER_SE_KOPF_REGION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_KOPF_SVORH.
        /// </summary>
        public static string BER_SE_KOPF_SVORH {
            get {
                return ResourceManager.GetString("BER_SE_KOPF_SVORH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_KOPF_SZUL.
        /// </summary>
        public static string BER_SE_KOPF_SZUL {
            get {
                return ResourceManager.GetString("BER_SE_KOPF_SZUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_KOPF_ZONE.
        /// </summary>
        public static string BER_SE_KOPF_ZONE {
            get {
                return ResourceManager.GetString("BER_SE_KOPF_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_NICHT_GEPFLEGT.
        /// </summary>
        public static string BER_SE_NICHT_GEPFLEGT {
            get {
                return ResourceManager.GetString("BER_SE_NICHT_GEPFLEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_UEBERSCHRIFT.
        /// </summary>
        public static string BER_SE_UEBERSCHRIFT {
            get {
                return ResourceManager.GetString("BER_SE_UEBERSCHRIFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SE_ZONENZEILE.
        /// </summary>
        public static string BER_SE_ZONENZEILE {
            get {
                return ResourceManager.GetString("BER_SE_ZONENZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ABGASVERLUST.
        /// </summary>
        public static string BER_SOR_ABGASVERLUST {
            get {
                return ResourceManager.GetString("BER_SOR_ABGASVERLUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ABWAERME_ANGEBOT.
        /// </summary>
        public static string BER_SOR_ABWAERME_ANGEBOT {
            get {
                return ResourceManager.GetString("BER_SOR_ABWAERME_ANGEBOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ABWAERME_NUTZUNGSGRAD.
        /// </summary>
        public static string BER_SOR_ABWAERME_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("BER_SOR_ABWAERME_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ABWAERME_UNGENUTZT.
        /// </summary>
        public static string BER_SOR_ABWAERME_UNGENUTZT {
            get {
                return ResourceManager.GetString("BER_SOR_ABWAERME_UNGENUTZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ANTRIEB.
        /// </summary>
        public static string BER_SOR_ANTRIEB {
            get {
                return ResourceManager.GetString("BER_SOR_ANTRIEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ANTRIEB_DIREKT.
        /// </summary>
        public static string BER_SOR_ANTRIEB_DIREKT {
            get {
                return ResourceManager.GetString("BER_SOR_ANTRIEB_DIREKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ANTRIEB_FEHL.
        /// </summary>
        public static string BER_SOR_ANTRIEB_FEHL {
            get {
                return ResourceManager.GetString("BER_SOR_ANTRIEB_FEHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ANTRIEB_MITNAHME.
        /// </summary>
        public static string BER_SOR_ANTRIEB_MITNAHME {
            get {
                return ResourceManager.GetString("BER_SOR_ANTRIEB_MITNAHME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ANTRIEB_PLAN.
        /// </summary>
        public static string BER_SOR_ANTRIEB_PLAN {
            get {
                return ResourceManager.GetString("BER_SOR_ANTRIEB_PLAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ANTRIEB_QUELLE.
        /// </summary>
        public static string BER_SOR_ANTRIEB_QUELLE {
            get {
                return ResourceManager.GetString("BER_SOR_ANTRIEB_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ANTRIEB_VERLUST.
        /// </summary>
        public static string BER_SOR_ANTRIEB_VERLUST {
            get {
                return ResourceManager.GetString("BER_SOR_ANTRIEB_VERLUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_ARBEITSZAHL.
        /// </summary>
        public static string BER_SOR_ARBEITSZAHL {
            get {
                return ResourceManager.GetString("BER_SOR_ARBEITSZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_BRENNERWIRKUNGSGRAD.
        /// </summary>
        public static string BER_SOR_BRENNERWIRKUNGSGRAD {
            get {
                return ResourceManager.GetString("BER_SOR_BRENNERWIRKUNGSGRAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_BRENNSTOFF.
        /// </summary>
        public static string BER_SOR_BRENNSTOFF {
            get {
                return ResourceManager.GetString("BER_SOR_BRENNSTOFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_DECKUNG.
        /// </summary>
        public static string BER_SOR_DECKUNG {
            get {
                return ResourceManager.GetString("BER_SOR_DECKUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_GRENZ_ABWAERME.
        /// </summary>
        public static string BER_SOR_GRENZ_ABWAERME {
            get {
                return ResourceManager.GetString("BER_SOR_GRENZ_ABWAERME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_GRENZ_ANSCHLUSS.
        /// </summary>
        public static string BER_SOR_GRENZ_ANSCHLUSS {
            get {
                return ResourceManager.GetString("BER_SOR_GRENZ_ANSCHLUSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_GRENZ_ANTRIEB.
        /// </summary>
        public static string BER_SOR_GRENZ_ANTRIEB {
            get {
                return ResourceManager.GetString("BER_SOR_GRENZ_ANTRIEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_GRENZ_KALTWASSER.
        /// </summary>
        public static string BER_SOR_GRENZ_KALTWASSER {
            get {
                return ResourceManager.GetString("BER_SOR_GRENZ_KALTWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_GRENZ_KUEHLWASSER.
        /// </summary>
        public static string BER_SOR_GRENZ_KUEHLWASSER {
            get {
                return ResourceManager.GetString("BER_SOR_GRENZ_KUEHLWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_GUE.
        /// </summary>
        public static string BER_SOR_GUE {
            get {
                return ResourceManager.GetString("BER_SOR_GUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_HILFSSTROM.
        /// </summary>
        public static string BER_SOR_HILFSSTROM {
            get {
                return ResourceManager.GetString("BER_SOR_HILFSSTROM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_KAELTE.
        /// </summary>
        public static string BER_SOR_KAELTE {
            get {
                return ResourceManager.GetString("BER_SOR_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_KENNLINIE.
        /// </summary>
        public static string BER_SOR_KENNLINIE {
            get {
                return ResourceManager.GetString("BER_SOR_KENNLINIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_KENNLINIE_ADSORPTION.
        /// </summary>
        public static string BER_SOR_KENNLINIE_ADSORPTION {
            get {
                return ResourceManager.GetString("BER_SOR_KENNLINIE_ADSORPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_KENNLINIE_NH3.
        /// </summary>
        public static string BER_SOR_KENNLINIE_NH3 {
            get {
                return ResourceManager.GetString("BER_SOR_KENNLINIE_NH3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_RUECKKUEHLUNG.
        /// </summary>
        public static string BER_SOR_RUECKKUEHLUNG {
            get {
                return ResourceManager.GetString("BER_SOR_RUECKKUEHLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_SPEICHER_ANTRIEB.
        /// </summary>
        public static string BER_SOR_SPEICHER_ANTRIEB {
            get {
                return ResourceManager.GetString("BER_SOR_SPEICHER_ANTRIEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_SPEICHER_KAELTE.
        /// </summary>
        public static string BER_SOR_SPEICHER_KAELTE {
            get {
                return ResourceManager.GetString("BER_SOR_SPEICHER_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_STARTS.
        /// </summary>
        public static string BER_SOR_STARTS {
            get {
                return ResourceManager.GetString("BER_SOR_STARTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_STUNDEN.
        /// </summary>
        public static string BER_SOR_STUNDEN {
            get {
                return ResourceManager.GetString("BER_SOR_STUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_TRAEGER.
        /// </summary>
        public static string BER_SOR_TRAEGER {
            get {
                return ResourceManager.GetString("BER_SOR_TRAEGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_WAERMEVERHAELTNIS.
        /// </summary>
        public static string BER_SOR_WAERMEVERHAELTNIS {
            get {
                return ResourceManager.GetString("BER_SOR_WAERMEVERHAELTNIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_WEG.
        /// </summary>
        public static string BER_SOR_WEG {
            get {
                return ResourceManager.GetString("BER_SOR_WEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_WEG_EXTERN.
        /// </summary>
        public static string BER_SOR_WEG_EXTERN {
            get {
                return ResourceManager.GetString("BER_SOR_WEG_EXTERN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_WEG_GEKOPPELT.
        /// </summary>
        public static string BER_SOR_WEG_GEKOPPELT {
            get {
                return ResourceManager.GetString("BER_SOR_WEG_GEKOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_SOR_WEG_MITNAHME.
        /// </summary>
        public static string BER_SOR_WEG_MITNAHME {
            get {
                return ResourceManager.GetString("BER_SOR_WEG_MITNAHME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_STAND_KOPF_STAMM.
        /// </summary>
        public static string BER_STAND_KOPF_STAMM {
            get {
                return ResourceManager.GetString("BER_STAND_KOPF_STAMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_STAND_KOPF_VARIANTE.
        /// </summary>
        public static string BER_STAND_KOPF_VARIANTE {
            get {
                return ResourceManager.GetString("BER_STAND_KOPF_VARIANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_TAB_FEHLER.
        /// </summary>
        public static string BER_TAB_FEHLER {
            get {
                return ResourceManager.GetString("BER_TAB_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_TAB_NEU_GERECHNET.
        /// </summary>
        public static string BER_TAB_NEU_GERECHNET {
            get {
                return ResourceManager.GetString("BER_TAB_NEU_GERECHNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_TAB_VERALTET.
        /// </summary>
        public static string BER_TAB_VERALTET {
            get {
                return ResourceManager.GetString("BER_TAB_VERALTET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_TAFEL_BIVALENZ.
        /// </summary>
        public static string BER_TAFEL_BIVALENZ {
            get {
                return ResourceManager.GetString("BER_TAFEL_BIVALENZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_TAFEL_KM_TEILLAST.
        /// </summary>
        public static string BER_TAFEL_KM_TEILLAST {
            get {
                return ResourceManager.GetString("BER_TAFEL_KM_TEILLAST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_WPR744_JAZ.
        /// </summary>
        public static string BER_WPR744_JAZ {
            get {
                return ResourceManager.GetString("BER_WPR744_JAZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_WPR744_JAZ_BRAUCHWASSER.
        /// </summary>
        public static string BER_WPR744_JAZ_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BER_WPR744_JAZ_BRAUCHWASSER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_WPR744_JAZ_HEIZUNG.
        /// </summary>
        public static string BER_WPR744_JAZ_HEIZUNG {
            get {
                return ResourceManager.GetString("BER_WPR744_JAZ_HEIZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_WPR744_JAZ_KOMBI.
        /// </summary>
        public static string BER_WPR744_JAZ_KOMBI {
            get {
                return ResourceManager.GetString("BER_WPR744_JAZ_KOMBI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_WPR744_JAZ_PROZESS.
        /// </summary>
        public static string BER_WPR744_JAZ_PROZESS {
            get {
                return ResourceManager.GetString("BER_WPR744_JAZ_PROZESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_WPR744_NICHT_ERREICHBAR.
        /// </summary>
        public static string BER_WPR744_NICHT_ERREICHBAR {
            get {
                return ResourceManager.GetString("BER_WPR744_NICHT_ERREICHBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge nach BER_WPR744_RUECKLAUF.
        /// </summary>
        public static string BER_WPR744_RUECKLAUF {
            get {
                return ResourceManager.GetString("BER_WPR744_RUECKLAUF", resourceCulture);
            }
        }
    }
}
