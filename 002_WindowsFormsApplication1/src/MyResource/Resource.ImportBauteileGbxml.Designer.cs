namespace WindowsFormsApplication1.MyResource
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resource
    {
        public static string IMPORT_TRENN_TABULATOR
        {
            get
            {
                return ResourceManager.GetString("IMPORT_TRENN_TABULATOR", resourceCulture);
            }
        }

        public static string IMP_AUFBAUWAHL_GEWAEHLT
        {
            get
            {
                return ResourceManager.GetString("IMP_AUFBAUWAHL_GEWAEHLT", resourceCulture);
            }
        }

        public static string IMP_AUFBAUWAHL_KLASSE
        {
            get
            {
                return ResourceManager.GetString("IMP_AUFBAUWAHL_KLASSE", resourceCulture);
            }
        }

        public static string IMP_AUFBAUWAHL_KLASSE_FREMD
        {
            get
            {
                return ResourceManager.GetString("IMP_AUFBAUWAHL_KLASSE_FREMD", resourceCulture);
            }
        }

        public static string IMP_AUFBAUWAHL_KLASSE_KEINE
        {
            get
            {
                return ResourceManager.GetString("IMP_AUFBAUWAHL_KLASSE_KEINE", resourceCulture);
            }
        }

        public static string IMP_AUFBAUWAHL_KLASSE_OHNE
        {
            get
            {
                return ResourceManager.GetString("IMP_AUFBAUWAHL_KLASSE_OHNE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ABGLEICH
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ABGLEICH", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_AZIMUT_FEHLT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_AZIMUT_FEHLT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_BAUSTOFF_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_BAUSTOFF_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_BAUTEILWEG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_BAUTEILWEG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_EINZONE_ZEITPLAENE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_EINZONE_ZEITPLAENE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ERSATZAUFBAU
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ERSATZAUFBAU", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ERSATZ_BAND
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ERSATZ_BAND", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ERSATZ_OHNE_DAEMMUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ERSATZ_OHNE_DAEMMUNG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ERSATZ_TYPWECHSEL
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ERSATZ_TYPWECHSEL", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_FENSTERAUFBAU
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_FENSTERAUFBAU", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_FENSTER_ERDREICH
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_FENSTER_ERDREICH", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_FENSTER_GLASRANDLAENGE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_FENSTER_GLASRANDLAENGE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_FLAECHE_VORGABE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_FLAECHE_VORGABE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_GEBAEUDETRENNFLAECHE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_GEBAEUDETRENNFLAECHE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_GEBAEUDE_FEHLT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_GEBAEUDE_FEHLT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_INNEN_BAUTEILE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_INNEN_BAUTEILE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_INNEN_FAKTOR_STOFFWERTE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_INNEN_FAKTOR_STOFFWERTE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_INNEN_FAKTOR_UNPLAUSIBEL
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_INNEN_FAKTOR_UNPLAUSIBEL", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_INNEN_OHNE_NUTZFLAECHE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_INNEN_OHNE_NUTZFLAECHE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_INNEN_VORGABE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_INNEN_VORGABE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_KEINE_AUSSENBAUTEILE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_KEINE_AUSSENBAUTEILE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_KEINE_BEHEIZTEN_RAEUME
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_KEINE_BEHEIZTEN_RAEUME", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_KEINE_PROJEKTKOPIE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_KEINE_PROJEKTKOPIE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_KEIN_GEBAEUDE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_KEIN_GEBAEUDE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_LAMBDA_GEGENPROBE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_LAMBDA_GEGENPROBE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_LUFTSCHICHT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_LUFTSCHICHT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_LUFTSTROM_PARTNER
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_LUFTSTROM_PARTNER", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_MEHRZONEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_MEHRZONEN", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_NACHBARTEMPERATUR
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_NACHBARTEMPERATUR", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_NETTO_NULL_ENTFALLEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_NETTO_NULL_ENTFALLEN", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_NICHT_GESCHRIEBEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_NICHT_GESCHRIEBEN", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_NORDWINKEL_ANGEWANDT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_NORDWINKEL_ANGEWANDT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_NORDWINKEL_NICHT_ANGEWANDT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_NORDWINKEL_NICHT_ANGEWANDT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_OHNE_FLAECHE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_OHNE_FLAECHE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_OHNE_NACHBAR
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_OHNE_NACHBAR", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_KATALOG_MEHRDEUTIG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_KATALOG_MEHRDEUTIG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_QUELLE_IFC
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_QUELLE_IFC", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_QUELLE_PROJEKTDATEI
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_QUELLE_PROJEKTDATEI", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_RANG1
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_RANG1", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_RANG2
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_RANG2", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_RANG3
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_RANG3", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_RANG4
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_RANG4", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_U_ABWEICHUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_U_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PD_ZUORDNUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PD_ZUORDNUNG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_PROJEKTSTOFF_MUE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_PROJEKTSTOFF_MUE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_SCHICHT_UNERHEBLICH
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_SCHICHT_UNERHEBLICH", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_SCHICHT_VERWORFEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_SCHICHT_VERWORFEN", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_SONNENSCHUTZ
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_SONNENSCHUTZ", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_SONNENSCHUTZ_OHNE_RAUM
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_SONNENSCHUTZ_OHNE_RAUM", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_STOFFWERTE_UNVOLLSTAENDIG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_STOFFWERTE_UNVOLLSTAENDIG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_STOFFWERT_UNGUELTIG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_STOFFWERT_UNGUELTIG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_STUFE_A
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_STUFE_A", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_STUFE_B
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_STUFE_B", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_STUFE_C
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_STUFE_C", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_SUMME_ABWEICHUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_SUMME_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_TEMPERATURFAKTOR
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_TEMPERATURFAKTOR", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_AUSSENLUFT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_AUSSENLUFT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_BEREICH
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_BEREICH", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ERDREICH
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ERDREICH", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_FX_BU
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_FX_BU", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ZONE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_TEMPERATURFAKTOR_ZONE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_UNBEHEIZT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_UNBEHEIZT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_UWERT_FEHLT
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_UWERT_FEHLT", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_U_ABWEICHUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_U_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_U_OHNE_KLASSE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_U_OHNE_KLASSE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_U_VORGABE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_U_VORGABE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_U_VORGABE_FREI
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_U_VORGABE_FREI", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_VORHANGFASSADE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_VORHANGFASSADE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS_PAUSCHAL
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_WAERMEBRUECKE_INNENMASS_PAUSCHAL", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ZONENFLAECHE_ABWEICHUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ZONENFLAECHE_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ZONE_OHNE_NUTZFLAECHE
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ZONE_OHNE_NUTZFLAECHE", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ZONE_VORHANDEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ZONE_VORHANDEN", resourceCulture);
            }
        }

        public static string IMP_BAUTEIL_PROT_ZU_VIELE_ZONEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BAUTEIL_PROT_ZU_VIELE_ZONEN", resourceCulture);
            }
        }

        public static string IMP_BEFUND_GRUND_DARSTELLUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_GRUND_DARSTELLUNG", resourceCulture);
            }
        }

        public static string IMP_BEFUND_GRUND_ENTARTET
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_GRUND_ENTARTET", resourceCulture);
            }
        }

        public static string IMP_BEFUND_GRUND_LOCH
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_GRUND_LOCH", resourceCulture);
            }
        }

        public static string IMP_BEFUND_GRUND_OHNE_BESCHNITT
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_GRUND_OHNE_BESCHNITT", resourceCulture);
            }
        }

        public static string IMP_BEFUND_GRUND_OHNE_FLAECHE
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_GRUND_OHNE_FLAECHE", resourceCulture);
            }
        }

        public static string IMP_BEFUND_GRUND_OHNE_UWERT
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_GRUND_OHNE_UWERT", resourceCulture);
            }
        }

        public static string IMP_BEFUND_GRUND_SCHALE_OFFEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_GRUND_SCHALE_OFFEN", resourceCulture);
            }
        }

        public static string IMP_BEFUND_KOERPER_UNLESBAR
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_KOERPER_UNLESBAR", resourceCulture);
            }
        }

        public static string IMP_BEFUND_OHNE
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_OHNE", resourceCulture);
            }
        }

        public static string IMP_BEFUND_OHNE_EIGENSCHAFTEN
        {
            get
            {
                return ResourceManager.GetString("IMP_BEFUND_OHNE_EIGENSCHAFTEN", resourceCulture);
            }
        }

        public static string IMP_ERSATZAUFBAU_DICKE
        {
            get
            {
                return ResourceManager.GetString("IMP_ERSATZAUFBAU_DICKE", resourceCulture);
            }
        }

        public static string IMP_ERSATZAUFBAU_LAMBDA
        {
            get
            {
                return ResourceManager.GetString("IMP_ERSATZAUFBAU_LAMBDA", resourceCulture);
            }
        }

        public static string IMP_ERSATZAUFBAU_OHNE
        {
            get
            {
                return ResourceManager.GetString("IMP_ERSATZAUFBAU_OHNE", resourceCulture);
            }
        }

        public static string IMP_ERSATZAUFBAU_TYP_HOLZ
        {
            get
            {
                return ResourceManager.GetString("IMP_ERSATZAUFBAU_TYP_HOLZ", resourceCulture);
            }
        }

        public static string IMP_ERSATZAUFBAU_TYP_NEIGUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_ERSATZAUFBAU_TYP_NEIGUNG", resourceCulture);
            }
        }

        public static string IMP_GBXML_KOND_ABSCHNITT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_KOND_ABSCHNITT", resourceCulture);
            }
        }

        public static string IMP_GBXML_KOND_HERKUNFT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_KOND_HERKUNFT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_ABSORPTION_ABWEICHUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_ABSORPTION_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_AUFBAU_MASSELOS
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_AUFBAU_MASSELOS", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_AUFBAU_UNVOLLSTAENDIG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_AUFBAU_UNVOLLSTAENDIG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_AUSSENLUFT_PERSON
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_AUSSENLUFT_PERSON", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_EINHEIT_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_EINHEIT_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_FEIERTAG_SONNTAG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_FEIERTAG_SONNTAG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_FLAECHENGRUPPE_ABWEICHUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_FLAECHENGRUPPE_ABWEICHUNG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_FLAECHE_AUFGETEILT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_FLAECHE_AUFGETEILT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_FLAECHE_OHNE_BAUTEIL
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_FLAECHE_OHNE_BAUTEIL", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_GEOMETRIE_FEHLT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_GEOMETRIE_FEHLT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_GRENZEN_ENTKOPPELT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_GRENZEN_ENTKOPPELT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KEINE_GRENZEN
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KEINE_GRENZEN", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KEINE_KONSTRUKTIONEN
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KEINE_KONSTRUKTIONEN", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KEIN_CAMPUS
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KEIN_CAMPUS", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KEIN_NORDEN
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KEIN_NORDEN", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KENNUNG_GEKUERZT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KENNUNG_GEKUERZT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KOERPER_GRENZE
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KOERPER_GRENZE", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KOERPER_NICHT_GEBILDET
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KOERPER_NICHT_GEBILDET", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_KOERPER_NICHT_GESCHLOSSEN
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_KOERPER_NICHT_GESCHLOSSEN", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_LESEFEHLER
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_LESEFEHLER", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_LUFTVERBINDUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_LUFTVERBINDUNG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_NACHBAR_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_NACHBAR_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_NENNWERT_OHNE_PLAN
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_NENNWERT_OHNE_PLAN", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_NETTOFLAECHE_NEGATIV
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_NETTOFLAECHE_NEGATIV", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_NORDDREHUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_NORDDREHUNG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_NUR_1STLEVEL
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_NUR_1STLEVEL", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_OEFFNUNG_OHNE_WAND
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_OEFFNUNG_OHNE_WAND", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_OEFFNUNG_RAND
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_OEFFNUNG_RAND", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_OEFFNUNG_ZONE
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_OEFFNUNG_ZONE", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_OHNE_AUFBAU
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_OHNE_AUFBAU", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_OHNE_GEGENSTUECK
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_OHNE_GEGENSTUECK", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_OHNE_NACHBAR
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_OHNE_NACHBAR", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_ART
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_ART", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_BEHEIZUNG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_BEHEIZUNG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_BEHEIZUNG_GEMISCHT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_BEHEIZUNG_GEMISCHT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_BEHEIZUNG_TEIL
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_BEHEIZUNG_TEIL", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_DATUM
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_DATUM", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_GESCHOSS_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_GESCHOSS_UNBEKANNT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_NAME_DOPPELT
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_NAME_DOPPELT", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_NAME_LEER
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_NAME_LEER", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_NUTZUNG_UNGUELTIG
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_NUTZUNG_UNGUELTIG", resourceCulture);
            }
        }

        public static string IMP_GBXML_PROT_PLAN_PERIODEN
        {
            get
            {
                return ResourceManager.GetString("IMP_GBXML_PROT_PLAN_PERIODEN", resourceCulture);
            }
        }
    }
}
