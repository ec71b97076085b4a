namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Nachschlagen lokalisierter Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

      public static string GEBG_BTE_VORSCHLAG_SCHLOSS {
          get {
              return ResourceManager.GetString("GEBG_BTE_VORSCHLAG_SCHLOSS", resourceCulture);
          }
      }
      
      public static string GEBG_BTN_MEHR {
          get {
              return ResourceManager.GetString("GEBG_BTN_MEHR", resourceCulture);
          }
      }
      
      public static string GEBG_DATEI_MEHR {
          get {
              return ResourceManager.GetString("GEBG_DATEI_MEHR", resourceCulture);
          }
      }
      
      public static string GEBG_EBENE_BAUTEILE {
          get {
              return ResourceManager.GetString("GEBG_EBENE_BAUTEILE", resourceCulture);
          }
      }
      
      public static string GEBG_EBENE_WAHL {
          get {
              return ResourceManager.GetString("GEBG_EBENE_WAHL", resourceCulture);
          }
      }
      
      public static string GEBG_EBENE_ZONEN {
          get {
              return ResourceManager.GetString("GEBG_EBENE_ZONEN", resourceCulture);
          }
      }
      
      public static string GEBG_EBENE_ZONEN_ZUSATZ {
          get {
              return ResourceManager.GetString("GEBG_EBENE_ZONEN_ZUSATZ", resourceCulture);
          }
      }
      
      public static string GEBG_GEOMETRIE {
          get {
              return ResourceManager.GetString("GEBG_GEOMETRIE", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_HAND {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_HAND", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_NUR_ZONEN {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_NUR_ZONEN", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_QUELLE {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_QUELLE", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_UMGEHAENGT {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_UMGEHAENGT", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_ZIEL {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_ZIEL", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_ZUORDNEN {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_ZUORDNEN", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_ZUORDNEN_AUS {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_ZUORDNEN_AUS", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_ZUORDNEN_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_ZUORDNEN_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_ZUORDNEN_KEINE {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_ZUORDNEN_KEINE", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_ZURUECK {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_ZURUECK", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_ANS_ZURUECK_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_GEO_ANS_ZURUECK_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_FERTIG {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_FERTIG", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_KOND {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_KOND", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_KOND_AKTION {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_KOND_AKTION", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_RAEUME {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_RAEUME", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_RAEUME_AKTION {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_RAEUME_AKTION", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_RAUM {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_RAUM", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_RAUM_IN {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_RAUM_IN", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_RAUM_OHNE_WAHL {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_RAUM_OHNE_WAHL", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_ZONEN_LEER {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_ZONEN_LEER", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_ZONEN_LEER_AKTION {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_ZONEN_LEER_AKTION", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_ZONE_KOND {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_ZONE_KOND", resourceCulture);
          }
      }
      
      public static string GEBG_GEO_LUE_ZONE_LEER {
          get {
              return ResourceManager.GetString("GEBG_GEO_LUE_ZONE_LEER", resourceCulture);
          }
      }
      
      public static string GEBG_HUELLE {
          get {
              return ResourceManager.GetString("GEBG_HUELLE", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALLE_ZONEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALLE_ZONEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_ABBRECHEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_ABBRECHEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_ABGELEHNT {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_ABGELEHNT", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_NACHTRAGEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_NACHTRAGEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_NACHTRAGEN_GESPERRT {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_NACHTRAGEN_GESPERRT", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_NACHTRAGEN_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_NACHTRAGEN_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_OK {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_OK", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_TABELLE {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_TABELLE", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ALT_TITEL {
          get {
              return ResourceManager.GetString("GEBG_HUE_ALT_TITEL", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_BRAUCHT_DATEI {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_BRAUCHT_DATEI", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_DATEI {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_DATEI", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_DATEI_GESPERRT {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_DATEI_GESPERRT", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_DATEI_GRENZE {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_DATEI_GRENZE", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_DATEI_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_DATEI_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_DATEI_LAEUFT {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_DATEI_LAEUFT", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_GROSS {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_GROSS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_GROSS_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_GROSS_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_KLEIN {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_KLEIN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_KLEIN_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_KLEIN_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_QUELLE_ALTBESTAND {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_QUELLE_ALTBESTAND", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_QUELLE_BILANZ {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_QUELLE_BILANZ", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_QUELLE_DATEI {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_QUELLE_DATEI", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_QUELLE_FLAECHEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_QUELLE_FLAECHEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_QUELLE_STAND {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_QUELLE_STAND", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_STAND {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_STAND", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ANS_STAND_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_ANS_STAND_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_AUFBAUTEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_AUFBAUTEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_AUFBAUTEN_GESPERRT {
          get {
              return ResourceManager.GetString("GEBG_HUE_AUFBAUTEN_GESPERRT", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_AUFBAUTEN_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_AUFBAUTEN_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_BEARBEITEN_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_BEARBEITEN_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_BLATT_ARBEITSSTAND {
          get {
              return ResourceManager.GetString("GEBG_HUE_BLATT_ARBEITSSTAND", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_DUPLIZIEREN {
          get {
              return ResourceManager.GetString("GEBG_HUE_DUPLIZIEREN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_DUPLIZIEREN_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_DUPLIZIEREN_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ENTFERNEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_ENTFERNEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ENTFERNEN_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_ENTFERNEN_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_FRAGE_DUPLIZIEREN_TRENN {
          get {
              return ResourceManager.GetString("GEBG_HUE_FRAGE_DUPLIZIEREN_TRENN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_FRAGE_ENTFERNEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_FRAGE_ENTFERNEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_FRAGE_ENTFERNEN_TRENN {
          get {
              return ResourceManager.GetString("GEBG_HUE_FRAGE_ENTFERNEN_TRENN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_GEFUEHRT_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_GEFUEHRT_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_GEFUEHRT_VON {
          get {
              return ResourceManager.GetString("GEBG_HUE_GEFUEHRT_VON", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_LEER {
          get {
              return ResourceManager.GetString("GEBG_HUE_LEER", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_LUECKE_NAECHSTE_TABELLE {
          get {
              return ResourceManager.GetString("GEBG_HUE_LUECKE_NAECHSTE_TABELLE", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_LUFTSCHICHT {
          get {
              return ResourceManager.GetString("GEBG_HUE_LUFTSCHICHT", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NAECHSTE_FLAECHE {
          get {
              return ResourceManager.GetString("GEBG_HUE_NAECHSTE_FLAECHE", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NAECHSTE_FLAECHE_OHNE_ZONE {
          get {
              return ResourceManager.GetString("GEBG_HUE_NAECHSTE_FLAECHE_OHNE_ZONE", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NAECHSTE_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_NAECHSTE_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NAECHSTE_LUECKE_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_NAECHSTE_LUECKE_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NAECHSTE_LUECKE_KEINE {
          get {
              return ResourceManager.GetString("GEBG_HUE_NAECHSTE_LUECKE_KEINE", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NEU {
          get {
              return ResourceManager.GetString("GEBG_HUE_NEU", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NEU_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_HUE_NEU_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_NEU_PLUS {
          get {
              return ResourceManager.GetString("GEBG_HUE_NEU_PLUS", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_SP_UEINGETRAGEN {
          get {
              return ResourceManager.GetString("GEBG_HUE_SP_UEINGETRAGEN", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_SP_UEINGETRAGEN_KURZ {
          get {
              return ResourceManager.GetString("GEBG_HUE_SP_UEINGETRAGEN_KURZ", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_VERSCHATTUNG {
          get {
              return ResourceManager.GetString("GEBG_HUE_VERSCHATTUNG", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_VON_HAND {
          get {
              return ResourceManager.GetString("GEBG_HUE_VON_HAND", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ZONENWAHL {
          get {
              return ResourceManager.GetString("GEBG_HUE_ZONENWAHL", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ZONENWAHL_TEXT {
          get {
              return ResourceManager.GetString("GEBG_HUE_ZONENWAHL_TEXT", resourceCulture);
          }
      }
      
      public static string GEBG_HUE_ZONENWAHL_TITEL {
          get {
              return ResourceManager.GetString("GEBG_HUE_ZONENWAHL_TITEL", resourceCulture);
          }
      }
      
      public static string GEBG_IMPORTBAND {
          get {
              return ResourceManager.GetString("GEBG_IMPORTBAND", resourceCulture);
          }
      }
      
      public static string GEBG_KOPF_KATALOG {
          get {
              return ResourceManager.GetString("GEBG_KOPF_KATALOG", resourceCulture);
          }
      }
      
      public static string GEBG_KOPF_PROJEKT {
          get {
              return ResourceManager.GetString("GEBG_KOPF_PROJEKT", resourceCulture);
          }
      }
      
      public static string GEBG_KOPF_PROJEKTNAME {
          get {
              return ResourceManager.GetString("GEBG_KOPF_PROJEKTNAME", resourceCulture);
          }
      }
      
      public static string GEBG_KOPF_RECHENWEG {
          get {
              return ResourceManager.GetString("GEBG_KOPF_RECHENWEG", resourceCulture);
          }
      }
      
      public static string GEBG_LEGENDE_FEHLER {
          get {
              return ResourceManager.GetString("GEBG_LEGENDE_FEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_LEGENDE_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_LEGENDE_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_LEGENDE_VOLLSTAENDIG {
          get {
              return ResourceManager.GetString("GEBG_LEGENDE_VOLLSTAENDIG", resourceCulture);
          }
      }
      
      public static string GEBG_LEISTE {
          get {
              return ResourceManager.GetString("GEBG_LEISTE", resourceCulture);
          }
      }
      
      public static string GEBG_LEISTE_URSACHE_FEHLER {
          get {
              return ResourceManager.GetString("GEBG_LEISTE_URSACHE_FEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_LEISTE_URSACHE_WEITERE {
          get {
              return ResourceManager.GetString("GEBG_LEISTE_URSACHE_WEITERE", resourceCulture);
          }
      }
      
      public static string GEBG_LUECKEN_ALLE {
          get {
              return ResourceManager.GetString("GEBG_LUECKEN_ALLE", resourceCulture);
          }
      }
      
      public static string GEBG_LUECKEN_ZAEHLER {
          get {
              return ResourceManager.GetString("GEBG_LUECKEN_ZAEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_MARKE_BAUTEILE {
          get {
              return ResourceManager.GetString("GEBG_MARKE_BAUTEILE", resourceCulture);
          }
      }
      
      public static string GEBG_MARKE_FEHLER {
          get {
              return ResourceManager.GetString("GEBG_MARKE_FEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_MARKE_GERECHNET {
          get {
              return ResourceManager.GetString("GEBG_MARKE_GERECHNET", resourceCulture);
          }
      }
      
      public static string GEBG_MARKE_HINWEISE {
          get {
              return ResourceManager.GetString("GEBG_MARKE_HINWEISE", resourceCulture);
          }
      }
      
      public static string GEBG_MARKE_VERALTET {
          get {
              return ResourceManager.GetString("GEBG_MARKE_VERALTET", resourceCulture);
          }
      }
      
      public static string GEBG_MARKE_ZONEN {
          get {
              return ResourceManager.GetString("GEBG_MARKE_ZONEN", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_HUE_ERSATZ {
          get {
              return ResourceManager.GetString("GEBG_MELD_HUE_ERSATZ", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_HUE_ERWARTET {
          get {
              return ResourceManager.GetString("GEBG_MELD_HUE_ERWARTET", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_HUE_FEHLT {
          get {
              return ResourceManager.GetString("GEBG_MELD_HUE_FEHLT", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_HUE_UABGLEICH {
          get {
              return ResourceManager.GetString("GEBG_MELD_HUE_UABGLEICH", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_HUE_UABGLEICH_ERWARTET {
          get {
              return ResourceManager.GetString("GEBG_MELD_HUE_UABGLEICH_ERWARTET", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_MODELL_ERWARTET {
          get {
              return ResourceManager.GetString("GEBG_MELD_MODELL_ERWARTET", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_REGEL_ERWARTET {
          get {
              return ResourceManager.GetString("GEBG_MELD_REGEL_ERWARTET", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_ZONEN_ERWARTET {
          get {
              return ResourceManager.GetString("GEBG_MELD_ZONEN_ERWARTET", resourceCulture);
          }
      }
      
      public static string GEBG_MELD_ZONEN_WO {
          get {
              return ResourceManager.GetString("GEBG_MELD_ZONEN_WO", resourceCulture);
          }
      }
      
      public static string GEBG_MENUE_MEHR {
          get {
              return ResourceManager.GetString("GEBG_MENUE_MEHR", resourceCulture);
          }
      }
      
      public static string GEBG_MSG_ENTWURF_SCHRITT {
          get {
              return ResourceManager.GetString("GEBG_MSG_ENTWURF_SCHRITT", resourceCulture);
          }
      }
      
      public static string GEBG_NUTZUNG {
          get {
              return ResourceManager.GetString("GEBG_NUTZUNG", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_ALLE {
          get {
              return ResourceManager.GetString("GEBG_PRF_ALLE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_AUFHEBEN {
          get {
              return ResourceManager.GetString("GEBG_PRF_AUFHEBEN", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_AUFHEBEN_ALLE {
          get {
              return ResourceManager.GetString("GEBG_PRF_AUFHEBEN_ALLE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_AUSGEBLENDET {
          get {
              return ResourceManager.GetString("GEBG_PRF_AUSGEBLENDET", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_BESTAETIGEN {
          get {
              return ResourceManager.GetString("GEBG_PRF_BESTAETIGEN", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_BESTAETIGEN_ALLE {
          get {
              return ResourceManager.GetString("GEBG_PRF_BESTAETIGEN_ALLE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_BESTAETIGT {
          get {
              return ResourceManager.GetString("GEBG_PRF_BESTAETIGT", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_BUENDEL_AUF {
          get {
              return ResourceManager.GetString("GEBG_PRF_BUENDEL_AUF", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_BUENDEL_WO {
          get {
              return ResourceManager.GetString("GEBG_PRF_BUENDEL_WO", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_BUENDEL_ZU {
          get {
              return ResourceManager.GetString("GEBG_PRF_BUENDEL_ZU", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_FEHLER {
          get {
              return ResourceManager.GetString("GEBG_PRF_FEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_FILTER {
          get {
              return ResourceManager.GetString("GEBG_PRF_FILTER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_FILTER_BESTAETIGT {
          get {
              return ResourceManager.GetString("GEBG_PRF_FILTER_BESTAETIGT", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_FUSSNOTE {
          get {
              return ResourceManager.GetString("GEBG_PRF_FUSSNOTE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_GEHEZU {
          get {
              return ResourceManager.GetString("GEBG_PRF_GEHEZU", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_HINWEISE {
          get {
              return ResourceManager.GetString("GEBG_PRF_HINWEISE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_HINWEIS_IMPORT {
          get {
              return ResourceManager.GetString("GEBG_PRF_HINWEIS_IMPORT", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_IM_VIEWER {
          get {
              return ResourceManager.GetString("GEBG_PRF_IM_VIEWER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_KEINE {
          get {
              return ResourceManager.GetString("GEBG_PRF_KEINE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_LEER_FILTER {
          get {
              return ResourceManager.GetString("GEBG_PRF_LEER_FILTER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_LUECKE {
          get {
              return ResourceManager.GetString("GEBG_PRF_LUECKE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_LUECKEN {
          get {
              return ResourceManager.GetString("GEBG_PRF_LUECKEN", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_MODELL {
          get {
              return ResourceManager.GetString("GEBG_PRF_MODELL", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_N_FEHLER {
          get {
              return ResourceManager.GetString("GEBG_PRF_N_FEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_N_HINWEIS {
          get {
              return ResourceManager.GetString("GEBG_PRF_N_HINWEIS", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_N_LUECKE {
          get {
              return ResourceManager.GetString("GEBG_PRF_N_LUECKE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_N_LUECKEN {
          get {
              return ResourceManager.GetString("GEBG_PRF_N_LUECKEN", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_OEFFNEN {
          get {
              return ResourceManager.GetString("GEBG_PRF_OEFFNEN", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_PILLE_FEHLER {
          get {
              return ResourceManager.GetString("GEBG_PRF_PILLE_FEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_PILLE_HINWEISE {
          get {
              return ResourceManager.GetString("GEBG_PRF_PILLE_HINWEISE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_QUELLE_EINGABE {
          get {
              return ResourceManager.GetString("GEBG_PRF_QUELLE_EINGABE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_QUELLE_IFC {
          get {
              return ResourceManager.GetString("GEBG_PRF_QUELLE_IFC", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_QUELLE_PROJEKTDATEI {
          get {
              return ResourceManager.GetString("GEBG_PRF_QUELLE_PROJEKTDATEI", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_QUELLE_REGEL {
          get {
              return ResourceManager.GetString("GEBG_PRF_QUELLE_REGEL", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_QUELLE_VORLAGE {
          get {
              return ResourceManager.GetString("GEBG_PRF_QUELLE_VORLAGE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_SCHWERE_BESTAETIGT {
          get {
              return ResourceManager.GetString("GEBG_PRF_SCHWERE_BESTAETIGT", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_SP_AKTION {
          get {
              return ResourceManager.GetString("GEBG_PRF_SP_AKTION", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_SP_ERWARTET {
          get {
              return ResourceManager.GetString("GEBG_PRF_SP_ERWARTET", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_SP_SCHWERE {
          get {
              return ResourceManager.GetString("GEBG_PRF_SP_SCHWERE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_SP_WAS {
          get {
              return ResourceManager.GetString("GEBG_PRF_SP_WAS", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_SP_WO {
          get {
              return ResourceManager.GetString("GEBG_PRF_SP_WO", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_UNTER_ERWARTET {
          get {
              return ResourceManager.GetString("GEBG_PRF_UNTER_ERWARTET", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_WEITER_SIMULATION {
          get {
              return ResourceManager.GetString("GEBG_PRF_WEITER_SIMULATION", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_WOHER {
          get {
              return ResourceManager.GetString("GEBG_PRF_WOHER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_WOHER_ALLE {
          get {
              return ResourceManager.GetString("GEBG_PRF_WOHER_ALLE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_ZAEHLER_FEHLER {
          get {
              return ResourceManager.GetString("GEBG_PRF_ZAEHLER_FEHLER", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_ZAEHLER_HINWEISE {
          get {
              return ResourceManager.GetString("GEBG_PRF_ZAEHLER_HINWEISE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_ZAEHLER_OHNE {
          get {
              return ResourceManager.GetString("GEBG_PRF_ZAEHLER_OHNE", resourceCulture);
          }
      }
      
      public static string GEBG_PRF_ZEIGEN {
          get {
              return ResourceManager.GetString("GEBG_PRF_ZEIGEN", resourceCulture);
          }
      }
  }
}
