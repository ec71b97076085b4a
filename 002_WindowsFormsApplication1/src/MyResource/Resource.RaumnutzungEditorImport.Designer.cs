namespace WindowsFormsApplication1.MyResource {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen vorzunehmen, bearbeiten Sie die ResX-Datei und führen Sie ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_CSV_TXT_FORMAT {
            get {
                return ResourceManager.GetString("RNP_CSV_TXT_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_CSV_TXT_HINWEISE {
            get {
                return ResourceManager.GetString("RNP_CSV_TXT_HINWEISE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_CSV_TXT_KEINE_HINWEISE {
            get {
                return ResourceManager.GetString("RNP_CSV_TXT_KEINE_HINWEISE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_CSV_TXT_ZAEHLUNG {
            get {
                return ResourceManager.GetString("RNP_CSV_TXT_ZAEHLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_BTN_EINFUEGEN {
            get {
                return ResourceManager.GetString("RNP_ED_BTN_EINFUEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_FRAGE_KENNWERTE {
            get {
                return ResourceManager.GetString("RNP_ED_FRAGE_KENNWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_FRAGE_STUNDEN {
            get {
                return ResourceManager.GetString("RNP_ED_FRAGE_STUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_FRAGE_ZEILENBILD {
            get {
                return ResourceManager.GetString("RNP_ED_FRAGE_ZEILENBILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_GRUND_EINFUEGEN {
            get {
                return ResourceManager.GetString("RNP_ED_GRUND_EINFUEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_HINWEIS_KENNWERTE {
            get {
                return ResourceManager.GetString("RNP_ED_HINWEIS_KENNWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_HINWEIS_LEER {
            get {
                return ResourceManager.GetString("RNP_ED_HINWEIS_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_HINWEIS_LUFT {
            get {
                return ResourceManager.GetString("RNP_ED_HINWEIS_LUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_HINWEIS_STUNDEN {
            get {
                return ResourceManager.GetString("RNP_ED_HINWEIS_STUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_HINWEIS_ZEILENBILD {
            get {
                return ResourceManager.GetString("RNP_ED_HINWEIS_ZEILENBILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_KI_STUNDEN_ERL {
            get {
                return ResourceManager.GetString("RNP_ED_KI_STUNDEN_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_KI_WEG_ERL {
            get {
                return ResourceManager.GetString("RNP_ED_KI_WEG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_KI_WEG_NAME {
            get {
                return ResourceManager.GetString("RNP_ED_KI_WEG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_KI_ZEILENBILD_ERL {
            get {
                return ResourceManager.GetString("RNP_ED_KI_ZEILENBILD_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_LBL_EINFUEGEN {
            get {
                return ResourceManager.GetString("RNP_ED_LBL_EINFUEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_LBL_STUNDE {
            get {
                return ResourceManager.GetString("RNP_ED_LBL_STUNDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_LBL_TEPPICH {
            get {
                return ResourceManager.GetString("RNP_ED_LBL_TEPPICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_LBL_VORSCHAU {
            get {
                return ResourceManager.GetString("RNP_ED_LBL_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_LBL_WEG {
            get {
                return ResourceManager.GetString("RNP_ED_LBL_WEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_LBL_WOCHE {
            get {
                return ResourceManager.GetString("RNP_ED_LBL_WOCHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_MSG_ANZAHL {
            get {
                return ResourceManager.GetString("RNP_ED_MSG_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_MSG_WERT {
            get {
                return ResourceManager.GetString("RNP_ED_MSG_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_PH_EINFUEGEN {
            get {
                return ResourceManager.GetString("RNP_ED_PH_EINFUEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_TITEL {
            get {
                return ResourceManager.GetString("RNP_ED_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_TITEL_FRAGE {
            get {
                return ResourceManager.GetString("RNP_ED_TITEL_FRAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_TXT_BEZUG {
            get {
                return ResourceManager.GetString("RNP_ED_TXT_BEZUG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_TXT_NICHT_BELEGT {
            get {
                return ResourceManager.GetString("RNP_ED_TXT_NICHT_BELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_WEG_KENNWERTE {
            get {
                return ResourceManager.GetString("RNP_ED_WEG_KENNWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_WEG_STUNDEN {
            get {
                return ResourceManager.GetString("RNP_ED_WEG_STUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_ED_WEG_ZEILENBILD {
            get {
                return ResourceManager.GetString("RNP_ED_WEG_ZEILENBILD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_AUFTEILEN {
            get {
                return ResourceManager.GetString("RNP_FRAGE_AUFTEILEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_BLEIBT {
            get {
                return ResourceManager.GetString("RNP_FRAGE_BLEIBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_ERSETZT {
            get {
                return ResourceManager.GetString("RNP_FRAGE_ERSETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_KATEGORIE_LOESCHEN {
            get {
                return ResourceManager.GetString("RNP_FRAGE_KATEGORIE_LOESCHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_NAME {
            get {
                return ResourceManager.GetString("RNP_FRAGE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_OHNE_WERTE {
            get {
                return ResourceManager.GetString("RNP_FRAGE_OHNE_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_PROFIL_LOESCHEN {
            get {
                return ResourceManager.GetString("RNP_FRAGE_PROFIL_LOESCHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_PROFIL_ZUORDNUNG {
            get {
                return ResourceManager.GetString("RNP_FRAGE_PROFIL_ZUORDNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("RNP_FRAGE_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_UEBERNIMMT {
            get {
                return ResourceManager.GetString("RNP_FRAGE_UEBERNIMMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_UNBEHEIZT {
            get {
                return ResourceManager.GetString("RNP_FRAGE_UNBEHEIZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_ZEILE {
            get {
                return ResourceManager.GetString("RNP_FRAGE_ZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_FRAGE_ZUORDNUNG_LOESCHEN {
            get {
                return ResourceManager.GetString("RNP_FRAGE_ZUORDNUNG_LOESCHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUND_OHNE_WAHL {
            get {
                return ResourceManager.GetString("RNP_GRUND_OHNE_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUND_OHNE_WERTE {
            get {
                return ResourceManager.GetString("RNP_GRUND_OHNE_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_BEHERBERGUNG {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_BEHERBERGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_BILDUNG {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_BILDUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_BUERO {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_BUERO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_GASTRONOMIE {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_GASTRONOMIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_GESUNDHEIT {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_GESUNDHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_HALLEN {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_HALLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_HANDEL {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_HANDEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_KULTUR {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_KULTUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_NEBENFLAECHEN {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_NEBENFLAECHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_PARKEN {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_PARKEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_SPORT {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_SPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_GRUPPE_WOHNEN {
            get {
                return ResourceManager.GetString("RNP_GRUPPE_WOHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_AUS_DATEI {
            get {
                return ResourceManager.GetString("RNP_IMP_AUS_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_DATEI {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_GBXML_RAUMTYP {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_GBXML_RAUMTYP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_GELERNT {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_GELERNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_GEMISCHT {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_GEMISCHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_HAND {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_HAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_IFC_KATEGORIE {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_IFC_KATEGORIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_IFC_KLASSIFIKATION {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_IFC_KLASSIFIKATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_IFC_LANGNAME {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_IFC_LANGNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_KUECHEN {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_KUECHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_MEHRHEIT {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_MEHRHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_NAME {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_NICHTWOHN {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_NICHTWOHN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_RAUMART {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_RAUMART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_VOREINSTELLUNG {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_VOREINSTELLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_BEGR_WOHNGEBAEUDE {
            get {
                return ResourceManager.GetString("RNP_IMP_BEGR_WOHNGEBAEUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_EINZONE_SETZEN {
            get {
                return ResourceManager.GetString("RNP_IMP_EINZONE_SETZEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_EINZONE_VORGABE_ART {
            get {
                return ResourceManager.GetString("RNP_IMP_EINZONE_VORGABE_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_EINZONE_VORSCHLAG {
            get {
                return ResourceManager.GetString("RNP_IMP_EINZONE_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_NICHT_IM_KATALOG {
            get {
                return ResourceManager.GetString("RNP_IMP_NICHT_IM_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_OHNE_KENNWERT {
            get {
                return ResourceManager.GetString("RNP_IMP_OHNE_KENNWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_PROFIL_NUMMER {
            get {
                return ResourceManager.GetString("RNP_IMP_PROFIL_NUMMER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_DATEI {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_DATEI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_DIN {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_DIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_GESPEICHERT {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_HAND {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_HAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_IFC {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_IFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_RAUMPROFIL {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_RAUMPROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_RAUMPROFIL_MEHRHEIT {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_RAUMPROFIL_MEHRHEIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_RAUMPROFIL_OFFEN {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_RAUMPROFIL_OFFEN", resourceCulture);
            }
        }

        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_RAUMPROFIL_VORSCHLAG {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_RAUMPROFIL_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_RAUMTYP {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_RAUMTYP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_VORGABE_ART {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_VORGABE_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_QUELLE_VORGABE_DIN {
            get {
                return ResourceManager.GetString("RNP_IMP_QUELLE_VORGABE_DIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_IMP_UND {
            get {
                return ResourceManager.GetString("RNP_IMP_UND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_KATEGORIE_ERL {
            get {
                return ResourceManager.GetString("RNP_KI_KATEGORIE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_KATEGORIE_NAME {
            get {
                return ResourceManager.GetString("RNP_KI_KATEGORIE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_LUFT_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("RNP_KI_LUFT_EINHEIT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_LUFT_EINHEIT_FALSCH {
            get {
                return ResourceManager.GetString("RNP_KI_LUFT_EINHEIT_FALSCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_LUFT_ERL {
            get {
                return ResourceManager.GetString("RNP_KI_LUFT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_OHNE_BLATT {
            get {
                return ResourceManager.GetString("RNP_KI_OHNE_BLATT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_PROFILWERT_ERL {
            get {
                return ResourceManager.GetString("RNP_KI_PROFILWERT_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_WOCHE_ERL {
            get {
                return ResourceManager.GetString("RNP_KI_WOCHE_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_ZUORDNUNG_ERL {
            get {
                return ResourceManager.GetString("RNP_KI_ZUORDNUNG_ERL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_KI_ZUORDNUNG_NAME {
            get {
                return ResourceManager.GetString("RNP_KI_ZUORDNUNG_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_AKTIONEN {
            get {
                return ResourceManager.GetString("RNP_LBL_AKTIONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ART {
            get {
                return ResourceManager.GetString("RNP_LBL_ART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ART_DIN {
            get {
                return ResourceManager.GetString("RNP_LBL_ART_DIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ART_EIGEN {
            get {
                return ResourceManager.GetString("RNP_LBL_ART_EIGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ART_EPOS {
            get {
                return ResourceManager.GetString("RNP_LBL_ART_EPOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_BELEUCHTUNG {
            get {
                return ResourceManager.GetString("RNP_LBL_BELEUCHTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_BELEUCHTUNG_ANTEIL {
            get {
                return ResourceManager.GetString("RNP_LBL_BELEUCHTUNG_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("RNP_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_BETRIEB_BIS {
            get {
                return ResourceManager.GetString("RNP_LBL_BETRIEB_BIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_BETRIEB_VON {
            get {
                return ResourceManager.GetString("RNP_LBL_BETRIEB_VON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_BLATT {
            get {
                return ResourceManager.GetString("RNP_LBL_BLATT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_EDITIERBAR {
            get {
                return ResourceManager.GetString("RNP_LBL_EDITIERBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_EDITOR {
            get {
                return ResourceManager.GetString("RNP_LBL_EDITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_EDITOR_TITEL {
            get {
                return ResourceManager.GetString("RNP_LBL_EDITOR_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_EIGEN {
            get {
                return ResourceManager.GetString("RNP_LBL_EIGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_FEIERTAGE {
            get {
                return ResourceManager.GetString("RNP_LBL_FEIERTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_FENSTER {
            get {
                return ResourceManager.GetString("RNP_LBL_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_GERAETE {
            get {
                return ResourceManager.GetString("RNP_LBL_GERAETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_GERAETE_ANTEIL {
            get {
                return ResourceManager.GetString("RNP_LBL_GERAETE_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_GERAETE_AUSSERHALB {
            get {
                return ResourceManager.GetString("RNP_LBL_GERAETE_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_GRUPPE_LASTEN {
            get {
                return ResourceManager.GetString("RNP_LBL_GRUPPE_LASTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_GRUPPE_LUFT {
            get {
                return ResourceManager.GetString("RNP_LBL_GRUPPE_LUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_GRUPPE_SOLL {
            get {
                return ResourceManager.GetString("RNP_LBL_GRUPPE_SOLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_GRUPPE_ZEIT {
            get {
                return ResourceManager.GetString("RNP_LBL_GRUPPE_ZEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_HEIZ_AUS {
            get {
                return ResourceManager.GetString("RNP_LBL_HEIZ_AUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_HEIZ_AUSSERHALB {
            get {
                return ResourceManager.GetString("RNP_LBL_HEIZ_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_HEIZ_SOLL {
            get {
                return ResourceManager.GetString("RNP_LBL_HEIZ_SOLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_KATALOG {
            get {
                return ResourceManager.GetString("RNP_LBL_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_KEINE {
            get {
                return ResourceManager.GetString("RNP_LBL_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_KUEHL_AUS {
            get {
                return ResourceManager.GetString("RNP_LBL_KUEHL_AUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_KUEHL_AUSSERHALB {
            get {
                return ResourceManager.GetString("RNP_LBL_KUEHL_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_KUEHL_SOLL {
            get {
                return ResourceManager.GetString("RNP_LBL_KUEHL_SOLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_LUFT {
            get {
                return ResourceManager.GetString("RNP_LBL_LUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_LUFT_AUSSERHALB {
            get {
                return ResourceManager.GetString("RNP_LBL_LUFT_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_LUFT_EINHEIT {
            get {
                return ResourceManager.GetString("RNP_LBL_LUFT_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_LUFT_PERSON {
            get {
                return ResourceManager.GetString("RNP_LBL_LUFT_PERSON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_MIT_WERTEN {
            get {
                return ResourceManager.GetString("RNP_LBL_MIT_WERTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_NAME {
            get {
                return ResourceManager.GetString("RNP_LBL_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_NUMMER {
            get {
                return ResourceManager.GetString("RNP_LBL_NUMMER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_NUTZUNG_BIS {
            get {
                return ResourceManager.GetString("RNP_LBL_NUTZUNG_BIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_NUTZUNG_VON {
            get {
                return ResourceManager.GetString("RNP_LBL_NUTZUNG_VON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_NUTZUNG_VORSCHLAG {
            get {
                return ResourceManager.GetString("RNP_LBL_NUTZUNG_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_PERSONEN_ANTEIL {
            get {
                return ResourceManager.GetString("RNP_LBL_PERSONEN_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_PERSONEN_AUSSERHALB {
            get {
                return ResourceManager.GetString("RNP_LBL_PERSONEN_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_PERSONEN_FLAECHE {
            get {
                return ResourceManager.GetString("RNP_LBL_PERSONEN_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_PERSONEN_WAERME {
            get {
                return ResourceManager.GetString("RNP_LBL_PERSONEN_WAERME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_PROFIL {
            get {
                return ResourceManager.GetString("RNP_LBL_PROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_QUELLE {
            get {
                return ResourceManager.GetString("RNP_LBL_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_REITER_KATALOG {
            get {
                return ResourceManager.GetString("RNP_LBL_REITER_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_REITER_ZUORDNUNG {
            get {
                return ResourceManager.GetString("RNP_LBL_REITER_ZUORDNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_SCHLUESSEL {
            get {
                return ResourceManager.GetString("RNP_LBL_SCHLUESSEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("RNP_LBL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_SEG_KENNWERTE {
            get {
                return ResourceManager.GetString("RNP_LBL_SEG_KENNWERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_SP_KENNZEICHEN {
            get {
                return ResourceManager.GetString("RNP_LBL_SP_KENNZEICHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_SP_PROFIL {
            get {
                return ResourceManager.GetString("RNP_LBL_SP_PROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_STUNDEN {
            get {
                return ResourceManager.GetString("RNP_LBL_STUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_SUCHE {
            get {
                return ResourceManager.GetString("RNP_LBL_SUCHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_TAGESART_FREI {
            get {
                return ResourceManager.GetString("RNP_LBL_TAGESART_FREI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_TAGESART_WERKTAG {
            get {
                return ResourceManager.GetString("RNP_LBL_TAGESART_WERKTAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_TAGE_JAHR {
            get {
                return ResourceManager.GetString("RNP_LBL_TAGE_JAHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_UEBERNAHME {
            get {
                return ResourceManager.GetString("RNP_LBL_UEBERNAHME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_VORSCHAU {
            get {
                return ResourceManager.GetString("RNP_LBL_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_VORSCHAU_GROESSE {
            get {
                return ResourceManager.GetString("RNP_LBL_VORSCHAU_GROESSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_WERT {
            get {
                return ResourceManager.GetString("RNP_LBL_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_WOCHE {
            get {
                return ResourceManager.GetString("RNP_LBL_WOCHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_WOCHENTAGE {
            get {
                return ResourceManager.GetString("RNP_LBL_WOCHENTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ZEILE {
            get {
                return ResourceManager.GetString("RNP_LBL_ZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ZEILENBILD {
            get {
                return ResourceManager.GetString("RNP_LBL_ZEILENBILD", resourceCulture);
            }
        }

        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ZUART_DIN {
            get {
                return ResourceManager.GetString("RNP_LBL_ZUART_DIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Lokalisiert eine &lt;data&gt; des Typs System.String.
        /// </summary>
        public static string RNP_LBL_ZUART_GBXML {
            get {
                return ResourceManager.GetString("RNP_LBL_ZUART_GBXML", resourceCulture);
            }
        }
    }
}
