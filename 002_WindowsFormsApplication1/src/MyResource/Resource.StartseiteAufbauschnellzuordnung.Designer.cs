namespace WindowsFormsApplication1.MyResource
{
	public partial class Resource
	{
		public static string START_PRUEFDB_NICHT_LESBAR => ResourceManager.GetString("START_PRUEFDB_NICHT_LESBAR", resourceCulture);

		public static string START_PRUEFDB_OHNE_PFAD => ResourceManager.GetString("START_PRUEFDB_OHNE_PFAD", resourceCulture);

		public static string START_PRUEFDB_TITEL => ResourceManager.GetString("START_PRUEFDB_TITEL", resourceCulture);

		public static string START_PRUEFDB_TITELZUSATZ => ResourceManager.GetString("START_PRUEFDB_TITELZUSATZ", resourceCulture);

		public static string START_P_KOPF => ResourceManager.GetString("START_P_KOPF", resourceCulture);

		public static string START_P_TEXT => ResourceManager.GetString("START_P_TEXT", resourceCulture);

		public static string START_REITER_BERICHTE => ResourceManager.GetString("START_REITER_BERICHTE", resourceCulture);

		public static string START_REITER_ERZEUGER => ResourceManager.GetString("START_REITER_ERZEUGER", resourceCulture);

		public static string START_REITER_KAELTE => ResourceManager.GetString("START_REITER_KAELTE", resourceCulture);

		public static string START_REITER_PROJEKT => ResourceManager.GetString("START_REITER_PROJEKT", resourceCulture);

		public static string START_REITER_SIMULATION => ResourceManager.GetString("START_REITER_SIMULATION", resourceCulture);

		public static string START_REITER_STROM => ResourceManager.GetString("START_REITER_STROM", resourceCulture);

		public static string START_REITER_WAERME => ResourceManager.GetString("START_REITER_WAERME", resourceCulture);

		public static string START_SIM_BTN_KONFIG => ResourceManager.GetString("START_SIM_BTN_KONFIG", resourceCulture);

		public static string START_SIM_ERGEBNIS => ResourceManager.GetString("START_SIM_ERGEBNIS", resourceCulture);

		public static string START_SIM_KEIN_ERGEBNIS => ResourceManager.GetString("START_SIM_KEIN_ERGEBNIS", resourceCulture);

		public static string START_SIM_KOMPONENTEN => ResourceManager.GetString("START_SIM_KOMPONENTEN", resourceCulture);

		public static string START_SIM_KOPF => ResourceManager.GetString("START_SIM_KOPF", resourceCulture);

		public static string START_SIM_PROJEKTNAME => ResourceManager.GetString("START_SIM_PROJEKTNAME", resourceCulture);

		public static string START_SIM_STROMBEDARF => ResourceManager.GetString("START_SIM_STROMBEDARF", resourceCulture);

		public static string START_SIM_TEXT => ResourceManager.GetString("START_SIM_TEXT", resourceCulture);

		public static string START_SIM_WBEDARF => ResourceManager.GetString("START_SIM_WBEDARF", resourceCulture);

		public static string START_SIM_ZUSAMMENFASSUNG => ResourceManager.GetString("START_SIM_ZUSAMMENFASSUNG", resourceCulture);

		public static string START_SPERRE_TIPP => ResourceManager.GetString("START_SPERRE_TIPP", resourceCulture);

		public static string START_STATUS_KEINS => ResourceManager.GetString("START_STATUS_KEINS", resourceCulture);

		public static string START_STATUS_OFFEN => ResourceManager.GetString("START_STATUS_OFFEN", resourceCulture);

		public static string START_S_KOPF => ResourceManager.GetString("START_S_KOPF", resourceCulture);

		public static string START_S_TEXT => ResourceManager.GetString("START_S_TEXT", resourceCulture);

		public static string START_VORLAGE_FEHLT => ResourceManager.GetString("START_VORLAGE_FEHLT", resourceCulture);

		public static string START_WEBVIEW2_FEHLT => ResourceManager.GetString("START_WEBVIEW2_FEHLT", resourceCulture);

		public static string START_WEBVIEW2_FEHLT_TITEL => ResourceManager.GetString("START_WEBVIEW2_FEHLT_TITEL", resourceCulture);

		public static string START_W_HINWEIS => ResourceManager.GetString("START_W_HINWEIS", resourceCulture);

		public static string START_W_HINWEIS_TITEL => ResourceManager.GetString("START_W_HINWEIS_TITEL", resourceCulture);

		public static string START_W_KOPF => ResourceManager.GetString("START_W_KOPF", resourceCulture);

		public static string START_W_TEXT => ResourceManager.GetString("START_W_TEXT", resourceCulture);

		public static string STEUER_ENERGIEST_53A_NUTZUNGSGRAD => ResourceManager.GetString("STEUER_ENERGIEST_53A_NUTZUNGSGRAD", resourceCulture);

		public static string STEUER_ENERGIEST_53A_NUTZUNGSGRAD_FEHLT => ResourceManager.GetString("STEUER_ENERGIEST_53A_NUTZUNGSGRAD_FEHLT", resourceCulture);

		public static string STEUER_ENERGIEST_54_MISCHLAGE => ResourceManager.GetString("STEUER_ENERGIEST_54_MISCHLAGE", resourceCulture);

		public static string STEUER_ENERGIEST_54_SOCKEL => ResourceManager.GetString("STEUER_ENERGIEST_54_SOCKEL", resourceCulture);

		public static string STEUER_ENERGIEST_54_UNTERNEHMENSART => ResourceManager.GetString("STEUER_ENERGIEST_54_UNTERNEHMENSART", resourceCulture);

		public static string STEUER_ENERGIEST_EINHEIT_UNKLAR => ResourceManager.GetString("STEUER_ENERGIEST_EINHEIT_UNKLAR", resourceCulture);

		public static string STEUER_ENERGIEST_HO => ResourceManager.GetString("STEUER_ENERGIEST_HO", resourceCulture);

		public static string STEUER_ENERGIEST_HO_FEHLT => ResourceManager.GetString("STEUER_ENERGIEST_HO_FEHLT", resourceCulture);

		public static string STEUER_ENERGIEST_MENGE_UNKLAR => ResourceManager.GetString("STEUER_ENERGIEST_MENGE_UNKLAR", resourceCulture);

		public static string STEUER_ENERGIEST_NICHT_GEWAEHLT => ResourceManager.GetString("STEUER_ENERGIEST_NICHT_GEWAEHLT", resourceCulture);

		public static string STEUER_ENERGIEST_NUR_54 => ResourceManager.GetString("STEUER_ENERGIEST_NUR_54", resourceCulture);

		public static string STEUER_ENERGIEST_SATZ_FEHLT => ResourceManager.GetString("STEUER_ENERGIEST_SATZ_FEHLT", resourceCulture);

		public static string STEUER_ENERGIEST_TRAEGER_UNKLAR => ResourceManager.GetString("STEUER_ENERGIEST_TRAEGER_UNKLAR", resourceCulture);

		public static string STEUER_HERKUNFT_FORMAT => ResourceManager.GetString("STEUER_HERKUNFT_FORMAT", resourceCulture);

		public static string STEUER_SATZ_FEHLT => ResourceManager.GetString("STEUER_SATZ_FEHLT", resourceCulture);

		public static string STEUER_STROMST_9B_SOCKEL => ResourceManager.GetString("STEUER_STROMST_9B_SOCKEL", resourceCulture);

		public static string STEUER_STROMST_9B_UNTERNEHMENSART => ResourceManager.GetString("STEUER_STROMST_9B_UNTERNEHMENSART", resourceCulture);

		public static string STEUER_STROMST_CO2 => ResourceManager.GetString("STEUER_STROMST_CO2", resourceCulture);

		public static string STEUER_STROMST_CO2_FAKTOR_HI => ResourceManager.GetString("STEUER_STROMST_CO2_FAKTOR_HI", resourceCulture);

		public static string STEUER_STROMST_CO2_FAKTOR_HO => ResourceManager.GetString("STEUER_STROMST_CO2_FAKTOR_HO", resourceCulture);

		public static string STEUER_STROMST_CO2_FAKTOR_UMGERECHNET => ResourceManager.GetString("STEUER_STROMST_CO2_FAKTOR_UMGERECHNET", resourceCulture);

		public static string STEUER_STROMST_CO2_HEIZWERT => ResourceManager.GetString("STEUER_STROMST_CO2_HEIZWERT", resourceCulture);

		public static string STEUER_STROMST_CO2_HERLEITUNG => ResourceManager.GetString("STEUER_STROMST_CO2_HERLEITUNG", resourceCulture);

		public static string STEUER_STROMST_CO2_UNKLAR => ResourceManager.GetString("STEUER_STROMST_CO2_UNKLAR", resourceCulture);

		public static string STEUER_STROMST_EIGEN_UNKLAR => ResourceManager.GetString("STEUER_STROMST_EIGEN_UNKLAR", resourceCulture);

		public static string STEUER_STROMST_HOCHEFFIZIENZ => ResourceManager.GetString("STEUER_STROMST_HOCHEFFIZIENZ", resourceCulture);

		public static string STEUER_STROMST_LEISTUNG => ResourceManager.GetString("STEUER_STROMST_LEISTUNG", resourceCulture);

		public static string STEUER_STROMST_RAEUMLICH => ResourceManager.GetString("STEUER_STROMST_RAEUMLICH", resourceCulture);

		public static string STF_MSG_KEIN_FENSTER => ResourceManager.GetString("STF_MSG_KEIN_FENSTER", resourceCulture);

		public static string STRA_KEINE_MODULE => ResourceManager.GetString("STRA_KEINE_MODULE", resourceCulture);

		public static string STRA_KEINE_REIHE => ResourceManager.GetString("STRA_KEINE_REIHE", resourceCulture);

		public static string STRA_MODUL_GERAET_FEHLT => ResourceManager.GetString("STRA_MODUL_GERAET_FEHLT", resourceCulture);

		public static string STRA_NICHT_TEILBAR => ResourceManager.GetString("STRA_NICHT_TEILBAR", resourceCulture);

		public static string STRA_SPANNUNG_FEHLT => ResourceManager.GetString("STRA_SPANNUNG_FEHLT", resourceCulture);

		public static string STROMGL_BTN_BEARBEITEN => ResourceManager.GetString("STROMGL_BTN_BEARBEITEN", resourceCulture);

		public static string STROMGL_BTN_ENTFERNEN => ResourceManager.GetString("STROMGL_BTN_ENTFERNEN", resourceCulture);

		public static string STROMGL_BTN_HINZUFUEGEN => ResourceManager.GetString("STROMGL_BTN_HINZUFUEGEN", resourceCulture);

		public static string STROMGL_BTN_IMPORTIEREN => ResourceManager.GetString("STROMGL_BTN_IMPORTIEREN", resourceCulture);

		public static string STROMGL_BTN_LOESCHEN => ResourceManager.GetString("STROMGL_BTN_LOESCHEN", resourceCulture);

		public static string STROMGL_BTN_SPEICHERN_UNTER => ResourceManager.GetString("STROMGL_BTN_SPEICHERN_UNTER", resourceCulture);

		public static string STROMGL_FRAGE_KOPIE => ResourceManager.GetString("STROMGL_FRAGE_KOPIE", resourceCulture);

		public static string STROMGL_HINWEIS_FORMAT => ResourceManager.GetString("STROMGL_HINWEIS_FORMAT", resourceCulture);

		public static string STROMGL_HINWEIS_FORMAT_KURZ => ResourceManager.GetString("STROMGL_HINWEIS_FORMAT_KURZ", resourceCulture);

		public static string STROMGL_KOPIE_ZUSATZ => ResourceManager.GetString("STROMGL_KOPIE_ZUSATZ", resourceCulture);

		public static string STROMGL_LBL_AUSWAHL => ResourceManager.GetString("STROMGL_LBL_AUSWAHL", resourceCulture);

		public static string STROMGL_LBL_JAHRESARBEIT => ResourceManager.GetString("STROMGL_LBL_JAHRESARBEIT", resourceCulture);

		public static string STROMGL_LBL_KATALOG => ResourceManager.GetString("STROMGL_LBL_KATALOG", resourceCulture);

		public static string STROMGL_LBL_SPITZE => ResourceManager.GetString("STROMGL_LBL_SPITZE", resourceCulture);

		public static string STROMGL_MSG_KOPIERT => ResourceManager.GetString("STROMGL_MSG_KOPIERT", resourceCulture);

		public static string STROMGL_MSG_KOPIE_FEHLER => ResourceManager.GetString("STROMGL_MSG_KOPIE_FEHLER", resourceCulture);

		public static string STROMGL_MSG_NAME_LEER => ResourceManager.GetString("STROMGL_MSG_NAME_LEER", resourceCulture);

		public static string STROMGL_MSG_NAME_VERGEBEN => ResourceManager.GetString("STROMGL_MSG_NAME_VERGEBEN", resourceCulture);

		public static string STROMGL_SPALTE_BEZEICHNER => ResourceManager.GetString("STROMGL_SPALTE_BEZEICHNER", resourceCulture);

		public static string STROMGL_TITEL => ResourceManager.GetString("STROMGL_TITEL", resourceCulture);

		public static string STROMGL_TITEL_KOPIE => ResourceManager.GetString("STROMGL_TITEL_KOPIE", resourceCulture);

		public static string STROMV_MSG_SCHUTZ_LOESCHEN => ResourceManager.GetString("STROMV_MSG_SCHUTZ_LOESCHEN", resourceCulture);

		public static string STROMV_MSG_SCHUTZ_UEBERSCHREIBEN => ResourceManager.GetString("STROMV_MSG_SCHUTZ_UEBERSCHREIBEN", resourceCulture);

		public static string STROMV_MSG_TYP_SCHUTZ_LOESCHEN => ResourceManager.GetString("STROMV_MSG_TYP_SCHUTZ_LOESCHEN", resourceCulture);

		public static string STROMV_TITEL_SCHREIBGESCHUETZT => ResourceManager.GetString("STROMV_TITEL_SCHREIBGESCHUETZT", resourceCulture);

		public static string STT_HERL_BEZUG => ResourceManager.GetString("STT_HERL_BEZUG", resourceCulture);

		public static string STT_HERL_EINSPEISUNG => ResourceManager.GetString("STT_HERL_EINSPEISUNG", resourceCulture);

		public static string STT_HERL_RESTSTROM => ResourceManager.GetString("STT_HERL_RESTSTROM", resourceCulture);

		public static string STT_HERL_VERMIEDEN => ResourceManager.GetString("STT_HERL_VERMIEDEN", resourceCulture);

		public static string STT_HERL_VERMIEDEN_NEGATIV => ResourceManager.GetString("STT_HERL_VERMIEDEN_NEGATIV", resourceCulture);

		public static string STT_MODELL_JAHRESHOECHSTLAST => ResourceManager.GetString("STT_MODELL_JAHRESHOECHSTLAST", resourceCulture);

		public static string STT_MODELL_MONATLICH => ResourceManager.GetString("STT_MODELL_MONATLICH", resourceCulture);

		public static string STT_MODELL_STAFFEL => ResourceManager.GetString("STT_MODELL_STAFFEL", resourceCulture);

		public static string SUCHAUSWAHL_KEIN_TREFFER => ResourceManager.GetString("SUCHAUSWAHL_KEIN_TREFFER", resourceCulture);

		public static string SUCHAUSWAHL_LISTE => ResourceManager.GetString("SUCHAUSWAHL_LISTE", resourceCulture);

		public static string SUCHAUSWAHL_PLATZHALTER => ResourceManager.GetString("SUCHAUSWAHL_PLATZHALTER", resourceCulture);

		public static string SUP_KONTAKT_MAIL => ResourceManager.GetString("SUP_KONTAKT_MAIL", resourceCulture);

		public static string SUP_KONTAKT_TELEFON => ResourceManager.GetString("SUP_KONTAKT_TELEFON", resourceCulture);

		public static string SUP_KONTAKT_ZEITEN => ResourceManager.GetString("SUP_KONTAKT_ZEITEN", resourceCulture);

		public static string SUP_PAKET_DATEIFILTER => ResourceManager.GetString("SUP_PAKET_DATEIFILTER", resourceCulture);

		public static string SUP_PAKET_DIALOGTITEL => ResourceManager.GetString("SUP_PAKET_DIALOGTITEL", resourceCulture);

		public static string SUP_PAKET_ENTHALTEN => ResourceManager.GetString("SUP_PAKET_ENTHALTEN", resourceCulture);

		public static string SUP_PAKET_FEHLEND => ResourceManager.GetString("SUP_PAKET_FEHLEND", resourceCulture);

		public static string SUP_PAKET_FEHLER => ResourceManager.GetString("SUP_PAKET_FEHLER", resourceCulture);

		public static string SUP_PAKET_GESPEICHERT => ResourceManager.GetString("SUP_PAKET_GESPEICHERT", resourceCulture);

		public static string SUP_PAKET_HAKEN => ResourceManager.GetString("SUP_PAKET_HAKEN", resourceCulture);

		public static string SUP_PAKET_HAKEN_HINWEIS => ResourceManager.GetString("SUP_PAKET_HAKEN_HINWEIS", resourceCulture);

		public static string SUP_PAKET_HINWEIS => ResourceManager.GetString("SUP_PAKET_HINWEIS", resourceCulture);

		public static string SUP_PAKET_KEIN_ZIEL => ResourceManager.GetString("SUP_PAKET_KEIN_ZIEL", resourceCulture);

		public static string SUP_PAKET_KNOPF => ResourceManager.GetString("SUP_PAKET_KNOPF", resourceCulture);

		public static string SWB_AK3_OHNE_KASKADENSTUNDE => ResourceManager.GetString("SWB_AK3_OHNE_KASKADENSTUNDE", resourceCulture);

		public static string SWB_AUFH_VERBRAUCH_PRAEFIX => ResourceManager.GetString("SWB_AUFH_VERBRAUCH_PRAEFIX", resourceCulture);

		public static string SWB_BRAUCHWASSER_FEHLER => ResourceManager.GetString("SWB_BRAUCHWASSER_FEHLER", resourceCulture);

		public static string SWB_MODELL_UNBEKANNT => ResourceManager.GetString("SWB_MODELL_UNBEKANNT", resourceCulture);

		public static string SWB_PFLICHTGROESSE => ResourceManager.GetString("SWB_PFLICHTGROESSE", resourceCulture);

		public static string SWB_PROZESSWAERME_FEHLER => ResourceManager.GetString("SWB_PROZESSWAERME_FEHLER", resourceCulture);

		public static string SWB_VERBRAUCH_ALT_NULL => ResourceManager.GetString("SWB_VERBRAUCH_ALT_NULL", resourceCulture);

		public static string SWP_QUELLSPEICHER_MEHRFACH => ResourceManager.GetString("SWP_QUELLSPEICHER_MEHRFACH", resourceCulture);

		public static string SWQ_QUELLSPEICHER_AUFBAU => ResourceManager.GetString("SWQ_QUELLSPEICHER_AUFBAU", resourceCulture);

		public static string SWQ_QUELLSPEICHER_AUS_KATALOG => ResourceManager.GetString("SWQ_QUELLSPEICHER_AUS_KATALOG", resourceCulture);

		public static string SWQ_QUELLSPEICHER_ID_OHNE_ZEILE => ResourceManager.GetString("SWQ_QUELLSPEICHER_ID_OHNE_ZEILE", resourceCulture);

		public static string SWQ_QUELLTEMP_FEHLGESCHLAGEN => ResourceManager.GetString("SWQ_QUELLTEMP_FEHLGESCHLAGEN", resourceCulture);

		public static string SWQ_TIEFE_UNSTIMMIG => ResourceManager.GetString("SWQ_TIEFE_UNSTIMMIG", resourceCulture);

		public static string SWS_HAUPT_OHNE_PUFFER => ResourceManager.GetString("SWS_HAUPT_OHNE_PUFFER", resourceCulture);

		public static string SWS_ZWEIT_OHNE_PUFFER => ResourceManager.GetString("SWS_ZWEIT_OHNE_PUFFER", resourceCulture);

		public static string SZA_AUFKLAPPEN => ResourceManager.GetString("SZA_AUFKLAPPEN", resourceCulture);

		public static string SZA_BTN_ALLE => ResourceManager.GetString("SZA_BTN_ALLE", resourceCulture);

		public static string SZA_BTN_GEBAEUDE_HINWEIS => ResourceManager.GetString("SZA_BTN_GEBAEUDE_HINWEIS", resourceCulture);

		public static string SZA_BTN_SCHLIESSEN => ResourceManager.GetString("SZA_BTN_SCHLIESSEN", resourceCulture);

		public static string SZA_BTN_ZURUECK => ResourceManager.GetString("SZA_BTN_ZURUECK", resourceCulture);

		public static string SZA_ERSATZ_KOPF => ResourceManager.GetString("SZA_ERSATZ_KOPF", resourceCulture);

		public static string SZA_ERSATZ_MARKE => ResourceManager.GetString("SZA_ERSATZ_MARKE", resourceCulture);

		public static string SZA_ERSATZ_MSG => ResourceManager.GetString("SZA_ERSATZ_MSG", resourceCulture);

		public static string SZA_ERSATZ_TYPWAHL => ResourceManager.GetString("SZA_ERSATZ_TYPWAHL", resourceCulture);

		public static string SZA_GELTUNG_GESCHOSS => ResourceManager.GetString("SZA_GELTUNG_GESCHOSS", resourceCulture);

		public static string SZA_GELTUNG_GRUPPE => ResourceManager.GetString("SZA_GELTUNG_GRUPPE", resourceCulture);

		public static string SZA_GELTUNG_NAME => ResourceManager.GetString("SZA_GELTUNG_NAME", resourceCulture);

		public static string SZA_GELTUNG_TYPGRUPPE => ResourceManager.GetString("SZA_GELTUNG_TYPGRUPPE", resourceCulture);

		public static string SZA_GELTUNG_ZONE => ResourceManager.GetString("SZA_GELTUNG_ZONE", resourceCulture);

		public static string SZA_GRUPPIEREN => ResourceManager.GetString("SZA_GRUPPIEREN", resourceCulture);

		public static string SZA_GRUPPIERUNG_GESCHOSS => ResourceManager.GetString("SZA_GRUPPIERUNG_GESCHOSS", resourceCulture);

		public static string SZA_GRUPPIERUNG_NAME => ResourceManager.GetString("SZA_GRUPPIERUNG_NAME", resourceCulture);

		public static string SZA_GRUPPIERUNG_ZONE => ResourceManager.GetString("SZA_GRUPPIERUNG_ZONE", resourceCulture);

		public static string SZA_HERKUNFT_KATALOGAUFBAU => ResourceManager.GetString("SZA_HERKUNFT_KATALOGAUFBAU", resourceCulture);

		public static string SZA_HERKUNFT_PROJEKTAUFBAU => ResourceManager.GetString("SZA_HERKUNFT_PROJEKTAUFBAU", resourceCulture);

		public static string SZA_HERKUNFT_TYPAUFBAU => ResourceManager.GetString("SZA_HERKUNFT_TYPAUFBAU", resourceCulture);

		public static string SZA_HILFE_KURZ => ResourceManager.GetString("SZA_HILFE_KURZ", resourceCulture);

		public static string SZA_HINWEIS_ABWEICHUNG => ResourceManager.GetString("SZA_HINWEIS_ABWEICHUNG", resourceCulture);

		public static string SZA_IMPORT_HINWEIS => ResourceManager.GetString("SZA_IMPORT_HINWEIS", resourceCulture);

		public static string SZA_IMPORT_MSG_KEINE => ResourceManager.GetString("SZA_IMPORT_MSG_KEINE", resourceCulture);

		public static string SZA_IMPORT_MSG_OK => ResourceManager.GetString("SZA_IMPORT_MSG_OK", resourceCulture);

		public static string SZA_IMPORT_MSG_ZURUECK => ResourceManager.GetString("SZA_IMPORT_MSG_ZURUECK", resourceCulture);

		public static string SZA_KEIN_VORSCHLAG => ResourceManager.GetString("SZA_KEIN_VORSCHLAG", resourceCulture);

		public static string SZA_KOPF => ResourceManager.GetString("SZA_KOPF", resourceCulture);

		public static string SZA_LEER => ResourceManager.GetString("SZA_LEER", resourceCulture);

		public static string SZA_MSG_KEINE => ResourceManager.GetString("SZA_MSG_KEINE", resourceCulture);

		public static string SZA_MSG_OK => ResourceManager.GetString("SZA_MSG_OK", resourceCulture);

		public static string SZA_MSG_ZURUECK => ResourceManager.GetString("SZA_MSG_ZURUECK", resourceCulture);

		public static string SZA_SPALTE_ABWEICHUNG => ResourceManager.GetString("SZA_SPALTE_ABWEICHUNG", resourceCulture);

		public static string SZA_SPALTE_ANZAHL => ResourceManager.GetString("SZA_SPALTE_ANZAHL", resourceCulture);

		public static string SZA_SPALTE_FLAECHE => ResourceManager.GetString("SZA_SPALTE_FLAECHE", resourceCulture);

		public static string SZA_SPALTE_GELTUNG => ResourceManager.GetString("SZA_SPALTE_GELTUNG", resourceCulture);

		public static string SZA_SPALTE_GRUPPE => ResourceManager.GetString("SZA_SPALTE_GRUPPE", resourceCulture);

		public static string SZA_SPALTE_U => ResourceManager.GetString("SZA_SPALTE_U", resourceCulture);

		public static string SZA_SPALTE_VORSCHLAG => ResourceManager.GetString("SZA_SPALTE_VORSCHLAG", resourceCulture);

		public static string SZA_SPALTE_WAHL => ResourceManager.GetString("SZA_SPALTE_WAHL", resourceCulture);

		public static string SZA_SPALTE_ZIELU => ResourceManager.GetString("SZA_SPALTE_ZIELU", resourceCulture);

		public static string SZA_SUCHE => ResourceManager.GetString("SZA_SUCHE", resourceCulture);

		public static string SZA_SUCHE_KEINE => ResourceManager.GetString("SZA_SUCHE_KEINE", resourceCulture);

		public static string SZA_SUCHE_PLATZHALTER => ResourceManager.GetString("SZA_SUCHE_PLATZHALTER", resourceCulture);

		public static string SZA_SUCHE_TREFFER => ResourceManager.GetString("SZA_SUCHE_TREFFER", resourceCulture);

		public static string SZA_TASTEN => ResourceManager.GetString("SZA_TASTEN", resourceCulture);
	}
}
