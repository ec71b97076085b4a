namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        public static string ZPG_SUMME_WOHNUNGEN {
            get {
                return ResourceManager.GetString("ZPG_SUMME_WOHNUNGEN", resourceCulture);
            }
        }
        
        public static string ZPG_SUMME_ZIRK_JA {
            get {
                return ResourceManager.GetString("ZPG_SUMME_ZIRK_JA", resourceCulture);
            }
        }
        
        public static string ZPG_SUMME_ZIRK_NEIN {
            get {
                return ResourceManager.GetString("ZPG_SUMME_ZIRK_NEIN", resourceCulture);
            }
        }
        
        public static string ZPG_SUMME_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_SUMME_ZONEN", resourceCulture);
            }
        }

        public static string ZPG_SUMME_ZONEN_EINS {
            get {
                return ResourceManager.GetString("ZPG_SUMME_ZONEN_EINS", resourceCulture);
            }
        }

        public static string ZPG_TAGESGANGSATZ_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_TAGESGANGSATZ_VORGABE", resourceCulture);
            }
        }

        public static string ZPG_TAGTYP_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_TAGTYP_FERIEN", resourceCulture);
            }
        }

        public static string ZPG_TAGTYP_RUHETAG {
            get {
                return ResourceManager.GetString("ZPG_TAGTYP_RUHETAG", resourceCulture);
            }
        }
        
        public static string ZPG_TAGTYP_SAMSTAG {
            get {
                return ResourceManager.GetString("ZPG_TAGTYP_SAMSTAG", resourceCulture);
            }
        }
        
        public static string ZPG_TAGTYP_SONNTAG {
            get {
                return ResourceManager.GetString("ZPG_TAGTYP_SONNTAG", resourceCulture);
            }
        }

        public static string ZPG_TAGTYP_WERKTAG {
            get {
                return ResourceManager.GetString("ZPG_TAGTYP_WERKTAG", resourceCulture);
            }
        }

        public static string ZPG_TGE_BTN_NORMIEREN {
            get {
                return ResourceManager.GetString("ZPG_TGE_BTN_NORMIEREN", resourceCulture);
            }
        }

        public static string ZPG_TGE_BTN_TAG_EINFUEGEN {
            get {
                return ResourceManager.GetString("ZPG_TGE_BTN_TAG_EINFUEGEN", resourceCulture);
            }
        }

        public static string ZPG_TGE_BTN_TAG_KOPIEREN {
            get {
                return ResourceManager.GetString("ZPG_TGE_BTN_TAG_KOPIEREN", resourceCulture);
            }
        }

        public static string ZPG_TGE_BTN_VORLAGE {
            get {
                return ResourceManager.GetString("ZPG_TGE_BTN_VORLAGE", resourceCulture);
            }
        }

        public static string ZPG_TGE_FELD_STUNDE {
            get {
                return ResourceManager.GetString("ZPG_TGE_FELD_STUNDE", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRP_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRP_TAGESGANG", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRP_VORLAGE {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRP_VORLAGE", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRP_WOCHE {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRP_WOCHE", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_BENUTZT_GESPERRT {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_BENUTZT_GESPERRT", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_EINFUEGEN {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_EINFUEGEN", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_ENTWURF_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_ENTWURF_UNVOLLSTAENDIG", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_EXPERTENWAHL_ABWEICHEND {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_EXPERTENWAHL_ABWEICHEND", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_FEHLGESCHLAGEN {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_FEHLGESCHLAGEN", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_NAME_BELEGT {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_NAME_BELEGT", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_NICHT_GEFUNDEN", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_RASTER_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_RASTER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_TGE_GRUND_READ_ONLY_GESPERRT {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_READ_ONLY_GESPERRT", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_SATZ_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_SATZ_UNVOLLSTAENDIG", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_TABELLEN_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_TABELLEN_FEHLEN", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_TAGESGANGSATZ_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_TAGESGANGSATZ_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_TGE_GRUND_VORLAGE {
            get {
                return ResourceManager.GetString("ZPG_TGE_GRUND_VORLAGE", resourceCulture);
            }
        }

        public static string ZPG_TGE_HERKUNFT {
            get {
                return ResourceManager.GetString("ZPG_TGE_HERKUNFT", resourceCulture);
            }
        }

        public static string ZPG_TGE_HINW_VORLAGE {
            get {
                return ResourceManager.GetString("ZPG_TGE_HINW_VORLAGE", resourceCulture);
            }
        }

        public static string ZPG_TGE_HINW_WOCHE {
            get {
                return ResourceManager.GetString("ZPG_TGE_HINW_WOCHE", resourceCulture);
            }
        }

        public static string ZPG_TGE_KONTEXT {
            get {
                return ResourceManager.GetString("ZPG_TGE_KONTEXT", resourceCulture);
            }
        }

        public static string ZPG_TGE_LBL_TAGTYP {
            get {
                return ResourceManager.GetString("ZPG_TGE_LBL_TAGTYP", resourceCulture);
            }
        }

        public static string ZPG_TGE_LBL_VORLAGE {
            get {
                return ResourceManager.GetString("ZPG_TGE_LBL_VORLAGE", resourceCulture);
            }
        }

        public static string ZPG_TGE_MSG_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_TGE_MSG_NICHT_GESPEICHERT", resourceCulture);
            }
        }

        public static string ZPG_TGE_STATUS_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_TGE_STATUS_GESPEICHERT", resourceCulture);
            }
        }

        public static string ZPG_TGE_SUMME_ABWEICHEND {
            get {
                return ResourceManager.GetString("ZPG_TGE_SUMME_ABWEICHEND", resourceCulture);
            }
        }

        public static string ZPG_TGE_SUMME_NULL {
            get {
                return ResourceManager.GetString("ZPG_TGE_SUMME_NULL", resourceCulture);
            }
        }

        public static string ZPG_TGE_SUMME_OK {
            get {
                return ResourceManager.GetString("ZPG_TGE_SUMME_OK", resourceCulture);
            }
        }

        public static string ZPG_TGE_TITEL {
            get {
                return ResourceManager.GetString("ZPG_TGE_TITEL", resourceCulture);
            }
        }

        public static string ZPG_TGE_VORSCHAU_NORMIERT {
            get {
                return ResourceManager.GetString("ZPG_TGE_VORSCHAU_NORMIERT", resourceCulture);
            }
        }

        public static string ZPG_TIP_WOHNUNG_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_TIP_WOHNUNG_ANZAHL", resourceCulture);
            }
        }

        public static string ZPG_TIP_WOHNUNG_AUSSTATTUNG {
            get {
                return ResourceManager.GetString("ZPG_TIP_WOHNUNG_AUSSTATTUNG", resourceCulture);
            }
        }

        public static string ZPG_TIP_WOHNUNG_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_TIP_WOHNUNG_PERSONEN", resourceCulture);
            }
        }

        public static string ZPG_TIP_WOHNUNG_RAUMZAHL {
            get {
                return ResourceManager.GetString("ZPG_TIP_WOHNUNG_RAUMZAHL", resourceCulture);
            }
        }
        
        public static string ZPG_TITEL {
            get {
                return ResourceManager.GetString("ZPG_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_TITEL_PROJEKT {
            get {
                return ResourceManager.GetString("ZPG_TITEL_PROJEKT", resourceCulture);
            }
        }

        public static string ZPG_UNTERSCHRIFT_DAUERLINIE {
            get {
                return ResourceManager.GetString("ZPG_UNTERSCHRIFT_DAUERLINIE", resourceCulture);
            }
        }

        public static string ZPG_UNTERSCHRIFT_FERIEN {
            get {
                return ResourceManager.GetString("ZPG_UNTERSCHRIFT_FERIEN", resourceCulture);
            }
        }

        public static string ZPG_UNTERSCHRIFT_FERIEN_SUMME {
            get {
                return ResourceManager.GetString("ZPG_UNTERSCHRIFT_FERIEN_SUMME", resourceCulture);
            }
        }

        public static string ZPG_UNTERSCHRIFT_JAHRESGANG {
            get {
                return ResourceManager.GetString("ZPG_UNTERSCHRIFT_JAHRESGANG", resourceCulture);
            }
        }

        public static string ZPG_UNTERSCHRIFT_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_UNTERSCHRIFT_TAGESGANG", resourceCulture);
            }
        }

        public static string ZPG_UNTERSCHRIFT_WOCHE {
            get {
                return ResourceManager.GetString("ZPG_UNTERSCHRIFT_WOCHE", resourceCulture);
            }
        }

        public static string ZPG_VERGL_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("ZPG_VERGL_ABGEBROCHEN", resourceCulture);
            }
        }

        public static string ZPG_VERGL_BAND_NICHT_BEWERTBAR {
            get {
                return ResourceManager.GetString("ZPG_VERGL_BAND_NICHT_BEWERTBAR", resourceCulture);
            }
        }

        public static string ZPG_VERGL_DAUERLINIE {
            get {
                return ResourceManager.GetString("ZPG_VERGL_DAUERLINIE", resourceCulture);
            }
        }

        public static string ZPG_VERGL_EINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_VERGL_EINHEITEN", resourceCulture);
            }
        }

        public static string ZPG_VERGL_ENSEMBLE_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_VERGL_ENSEMBLE_ZONEN", resourceCulture);
            }
        }

        public static string ZPG_VERGL_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_VERGL_LAEUFT", resourceCulture);
            }
        }

        public static string ZPG_VERGL_LEER {
            get {
                return ResourceManager.GetString("ZPG_VERGL_LEER", resourceCulture);
            }
        }

        public static string ZPG_VERGL_MONAT {
            get {
                return ResourceManager.GetString("ZPG_VERGL_MONAT", resourceCulture);
            }
        }

        public static string ZPG_VERGL_NUR_ERWEITERT {
            get {
                return ResourceManager.GetString("ZPG_VERGL_NUR_ERWEITERT", resourceCulture);
            }
        }

        public static string ZPG_VERGL_OHNE_ENSEMBLE {
            get {
                return ResourceManager.GetString("ZPG_VERGL_OHNE_ENSEMBLE", resourceCulture);
            }
        }

        public static string ZPG_VERGL_OHNE_REIHE {
            get {
                return ResourceManager.GetString("ZPG_VERGL_OHNE_REIHE", resourceCulture);
            }
        }

        public static string ZPG_VERGL_OHNE_WAHL {
            get {
                return ResourceManager.GetString("ZPG_VERGL_OHNE_WAHL", resourceCulture);
            }
        }

        public static string ZPG_VERGL_OHNE_WERT {
            get {
                return ResourceManager.GetString("ZPG_VERGL_OHNE_WERT", resourceCulture);
            }
        }

        public static string ZPG_VERGL_STATUS {
            get {
                return ResourceManager.GetString("ZPG_VERGL_STATUS", resourceCulture);
            }
        }

        public static string ZPG_VERGL_STOCHASTISCH {
            get {
                return ResourceManager.GetString("ZPG_VERGL_STOCHASTISCH", resourceCulture);
            }
        }
        public static string ZPG_VERGL_STREUBREITE {
            get {
                return ResourceManager.GetString("ZPG_VERGL_STREUBREITE", resourceCulture);
            }
        }

        public static string ZPG_VERGL_TAGE {
            get {
                return ResourceManager.GetString("ZPG_VERGL_TAGE", resourceCulture);
            }
        }

        public static string ZPG_VERGL_VERALTET {
            get {
                return ResourceManager.GetString("ZPG_VERGL_VERALTET", resourceCulture);
            }
        }

        public static string ZPG_VORGABE_EINTRAG {
            get {
                return ResourceManager.GetString("ZPG_VORGABE_EINTRAG", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_BUERO {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_BUERO", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_GASTRONOMIE {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_GASTRONOMIE", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_GEWERBE {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_GEWERBE", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_HOTEL {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_HOTEL", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_PFLEGE {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_PFLEGE", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_SCHULE {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_SCHULE", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_SONSTIGES {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_SONSTIGES", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_SPORT {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_SPORT", resourceCulture);
            }
        }

        public static string ZPG_VORLKAT_WOHNEN {
            get {
                return ResourceManager.GetString("ZPG_VORLKAT_WOHNEN", resourceCulture);
            }
        }

        public static string ZPG_VORSCHAU_LASTSPITZEN {
            get {
                return ResourceManager.GetString("ZPG_VORSCHAU_LASTSPITZEN", resourceCulture);
            }
        }

        public static string ZPG_VORSCHAU_LIVE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHAU_LIVE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHAU_SIM_MITTELWERT {
            get {
                return ResourceManager.GetString("ZPG_VORSCHAU_SIM_MITTELWERT", resourceCulture);
            }
        }

        public static string ZPG_VORSCHAU_SIM_ZAPFEREIGNISSE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHAU_SIM_ZAPFEREIGNISSE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_GAENGE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_GAENGE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_HINWEIS {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_HINWEIS", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_JE_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_JE_EINHEIT", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_KOPIE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_KOPIE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_OHNE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_OHNE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_STUNDE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_STUNDE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_TAGE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_TAGE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_TAGESBEDARF {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_TAGESBEDARF", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_TITEL {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_TITEL", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_VORLAGE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_VORLAGE", resourceCulture);
            }
        }
        
        public static string ZPG_VORSCHLAG_WOCHE {
            get {
                return ResourceManager.GetString("ZPG_VORSCHLAG_WOCHE", resourceCulture);
            }
        }
        
        public static string ZPG_WARNLISTE_LEER {
            get {
                return ResourceManager.GetString("ZPG_WARNLISTE_LEER", resourceCulture);
            }
        }
        
        public static string ZPG_WARNLISTE_UNTER {
            get {
                return ResourceManager.GetString("ZPG_WARNLISTE_UNTER", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_ANZEIGETEMPERATUR_UNTER_KALTWASSER {
            get {
                return ResourceManager.GetString("ZPG_WARN_ANZEIGETEMPERATUR_UNTER_KALTWASSER", resourceCulture);
            }
        }

        public static string ZPG_WARN_BEDARF_AUSSERHALB_BANDBREITE {
            get {
                return ResourceManager.GetString("ZPG_WARN_BEDARF_AUSSERHALB_BANDBREITE", resourceCulture);
            }
        }

        public static string ZPG_WARN_BEZUGSMENGE_WOHNUNGSTABELLE {
            get {
                return ResourceManager.GetString("ZPG_WARN_BEZUGSMENGE_WOHNUNGSTABELLE", resourceCulture);
            }
        }

        public static string ZPG_WARN_EINSTELLUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_WARN_EINSTELLUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_JAHRESREIHE_STOCHASTISCH {
            get {
                return ResourceManager.GetString("ZPG_WARN_JAHRESREIHE_STOCHASTISCH", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_MESSKALIBRIERUNG_HOCHGERECHNET {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_HOCHGERECHNET", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_HOCHGERECHNET_JAHRESGANG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_HOCHGERECHNET_JAHRESGANG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_OHNE_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_OHNE_BEZUGSMENGE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_OHNE_MENGE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_OHNE_MENGE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_OHNE_MESSREIHE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_OHNE_MESSREIHE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_OHNE_STUNDENWERTE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_OHNE_STUNDENWERTE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_OHNE_TAGESGANG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_OHNE_TAGESGANG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_REIHE_ZU_KURZ {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_REIHE_ZU_KURZ", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_TAGTYP_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_TAGTYP_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSKALIBRIERUNG_WOCHENTAG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSKALIBRIERUNG_WOCHENTAG_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_BAND_NICHT_BEWERTBAR {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_BAND_NICHT_BEWERTBAR", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_BAND_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_BAND_UNGUELTIG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_ENERGIE_ABWEICHUNG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_ENERGIE_ABWEICHUNG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_ENSEMBLE_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_ENSEMBLE_ZONEN", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_FORM_IM_RAHMEN {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_FORM_IM_RAHMEN", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_FORM_UEBER_SCHWELLE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_FORM_UEBER_SCHWELLE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_KALENDER_RASTER {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_KALENDER_RASTER", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_EINHEITEN {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_EINHEITEN", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_ENSEMBLE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_ENSEMBLE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_FEIERTAGE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_FEIERTAGE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_MESSREIHE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_MESSREIHE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_RECHNUNG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_RECHNUNG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_STUNDENWERTE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_STUNDENWERTE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_VERGLEICHSTAG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_VERGLEICHSTAG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_OHNE_VOLLEN_TAG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_OHNE_VOLLEN_TAG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_RECHNUNG_OHNE_MENGE {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_RECHNUNG_OHNE_MENGE", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_SCHALTTAG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_SCHALTTAG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_SPITZENSTREUUNG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_SPITZENSTREUUNG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_SPITZE_IM_BAND {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_SPITZE_IM_BAND", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_SPITZE_UEBER_BAND {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_SPITZE_UEBER_BAND", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_SPITZE_UNTER_BAND {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_SPITZE_UNTER_BAND", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_SPREIZUNG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_SPREIZUNG_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_SPREIZUNG_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_SPREIZUNG_ZONEN", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_STREUUNG_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_STREUUNG_UNGUELTIG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_TAGTYP_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_TAGTYP_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSVERGLEICH_TEILJAHR {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSVERGLEICH_TEILJAHR", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSWERT_ABWEICHUNG {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSWERT_ABWEICHUNG", resourceCulture);
            }
        }

        public static string ZPG_WARN_MESSWERT_SPEICHERVERLUST {
            get {
                return ResourceManager.GetString("ZPG_WARN_MESSWERT_SPEICHERVERLUST", resourceCulture);
            }
        }

        public static string ZPG_WARN_NETZVERLUST_UND_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_WARN_NETZVERLUST_UND_ZIRKULATION", resourceCulture);
            }
        }

        public static string ZPG_WARN_PARAMETER_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_WARN_PARAMETER_FEHLT", resourceCulture);
            }
        }

        public static string ZPG_WARN_STOCHASTIK_ENERGIEPROBE {
            get {
                return ResourceManager.GetString("ZPG_WARN_STOCHASTIK_ENERGIEPROBE", resourceCulture);
            }
        }

        public static string ZPG_WARN_STUNDENSCHWELLE_UNGUELTIG {
            get {
                return ResourceManager.GetString("ZPG_WARN_STUNDENSCHWELLE_UNGUELTIG", resourceCulture);
            }
        }

        public static string ZPG_WARN_TAGESGANG_LEER {
            get {
                return ResourceManager.GetString("ZPG_WARN_TAGESGANG_LEER", resourceCulture);
            }
        }

        public static string ZPG_WARN_TAGESGANG_SUMME {
            get {
                return ResourceManager.GetString("ZPG_WARN_TAGESGANG_SUMME", resourceCulture);
            }
        }
        
        public static string ZPG_WARN_TYPTAGE_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_WARN_TYPTAGE_ANZAHL", resourceCulture);
            }
        }
    }
}
