namespace WindowsFormsApplication1.MyResource
{
    public partial class Resource
    {
        public static string RNP_LBL_ZUART_HOTTCAD
        {
            get
            {
                return ResourceManager.GetString("RNP_LBL_ZUART_HOTTCAD", resourceCulture);
            }
        }
        public static string RNP_LBL_ZUART_IFC
        {
            get
            {
                return ResourceManager.GetString("RNP_LBL_ZUART_IFC", resourceCulture);
            }
        }
        public static string RNP_LBL_ZUART_IFC_KATEGORIE
        {
            get
            {
                return ResourceManager.GetString("RNP_LBL_ZUART_IFC_KATEGORIE", resourceCulture);
            }
        }
        public static string RNP_LBL_ZUART_RAUMNAME
        {
            get
            {
                return ResourceManager.GetString("RNP_LBL_ZUART_RAUMNAME", resourceCulture);
            }
        }
        public static string RNP_MEHRDEUTIG_HINWEIS
        {
            get
            {
                return ResourceManager.GetString("RNP_MEHRDEUTIG_HINWEIS", resourceCulture);
            }
        }
        public static string RNP_MEHRDEUTIG_KANDIDATEN
        {
            get
            {
                return ResourceManager.GetString("RNP_MEHRDEUTIG_KANDIDATEN", resourceCulture);
            }
        }
        public static string RNP_MEHRDEUTIG_LEER
        {
            get
            {
                return ResourceManager.GetString("RNP_MEHRDEUTIG_LEER", resourceCulture);
            }
        }
        public static string RNP_MEHRDEUTIG_TITEL
        {
            get
            {
                return ResourceManager.GetString("RNP_MEHRDEUTIG_TITEL", resourceCulture);
            }
        }
        public static string RNP_MEHRDEUTIG_VOREINSTELLUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_MEHRDEUTIG_VOREINSTELLUNG", resourceCulture);
            }
        }
        public static string RNP_MSG_HERKUNFT_PROFIL
        {
            get
            {
                return ResourceManager.GetString("RNP_MSG_HERKUNFT_PROFIL", resourceCulture);
            }
        }
        public static string RNP_NW_ART_DOPPELT
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_ART_DOPPELT", resourceCulture);
            }
        }
        public static string RNP_NW_ART_OHNE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_ART_OHNE", resourceCulture);
            }
        }
        public static string RNP_NW_ART_SONST
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_ART_SONST", resourceCulture);
            }
        }
        public static string RNP_NW_ART_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_ART_UNBEKANNT", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_ABBRECHEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_ABBRECHEN", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_CSV
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_CSV", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_EINLESEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_EINLESEN", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_ENTFERNEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_ENTFERNEN", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_JA
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_JA", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_NEIN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_NEIN", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_PROJEKT
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_PROJEKT", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_UEBERNEHMEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        public static string RNP_NW_BTN_VORLAGE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_BTN_VORLAGE", resourceCulture);
            }
        }
        public static string RNP_NW_DLG_CSV
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_DLG_CSV", resourceCulture);
            }
        }
        public static string RNP_NW_DLG_VORLAGE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_DLG_VORLAGE", resourceCulture);
            }
        }
        public static string RNP_NW_FRAGE_ENTFERNEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_FRAGE_ENTFERNEN", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_ABWEICHUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_ABWEICHUNG", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_ART
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_ART", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_DATEI
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_DATEI", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_GRUND
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_GRUND", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_HINWEISE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_HINWEISE", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_NUMMER
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_NUMMER", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_PROFIL
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_PROFIL", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_STAND
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_STAND", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_TITEL
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_TITEL", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_TREFFER
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_TREFFER", resourceCulture);
            }
        }
        public static string RNP_NW_LBL_UEBERSCHREIBEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_LBL_UEBERSCHREIBEN", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_ABGELEHNT
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_ABGELEHNT", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_DOPPELT
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_DOPPELT", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_ENTFERNT
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_ENTFERNT", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_ERGEBNIS
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_ERGEBNIS", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_KEINE_DIN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_KEINE_DIN", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_NICHTS
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_NICHTS", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_OHNE_WERTE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_OHNE_WERTE", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_UNBEKANNT", resourceCulture);
            }
        }
        public static string RNP_NW_MSG_VORLAGE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_MSG_VORLAGE", resourceCulture);
            }
        }
        public static string RNP_NW_SPERRE_DATEI
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_SPERRE_DATEI", resourceCulture);
            }
        }
        public static string RNP_NW_SPERRE_KEINE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_SPERRE_KEINE", resourceCulture);
            }
        }
        public static string RNP_NW_STAND_EINGELESEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_STAND_EINGELESEN", resourceCulture);
            }
        }
        public static string RNP_NW_STAND_LEER
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_STAND_LEER", resourceCulture);
            }
        }
        public static string RNP_NW_STAND_VORHANDEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_STAND_VORHANDEN", resourceCulture);
            }
        }
        public static string RNP_NW_TXT_HINWEIS
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_TXT_HINWEIS", resourceCulture);
            }
        }
        public static string RNP_NW_TXT_KEINE_HINWEISE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_TXT_KEINE_HINWEISE", resourceCulture);
            }
        }
        public static string RNP_NW_TXT_OHNE_DATEI
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_TXT_OHNE_DATEI", resourceCulture);
            }
        }
        public static string RNP_NW_TXT_SPALTEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_TXT_SPALTEN", resourceCulture);
            }
        }
        public static string RNP_NW_TXT_UEBERSPRINGEN
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_TXT_UEBERSPRINGEN", resourceCulture);
            }
        }
        public static string RNP_NW_TXT_VORLAGE
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_TXT_VORLAGE", resourceCulture);
            }
        }
        public static string RNP_NW_TXT_ZAEHLUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_NW_TXT_ZAEHLUNG", resourceCulture);
            }
        }
        public static string RNP_PD_BESCHREIBUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BESCHREIBUNG", resourceCulture);
            }
        }
        public static string RNP_PD_BESCHREIBUNG_LUX
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BESCHREIBUNG_LUX", resourceCulture);
            }
        }
        public static string RNP_PD_BTN_BLATT
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BTN_BLATT", resourceCulture);
            }
        }
        public static string RNP_PD_BTN_ERGAENZEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BTN_ERGAENZEN", resourceCulture);
            }
        }
        public static string RNP_PD_BTN_ERSETZEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BTN_ERSETZEN", resourceCulture);
            }
        }
        public static string RNP_PD_BTN_IMPORT
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BTN_IMPORT", resourceCulture);
            }
        }
        public static string RNP_PD_BTN_SCHLIESSEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        public static string RNP_PD_BTN_UEBERNEHMEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        public static string RNP_PD_ERGEBNIS
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_ERGEBNIS", resourceCulture);
            }
        }
        public static string RNP_PD_GRUND_ALLE_DA
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_GRUND_ALLE_DA", resourceCulture);
            }
        }
        public static string RNP_PD_GRUND_BESCHAEFTIGT
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_GRUND_BESCHAEFTIGT", resourceCulture);
            }
        }
        public static string RNP_PD_GRUND_KEINE
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_GRUND_KEINE", resourceCulture);
            }
        }
        public static string RNP_PD_HINWEIS_HERKUNFT
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_HINWEIS_HERKUNFT", resourceCulture);
            }
        }
        public static string RNP_PD_HINWEIS_ZUORDNUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_HINWEIS_ZUORDNUNG", resourceCulture);
            }
        }
        public static string RNP_PD_KATEGORIE
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_KATEGORIE", resourceCulture);
            }
        }
        public static string RNP_PD_KATEGORIE_VORHANDEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_KATEGORIE_VORHANDEN", resourceCulture);
            }
        }
        public static string RNP_PD_KEINE
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_KEINE", resourceCulture);
            }
        }
        public static string RNP_PD_MELDUNGEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MELDUNGEN", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_ABSENKUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_ABSENKUNG", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_ABWEICHEND
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_ABWEICHEND", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_BEGRENZT
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_BEGRENZT", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_BELEUCHTUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_BELEUCHTUNG", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_LUFT_PERSON
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_LUFT_PERSON", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_OHNE_NUMMER
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_OHNE_NUMMER", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_PERSONEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_PERSONEN", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_PERSONENZAHL
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_PERSONENZAHL", resourceCulture);
            }
        }
        public static string RNP_PD_MSG_ZUORDNUNG_GELOEST
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_MSG_ZUORDNUNG_GELOEST", resourceCulture);
            }
        }
        public static string RNP_PD_NAME_OHNE
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_NAME_OHNE", resourceCulture);
            }
        }
        public static string RNP_PD_QUELLE
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_QUELLE", resourceCulture);
            }
        }
        public static string RNP_PD_SP_NAME
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_SP_NAME", resourceCulture);
            }
        }
        public static string RNP_PD_SP_NUMMER
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_SP_NUMMER", resourceCulture);
            }
        }
        public static string RNP_PD_SP_STAND
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_SP_STAND", resourceCulture);
            }
        }
        public static string RNP_PD_SP_WERTE
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_SP_WERTE", resourceCulture);
            }
        }
        public static string RNP_PD_SP_ZONEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_SP_ZONEN", resourceCulture);
            }
        }
        public static string RNP_PD_STAND_NEU
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_STAND_NEU", resourceCulture);
            }
        }
        public static string RNP_PD_STAND_VORHANDEN
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_STAND_VORHANDEN", resourceCulture);
            }
        }
        public static string RNP_PD_TOOLTIP
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_TOOLTIP", resourceCulture);
            }
        }
        public static string RNP_PD_UEBERSCHRIFT
        {
            get
            {
                return ResourceManager.GetString("RNP_PD_UEBERSCHRIFT", resourceCulture);
            }
        }
        public static string RNP_TXT_AUSGELIEFERT
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_AUSGELIEFERT", resourceCulture);
            }
        }
        public static string RNP_TXT_BLATT_UNTER
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_BLATT_UNTER", resourceCulture);
            }
        }
        public static string RNP_TXT_EINGELESEN
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_EINGELESEN", resourceCulture);
            }
        }
        public static string RNP_TXT_EINGELESEN_AUS
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_EINGELESEN_AUS", resourceCulture);
            }
        }
        public static string RNP_TXT_GELERNT
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_GELERNT", resourceCulture);
            }
        }
        public static string RNP_TXT_HINWEIS_BELEGUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_HINWEIS_BELEGUNG", resourceCulture);
            }
        }
        public static string RNP_TXT_HINWEIS_FREIERTAG
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_HINWEIS_FREIERTAG", resourceCulture);
            }
        }
        public static string RNP_TXT_HINWEIS_GANZTAGS
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_HINWEIS_GANZTAGS", resourceCulture);
            }
        }
        public static string RNP_TXT_HINWEIS_HOEHE
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_HINWEIS_HOEHE", resourceCulture);
            }
        }
        public static string RNP_TXT_HINWEIS_STUNDEN
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_HINWEIS_STUNDEN", resourceCulture);
            }
        }
        public static string RNP_TXT_KATEGORIE_LEER
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_KATEGORIE_LEER", resourceCulture);
            }
        }
        public static string RNP_TXT_KEIN_PROFIL
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_KEIN_PROFIL", resourceCulture);
            }
        }
        public static string RNP_TXT_LEER
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_LEER", resourceCulture);
            }
        }
        public static string RNP_TXT_NENNWERT
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_NENNWERT", resourceCulture);
            }
        }
        public static string RNP_TXT_NICHT_BELEGT
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_NICHT_BELEGT", resourceCulture);
            }
        }
        public static string RNP_TXT_NUTZUNGSTAGE
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_NUTZUNGSTAGE", resourceCulture);
            }
        }
        public static string RNP_TXT_NUTZUNGSTAGE_FERIEN
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_NUTZUNGSTAGE_FERIEN", resourceCulture);
            }
        }
        public static string RNP_TXT_OHNE_TABELLEN
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_OHNE_TABELLEN", resourceCulture);
            }
        }
        public static string RNP_TXT_OHNE_WAHL
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_OHNE_WAHL", resourceCulture);
            }
        }
        public static string RNP_TXT_OHNE_WERTE
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_OHNE_WERTE", resourceCulture);
            }
        }
        public static string RNP_TXT_OHNE_WERTE_KURZ
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_OHNE_WERTE_KURZ", resourceCulture);
            }
        }
        public static string RNP_TXT_SOFORT
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_SOFORT", resourceCulture);
            }
        }
        public static string RNP_TXT_TAGE_KURZ
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_TAGE_KURZ", resourceCulture);
            }
        }
        public static string RNP_TXT_UEBERNAHME_OK
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_UEBERNAHME_OK", resourceCulture);
            }
        }
        public static string RNP_TXT_UEBERNOMMEN
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_UEBERNOMMEN", resourceCulture);
            }
        }
        public static string RNP_TXT_VOREINSTELLUNG
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_VOREINSTELLUNG", resourceCulture);
            }
        }
        public static string RNP_TXT_ZONENKOPF
        {
            get
            {
                return ResourceManager.GetString("RNP_TXT_ZONENKOPF", resourceCulture);
            }
        }
        public static string RNZ_MSG_NICHT_BEREIT
        {
            get
            {
                return ResourceManager.GetString("RNZ_MSG_NICHT_BEREIT", resourceCulture);
            }
        }
        public static string RNZ_MSG_NICHT_GELERNT
        {
            get
            {
                return ResourceManager.GetString("RNZ_MSG_NICHT_GELERNT", resourceCulture);
            }
        }
        public static string RNZ_MSG_NICHT_MEHRDEUTIG
        {
            get
            {
                return ResourceManager.GetString("RNZ_MSG_NICHT_MEHRDEUTIG", resourceCulture);
            }
        }
        public static string SAMA_BLATT_HINWEIS
        {
            get
            {
                return ResourceManager.GetString("SAMA_BLATT_HINWEIS", resourceCulture);
            }
        }
        public static string SAMA_BLATT_UNTER
        {
            get
            {
                return ResourceManager.GetString("SAMA_BLATT_UNTER", resourceCulture);
            }
        }
        public static string SAMA_EINHEIT_EINS
        {
            get
            {
                return ResourceManager.GetString("SAMA_EINHEIT_EINS", resourceCulture);
            }
        }
        public static string SAMA_EINHEIT_MEHR
        {
            get
            {
                return ResourceManager.GetString("SAMA_EINHEIT_MEHR", resourceCulture);
            }
        }
        public static string SAMA_ERKL
        {
            get
            {
                return ResourceManager.GetString("SAMA_ERKL", resourceCulture);
            }
        }
        public static string SAMA_FERTIG
        {
            get
            {
                return ResourceManager.GetString("SAMA_FERTIG", resourceCulture);
            }
        }
        public static string SAMA_GRUND_BESTEHT
        {
            get
            {
                return ResourceManager.GetString("SAMA_GRUND_BESTEHT", resourceCulture);
            }
        }
        public static string SAMA_GRUND_GEBAEUDEART
        {
            get
            {
                return ResourceManager.GetString("SAMA_GRUND_GEBAEUDEART", resourceCulture);
            }
        }
        public static string SAMA_GRUND_NAME
        {
            get
            {
                return ResourceManager.GetString("SAMA_GRUND_NAME", resourceCulture);
            }
        }
        public static string SAMA_GRUND_STATT
        {
            get
            {
                return ResourceManager.GetString("SAMA_GRUND_STATT", resourceCulture);
            }
        }
        public static string SAMA_GRUPPE_GEBAEUDEART
        {
            get
            {
                return ResourceManager.GetString("SAMA_GRUPPE_GEBAEUDEART", resourceCulture);
            }
        }
        public static string SAMA_GRUPPE_NUTZUNG
        {
            get
            {
                return ResourceManager.GetString("SAMA_GRUPPE_NUTZUNG", resourceCulture);
            }
        }
        public static string SAMA_KN_UEBERNEHMEN
        {
            get
            {
                return ResourceManager.GetString("SAMA_KN_UEBERNEHMEN", resourceCulture);
            }
        }
        public static string SAMA_KOPF_GRUPPE
        {
            get
            {
                return ResourceManager.GetString("SAMA_KOPF_GRUPPE", resourceCulture);
            }
        }
        public static string SAMA_KOPF_ZONEN
        {
            get
            {
                return ResourceManager.GetString("SAMA_KOPF_ZONEN", resourceCulture);
            }
        }
        public static string SAMA_OFFEN_ALLE
        {
            get
            {
                return ResourceManager.GetString("SAMA_OFFEN_ALLE", resourceCulture);
            }
        }
        public static string SAMA_OFFEN_ALLE_KEINE
        {
            get
            {
                return ResourceManager.GetString("SAMA_OFFEN_ALLE_KEINE", resourceCulture);
            }
        }
        public static string SAMA_OFFEN_KEIN
        {
            get
            {
                return ResourceManager.GetString("SAMA_OFFEN_KEIN", resourceCulture);
            }
        }
        public static string SAMA_OFFEN_MEHRDEUTIG
        {
            get
            {
                return ResourceManager.GetString("SAMA_OFFEN_MEHRDEUTIG", resourceCulture);
            }
        }
        public static string SAMA_OFFEN_TITEL
        {
            get
            {
                return ResourceManager.GetString("SAMA_OFFEN_TITEL", resourceCulture);
            }
        }
        public static string SAMA_OFFEN_WAEHLEN
        {
            get
            {
                return ResourceManager.GetString("SAMA_OFFEN_WAEHLEN", resourceCulture);
            }
        }
        public static string SAMA_OFFEN_WAHL
        {
            get
            {
                return ResourceManager.GetString("SAMA_OFFEN_WAHL", resourceCulture);
            }
        }
        public static string SAMA_OHNE_KATALOG
        {
            get
            {
                return ResourceManager.GetString("SAMA_OHNE_KATALOG", resourceCulture);
            }
        }
        public static string SAMA_RUECKFRAGE_EINMAL
        {
            get
            {
                return ResourceManager.GetString("SAMA_RUECKFRAGE_EINMAL", resourceCulture);
            }
        }
        public static string SAMA_TITEL
        {
            get
            {
                return ResourceManager.GetString("SAMA_TITEL", resourceCulture);
            }
        }
        public static string SAMA_UNBEHEIZT
        {
            get
            {
                return ResourceManager.GetString("SAMA_UNBEHEIZT", resourceCulture);
            }
        }
        public static string SAMA_VORSCHAU
        {
            get
            {
                return ResourceManager.GetString("SAMA_VORSCHAU", resourceCulture);
            }
        }
        public static string SAMA_WIRKUNG
        {
            get
            {
                return ResourceManager.GetString("SAMA_WIRKUNG", resourceCulture);
            }
        }
        public static string SAMA_WIRKUNG_EINS
        {
            get
            {
                return ResourceManager.GetString("SAMA_WIRKUNG_EINS", resourceCulture);
            }
        }
        public static string SAMA_ZAEHLER
        {
            get
            {
                return ResourceManager.GetString("SAMA_ZAEHLER", resourceCulture);
            }
        }
        public static string SAMA_ZIEL_EINS
        {
            get
            {
                return ResourceManager.GetString("SAMA_ZIEL_EINS", resourceCulture);
            }
        }
        public static string SAMA_ZIEL_MEHR
        {
            get
            {
                return ResourceManager.GetString("SAMA_ZIEL_MEHR", resourceCulture);
            }
        }
        public static string SAMA_ZURUECKGENOMMEN
        {
            get
            {
                return ResourceManager.GetString("SAMA_ZURUECKGENOMMEN", resourceCulture);
            }
        }
        public static string SAMB_ZURUECK
        {
            get
            {
                return ResourceManager.GetString("SAMB_ZURUECK", resourceCulture);
            }
        }
        public static string SAMB_ZURUECK_TITEL
        {
            get
            {
                return ResourceManager.GetString("SAMB_ZURUECK_TITEL", resourceCulture);
            }
        }
        public static string SAMK_PLAUS_HEIZ
        {
            get
            {
                return ResourceManager.GetString("SAMK_PLAUS_HEIZ", resourceCulture);
            }
        }
        public static string SAMK_PLAUS_STICHWORT
        {
            get
            {
                return ResourceManager.GetString("SAMK_PLAUS_STICHWORT", resourceCulture);
            }
        }
        public static string SAMK_PLAUS_WOHNEN
        {
            get
            {
                return ResourceManager.GetString("SAMK_PLAUS_WOHNEN", resourceCulture);
            }
        }
        public static string SAMR_ANGELEGT
        {
            get
            {
                return ResourceManager.GetString("SAMR_ANGELEGT", resourceCulture);
            }
        }
        public static string SAMR_ANGELEGT_EINS
        {
            get
            {
                return ResourceManager.GetString("SAMR_ANGELEGT_EINS", resourceCulture);
            }
        }
        public static string SAMR_ANLEGEN_KEINE
        {
            get
            {
                return ResourceManager.GetString("SAMR_ANLEGEN_KEINE", resourceCulture);
            }
        }
        public static string SAMR_BLATT_HINWEIS
        {
            get
            {
                return ResourceManager.GetString("SAMR_BLATT_HINWEIS", resourceCulture);
            }
        }
        public static string SAMR_BLATT_UNTER
        {
            get
            {
                return ResourceManager.GetString("SAMR_BLATT_UNTER", resourceCulture);
            }
        }
        public static string SAMR_DETAIL
        {
            get
            {
                return ResourceManager.GetString("SAMR_DETAIL", resourceCulture);
            }
        }
        public static string SAMR_EINHEIT_EINS
        {
            get
            {
                return ResourceManager.GetString("SAMR_EINHEIT_EINS", resourceCulture);
            }
        }
        public static string SAMR_EINHEIT_MEHR
        {
            get
            {
                return ResourceManager.GetString("SAMR_EINHEIT_MEHR", resourceCulture);
            }
        }
        public static string SAMR_ERKL
        {
            get
            {
                return ResourceManager.GetString("SAMR_ERKL", resourceCulture);
            }
        }
        public static string SAMR_GRUND_GLEICH
        {
            get
            {
                return ResourceManager.GetString("SAMR_GRUND_GLEICH", resourceCulture);
            }
        }
        public static string SAMR_GRUND_KEINE
        {
            get
            {
                return ResourceManager.GetString("SAMR_GRUND_KEINE", resourceCulture);
            }
        }
        public static string SAMR_GRUND_STAMM
        {
            get
            {
                return ResourceManager.GetString("SAMR_GRUND_STAMM", resourceCulture);
            }
        }
        public static string SAMR_GRUPPE_BEISPIEL
        {
            get
            {
                return ResourceManager.GetString("SAMR_GRUPPE_BEISPIEL", resourceCulture);
            }
        }
        public static string SAMR_GRUPPE_BEZ
        {
            get
            {
                return ResourceManager.GetString("SAMR_GRUPPE_BEZ", resourceCulture);
            }
        }
        public static string SAMR_GRUPPE_PRAEFIX
        {
            get
            {
                return ResourceManager.GetString("SAMR_GRUPPE_PRAEFIX", resourceCulture);
            }
        }
        public static string SAMR_KN_ANLEGEN
        {
            get
            {
                return ResourceManager.GetString("SAMR_KN_ANLEGEN", resourceCulture);
            }
        }
        public static string SAMR_KOPF_RAEUME
        {
            get
            {
                return ResourceManager.GetString("SAMR_KOPF_RAEUME", resourceCulture);
            }
        }
        public static string SAMR_NEUE_ZONE
        {
            get
            {
                return ResourceManager.GetString("SAMR_NEUE_ZONE", resourceCulture);
            }
        }
    }
}
