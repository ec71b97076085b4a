namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        public static string ZPG_WARN_TYPTAGE_FAKTOR_NULL {
            get {
                return ResourceManager.GetString("ZPG_WARN_TYPTAGE_FAKTOR_NULL", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_TYPTAGE_FERIEN_OHNE_WIRKUNG {
            get {
                return ResourceManager.GetString("ZPG_WARN_TYPTAGE_FERIEN_OHNE_WIRKUNG", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_TYPTAGE_OHNE_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_WARN_TYPTAGE_OHNE_TAGESGANG", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_TYPTAGE_SKALIERUNG {
            get {
                return ResourceManager.GetString("ZPG_WARN_TYPTAGE_SKALIERUNG", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_WOCHENFAKTOREN_SUMME {
            get {
                return ResourceManager.GetString("ZPG_WARN_WOCHENFAKTOREN_SUMME", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_ZIRKULATION_GROSS {
            get {
                return ResourceManager.GetString("ZPG_WARN_ZIRKULATION_GROSS", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_ZIRKULATION_NICHT_IN_Z1 {
            get {
                return ResourceManager.GetString("ZPG_WARN_ZIRKULATION_NICHT_IN_Z1", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_ZIRKULATION_OHNE_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_WARN_ZIRKULATION_OHNE_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_ZIRKULATION_OHNE_ZONE {
            get {
                return ResourceManager.GetString("ZPG_WARN_ZIRKULATION_OHNE_ZONE", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_ZIRKULATION_ZONE_OHNE_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_WARN_ZIRKULATION_ZONE_OHNE_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_WIRKUNG_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_WIRKUNG_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string ZPG_WIRKUNG_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_WIRKUNG_JAHRESREIHE", resourceCulture);
            }
        }
        
        public static string ZPG_WIRKUNG_SIMULATION {
            get {
                return ResourceManager.GetString("ZPG_WIRKUNG_SIMULATION", resourceCulture);
            }
        }
        
        public static string ZPG_WIRKUNG_SUMME {
            get {
                return ResourceManager.GetString("ZPG_WIRKUNG_SUMME", resourceCulture);
            }
        }
        
        public static string ZPG_WIRKUNG_TITEL {
            get {
                return ResourceManager.GetString("ZPG_WIRKUNG_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_WIRKUNG_VERTEILUNG {
            get {
                return ResourceManager.GetString("ZPG_WIRKUNG_VERTEILUNG", resourceCulture);
            }
        }
        
        public static string ZPG_WOHNUNGEN_SUMME {
            get {
                return ResourceManager.GetString("ZPG_WOHNUNGEN_SUMME", resourceCulture);
            }
        }
        
        public static string ZPG_WOHNUNGEN_SUMME_WE {
            get {
                return ResourceManager.GetString("ZPG_WOHNUNGEN_SUMME_WE", resourceCulture);
            }
        }
        
        public static string ZPG_ZEITSTRUKTUR_ANGEPASST {
            get {
                return ResourceManager.GetString("ZPG_ZEITSTRUKTUR_ANGEPASST", resourceCulture);
            }
        }
        
        public static string ZPG_ZEITSTRUKTUR_GLEICH {
            get {
                return ResourceManager.GetString("ZPG_ZEITSTRUKTUR_GLEICH", resourceCulture);
            }
        }
        
        public static string ZPG_ZEITSTRUKTUR_PROFIL {
            get {
                return ResourceManager.GetString("ZPG_ZEITSTRUKTUR_PROFIL", resourceCulture);
            }
        }
        
        public static string ZPG_ZEITSTRUKTUR_PROFIL_OHNE {
            get {
                return ResourceManager.GetString("ZPG_ZEITSTRUKTUR_PROFIL_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_ZIRK_METHODE_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_ZIRK_METHODE_ANTEIL", resourceCulture);
            }
        }
        
        public static string ZPG_ZIRK_METHODE_FLAECHE {
            get {
                return ResourceManager.GetString("ZPG_ZIRK_METHODE_FLAECHE", resourceCulture);
            }
        }
        
        public static string ZPG_ZIRK_METHODE_LAENGE {
            get {
                return ResourceManager.GetString("ZPG_ZIRK_METHODE_LAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_ZONE_KOPIE {
            get {
                return ResourceManager.GetString("ZPG_ZONE_KOPIE", resourceCulture);
            }
        }
        
        public static string ZPG_ZONE_NAME_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_ZONE_NAME_VORGABE", resourceCulture);
            }
        }
        
        public static string ZPG_ZONE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_ZONE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_ANGELEGT {
            get {
                return ResourceManager.GetString("ZPG_ZR_ANGELEGT", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_ANLEGEN {
            get {
                return ResourceManager.GetString("ZPG_ZR_ANLEGEN", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_ZR_ANZAHL", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_ANZAHL_EINS {
            get {
                return ResourceManager.GetString("ZPG_ZR_ANZAHL_EINS", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_DAUER {
            get {
                return ResourceManager.GetString("ZPG_ZR_DAUER", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_EIGEN {
            get {
                return ResourceManager.GetString("ZPG_ZR_EIGEN", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_ZR_FEHLT", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_ZR_HINWEIS", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_KATEGORIE {
            get {
                return ResourceManager.GetString("ZPG_ZR_KATEGORIE", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_KNOPF {
            get {
                return ResourceManager.GetString("ZPG_ZR_KNOPF", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_LEER {
            get {
                return ResourceManager.GetString("ZPG_ZR_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_NAME {
            get {
                return ResourceManager.GetString("ZPG_ZR_NAME", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_NEU_TITEL {
            get {
                return ResourceManager.GetString("ZPG_ZR_NEU_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SCHLIESSEN {
            get {
                return ResourceManager.GetString("ZPG_ZR_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SCHLOSS {
            get {
                return ResourceManager.GetString("ZPG_ZR_SCHLOSS", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("ZPG_ZR_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SP_LITER {
            get {
                return ResourceManager.GetString("ZPG_ZR_SP_LITER", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SP_LMIN {
            get {
                return ResourceManager.GetString("ZPG_ZR_SP_LMIN", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SP_MIN {
            get {
                return ResourceManager.GetString("ZPG_ZR_SP_MIN", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SP_REGEL {
            get {
                return ResourceManager.GetString("ZPG_ZR_SP_REGEL", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_SP_TEMP {
            get {
                return ResourceManager.GetString("ZPG_ZR_SP_TEMP", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_TEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_ZR_TEMPERATUR", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_TITEL {
            get {
                return ResourceManager.GetString("ZPG_ZR_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_ZR_VOLUMENSTROM {
            get {
                return ResourceManager.GetString("ZPG_ZR_VOLUMENSTROM", resourceCulture);
            }
        }
    }
}
