namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder-Klasse
    // über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string KI_FRAGE_VF_PRUEF_BLOCK_VERBUNDEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_BLOCK_VERBUNDEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_DATUMSFELD {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_DATUMSFELD", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_EXTERN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_EXTERN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_FASSUNG_ALT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_FASSUNG_ALT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_FASSUNG_NEU {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_FASSUNG_NEU", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_FORMAT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_FORMAT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_GROESSE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_GROESSE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_GROESSE_ENTPACKT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_GROESSE_ENTPACKT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_GUELTIGKEIT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_GUELTIGKEIT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_KAPITEL_DOPPELT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_KAPITEL_DOPPELT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_KAPITEL_IM_BLOCK {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_KAPITEL_IM_BLOCK", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_KAPITEL_NEU {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_KAPITEL_NEU", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_KLAMMER_OFFEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_KLAMMER_OFFEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_KOMMENTARE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_KOMMENTARE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_KONTEXT_GEBAEUDE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_KONTEXT_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_KONTEXT_STAND {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_KONTEXT_STAND", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_MAKROS {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_MAKROS", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_MARKE_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_MARKE_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_MUSTER_OHNE_ROLLEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_MUSTER_OHNE_ROLLEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_NORMALFORM {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_NORMALFORM", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_OHNE_PLATZHALTER {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_OHNE_PLATZHALTER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_ORT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_ORT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_PAARSICHT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_PAARSICHT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_POSITION {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_POSITION", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_SPAETER {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_SPAETER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_SPRACHE {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_SPRACHE", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_SZENARIO_GEMISCHT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_SZENARIO_GEMISCHT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_UEBERSCHRIFTEN {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_UEBERSCHRIFTEN", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_UNLESBAR {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_UNLESBAR", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_VORLAGENVERWEIS {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_VORLAGENVERWEIS", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_WENN_KEIN_SCHALTER {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_WENN_KEIN_SCHALTER", resourceCulture);
            }
        }
        
        public static string KI_FRAGE_VF_PRUEF_WENN_OHNE_SCHALTER {
            get {
                return ResourceManager.GetString("KI_FRAGE_VF_PRUEF_WENN_OHNE_SCHALTER", resourceCulture);
            }
        }
        
        public static string KI_GIMP_EIN_GEBAEUDE {
            get {
                return ResourceManager.GetString("KI_GIMP_EIN_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KI_GIMP_ERST_LESEN {
            get {
                return ResourceManager.GetString("KI_GIMP_ERST_LESEN", resourceCulture);
            }
        }
        
        public static string KI_GIMP_KEINE_NORDRICHTUNG {
            get {
                return ResourceManager.GetString("KI_GIMP_KEINE_NORDRICHTUNG", resourceCulture);
            }
        }
        
        public static string KI_GIMP_KEINE_QUELLWAHL {
            get {
                return ResourceManager.GetString("KI_GIMP_KEINE_QUELLWAHL", resourceCulture);
            }
        }
        
        public static string KI_GIMP_KEINE_ZONENREGEL {
            get {
                return ResourceManager.GetString("KI_GIMP_KEINE_ZONENREGEL", resourceCulture);
            }
        }
        
        public static string KI_GIMP_KEINE_ZONIERUNGSWAHL {
            get {
                return ResourceManager.GetString("KI_GIMP_KEINE_ZONIERUNGSWAHL", resourceCulture);
            }
        }
        
        public static string KI_GIMP_KEIN_BAUTEILVORSCHLAG {
            get {
                return ResourceManager.GetString("KI_GIMP_KEIN_BAUTEILVORSCHLAG", resourceCulture);
            }
        }
        
        public static string KI_GIMP_KEIN_CADSOLLWERT {
            get {
                return ResourceManager.GetString("KI_GIMP_KEIN_CADSOLLWERT", resourceCulture);
            }
        }
        
        public static string KI_GIMP_LAEUFT {
            get {
                return ResourceManager.GetString("KI_GIMP_LAEUFT", resourceCulture);
            }
        }
        
        public static string KI_GIMP_RUECKFRAGE {
            get {
                return ResourceManager.GetString("KI_GIMP_RUECKFRAGE", resourceCulture);
            }
        }
        
        public static string KI_GIO_FORMAT_FEST {
            get {
                return ResourceManager.GetString("KI_GIO_FORMAT_FEST", resourceCulture);
            }
        }
        
        public static string KI_GIO_KEIN_JAHR {
            get {
                return ResourceManager.GetString("KI_GIO_KEIN_JAHR", resourceCulture);
            }
        }
        
        public static string KI_GIO_NUR_EXCEL {
            get {
                return ResourceManager.GetString("KI_GIO_NUR_EXCEL", resourceCulture);
            }
        }
        
        public static string KI_HILFEBETRIEB_BEGRUESSUNG {
            get {
                return ResourceManager.GetString("KI_HILFEBETRIEB_BEGRUESSUNG", resourceCulture);
            }
        }
        
        public static string KI_HILFEBETRIEB_SUCHEN_BTN {
            get {
                return ResourceManager.GetString("KI_HILFEBETRIEB_SUCHEN_BTN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_ABBRECHEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_ABBRECHEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_ABGELEHNT {
            get {
                return ResourceManager.GetString("KI_HINWEIS_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_ABSCHALTEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_ABSCHALTEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_AKTIONEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_AKTIONEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_BEACHTEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_BEACHTEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_EINLEITUNG {
            get {
                return ResourceManager.GetString("KI_HINWEIS_EINLEITUNG", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_EMPFAENGER {
            get {
                return ResourceManager.GetString("KI_HINWEIS_EMPFAENGER", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_FASSUNG {
            get {
                return ResourceManager.GetString("KI_HINWEIS_FASSUNG", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_FENSTER {
            get {
                return ResourceManager.GetString("KI_HINWEIS_FENSTER", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_NICHT {
            get {
                return ResourceManager.GetString("KI_HINWEIS_NICHT", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_OK {
            get {
                return ResourceManager.GetString("KI_HINWEIS_OK", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_SCHLIESSEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_STAND_ALT {
            get {
                return ResourceManager.GetString("KI_HINWEIS_STAND_ALT", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_STAND_JA {
            get {
                return ResourceManager.GetString("KI_HINWEIS_STAND_JA", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_STAND_NEIN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_STAND_NEIN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_TITEL {
            get {
                return ResourceManager.GetString("KI_HINWEIS_TITEL", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEBERTRAGEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEBERTRAGEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEB_ABSCHALTEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEB_ABSCHALTEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEB_AKTIONEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEB_AKTIONEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEB_BEACHTEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEB_BEACHTEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEB_EMPFAENGER {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEB_EMPFAENGER", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEB_NICHT {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEB_NICHT", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEB_UEBERTRAGEN {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEB_UEBERTRAGEN", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_UEB_VERANTWORTUNG {
            get {
                return ResourceManager.GetString("KI_HINWEIS_UEB_VERANTWORTUNG", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_VERANTWORTUNG {
            get {
                return ResourceManager.GetString("KI_HINWEIS_VERANTWORTUNG", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_ZEILE {
            get {
                return ResourceManager.GetString("KI_HINWEIS_ZEILE", resourceCulture);
            }
        }
        
        public static string KI_HINWEIS_ZEILE_LINK {
            get {
                return ResourceManager.GetString("KI_HINWEIS_ZEILE_LINK", resourceCulture);
            }
        }
        
        public static string KI_IKF_AKTION_NICHT_ERLAUBT {
            get {
                return ResourceManager.GetString("KI_IKF_AKTION_NICHT_ERLAUBT", resourceCulture);
            }
        }
        
        public static string KI_IKF_NAME_NUR_UMBENENNEN {
            get {
                return ResourceManager.GetString("KI_IKF_NAME_NUR_UMBENENNEN", resourceCulture);
            }
        }
        
        public static string KI_KATALOGWAHL_ALLE_ERL {
            get {
                return ResourceManager.GetString("KI_KATALOGWAHL_ALLE_ERL", resourceCulture);
            }
        }
        
        public static string KI_KATALOGWAHL_ALLE_NAME {
            get {
                return ResourceManager.GetString("KI_KATALOGWAHL_ALLE_NAME", resourceCulture);
            }
        }
        
        public static string KI_KATALOGWAHL_MASKE {
            get {
                return ResourceManager.GetString("KI_KATALOGWAHL_MASKE", resourceCulture);
            }
        }
        
        public static string KI_KATALOGWAHL_STAND {
            get {
                return ResourceManager.GetString("KI_KATALOGWAHL_STAND", resourceCulture);
            }
        }
        
        public static string KI_KATALOGWAHL_ZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_KATALOGWAHL_ZAHL_ERL", resourceCulture);
            }
        }
        
        public static string KI_KATALOGWAHL_ZAHL_NAME {
            get {
                return ResourceManager.GetString("KI_KATALOGWAHL_ZAHL_NAME", resourceCulture);
            }
        }
        
        public static string KI_KERN_AKTION_OHNE_AUSFUEHRUNG {
            get {
                return ResourceManager.GetString("KI_KERN_AKTION_OHNE_AUSFUEHRUNG", resourceCulture);
            }
        }
        
        public static string KI_KERN_AKTION_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_KERN_AKTION_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_KERN_ANTWORT_LEER {
            get {
                return ResourceManager.GetString("KI_KERN_ANTWORT_LEER", resourceCulture);
            }
        }
        
        public static string KI_KERN_AUSSERHALB_BEREICH {
            get {
                return ResourceManager.GetString("KI_KERN_AUSSERHALB_BEREICH", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_ABGELEHNT {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_GESTOERT {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_GESTOERT", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_KEIN_SCHLUESSEL {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_KEIN_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_KONTINGENT {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_KONTINGENT", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_PROTOKOLLKOPF {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_PROTOKOLLKOPF", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_PROTOKOLLZEILE {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_PROTOKOLLZEILE", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_SCHLUESSEL_UNGUELTIG {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_SCHLUESSEL_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KI_KERN_DIENST_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_KERN_DIENST_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_AKTION {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_AKTION", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_ANDOCKPUNKT {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_ANDOCKPUNKT", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_ANGABEN {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_ANGABEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_GUELTIG_BIS {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_GUELTIG_BIS", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_RUECKHOLBAR {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_RUECKHOLBAR", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_SICHERUNG {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_SICHERUNG", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_VORSCHAU {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_WIRKUNG {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_WIRKUNG", resourceCulture);
            }
        }
        
        public static string KI_KERN_FELD_ZWECK {
            get {
                return ResourceManager.GetString("KI_KERN_FELD_ZWECK", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_ABGEBROCHEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_ABGELEHNT {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_FEHLT {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_FEHLT", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_FREMD {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_FREMD", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_OFFEN {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_OFFEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_UEBERHOLT {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_UEBERHOLT", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_VERBRAUCHT {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_VERBRAUCHT", resourceCulture);
            }
        }
        
        public static string KI_KERN_FREIGABE_VERFALLEN {
            get {
                return ResourceManager.GetString("KI_KERN_FREIGABE_VERFALLEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_KEINE_ANGABEN {
            get {
                return ResourceManager.GetString("KI_KERN_KEINE_ANGABEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_KEINE_GANZZAHL {
            get {
                return ResourceManager.GetString("KI_KERN_KEINE_GANZZAHL", resourceCulture);
            }
        }
        
        public static string KI_KERN_KEINE_LISTE {
            get {
                return ResourceManager.GetString("KI_KERN_KEINE_LISTE", resourceCulture);
            }
        }
        
        public static string KI_KERN_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("KI_KERN_KEINE_ZAHL", resourceCulture);
            }
        }
        
        public static string KI_KERN_KEIN_OBJEKT {
            get {
                return ResourceManager.GetString("KI_KERN_KEIN_OBJEKT", resourceCulture);
            }
        }
        
        public static string KI_KERN_KEIN_TEXT {
            get {
                return ResourceManager.GetString("KI_KERN_KEIN_TEXT", resourceCulture);
            }
        }
        
        public static string KI_KERN_KEIN_WAHRHEITSWERT {
            get {
                return ResourceManager.GetString("KI_KERN_KEIN_WAHRHEITSWERT", resourceCulture);
            }
        }
        
        public static string KI_KERN_LISTE_LEER {
            get {
                return ResourceManager.GetString("KI_KERN_LISTE_LEER", resourceCulture);
            }
        }
        
        public static string KI_KERN_MEHRERE_WERKZEUGE {
            get {
                return ResourceManager.GetString("KI_KERN_MEHRERE_WERKZEUGE", resourceCulture);
            }
        }
        
        public static string KI_KERN_PARAMETER_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_KERN_PARAMETER_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KI_KERN_PFLICHTFELD_FEHLT {
            get {
                return ResourceManager.GetString("KI_KERN_PFLICHTFELD_FEHLT", resourceCulture);
            }
        }
        
        public static string KI_KERN_REIHE_AENDERUNG {
            get {
                return ResourceManager.GetString("KI_KERN_REIHE_AENDERUNG", resourceCulture);
            }
        }
        
        public static string KI_KERN_REIHE_GEKUERZT {
            get {
                return ResourceManager.GetString("KI_KERN_REIHE_GEKUERZT", resourceCulture);
            }
        }
        
        public static string KI_KERN_REIHE_UMFANG {
            get {
                return ResourceManager.GetString("KI_KERN_REIHE_UMFANG", resourceCulture);
            }
        }
        
        public static string KI_KERN_REIHE_WEITERE {
            get {
                return ResourceManager.GetString("KI_KERN_REIHE_WEITERE", resourceCulture);
            }
        }
        
        public static string KI_KERN_RIEGEL_STUFE_GESPERRT {
            get {
                return ResourceManager.GetString("KI_KERN_RIEGEL_STUFE_GESPERRT", resourceCulture);
            }
        }
        
        public static string KI_KERN_RIEGEL_ZU {
            get {
                return ResourceManager.GetString("KI_KERN_RIEGEL_ZU", resourceCulture);
            }
        }
        
        public static string KI_KERN_RUECKHOLBAR_JA {
            get {
                return ResourceManager.GetString("KI_KERN_RUECKHOLBAR_JA", resourceCulture);
            }
        }
        
        public static string KI_KERN_RUECKHOLBAR_NEIN {
            get {
                return ResourceManager.GetString("KI_KERN_RUECKHOLBAR_NEIN", resourceCulture);
            }
        }
        
        public static string KI_KERN_RUNDENDECKEL_ERREICHT {
            get {
                return ResourceManager.GetString("KI_KERN_RUNDENDECKEL_ERREICHT", resourceCulture);
            }
        }
        
        public static string KI_KERN_STUFE_LESEN {
            get {
                return ResourceManager.GetString("KI_KERN_STUFE_LESEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_STUFE_RECHNEN {
            get {
                return ResourceManager.GetString("KI_KERN_STUFE_RECHNEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_STUFE_SCHREIBEN {
            get {
                return ResourceManager.GetString("KI_KERN_STUFE_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string KI_KERN_TEXT_LEER {
            get {
                return ResourceManager.GetString("KI_KERN_TEXT_LEER", resourceCulture);
            }
        }
        
        public static string KI_KERN_TEXT_ZU_LANG {
            get {
                return ResourceManager.GetString("KI_KERN_TEXT_ZU_LANG", resourceCulture);
            }
        }
        
        public static string KI_KERN_UEBER_GRENZE {
            get {
                return ResourceManager.GetString("KI_KERN_UEBER_GRENZE", resourceCulture);
            }
        }
        
        public static string KI_KERN_UNTER_GRENZE {
            get {
                return ResourceManager.GetString("KI_KERN_UNTER_GRENZE", resourceCulture);
            }
        }
        
        public static string KI_KERN_WERT_NICHT_ERLAUBT {
            get {
                return ResourceManager.GetString("KI_KERN_WERT_NICHT_ERLAUBT", resourceCulture);
            }
        }
        
        public static string KI_KERN_WIRKUNG_LESEN {
            get {
                return ResourceManager.GetString("KI_KERN_WIRKUNG_LESEN", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_BEZEICHNUNG {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_BEZEICHNUNG", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_CODE {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_CODE", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_FGAS {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_FGAS", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_GRUPPE {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_GRUPPE", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_GWP {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_GWP", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_GWP_QUELLE {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_GWP_QUELLE", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_NATUERLICH {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_NATUERLICH", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_PFAS {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_PFAS", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_QUELLE {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_QUELLE", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_SATZ {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_SATZ", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_SICHERHEIT {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_SICHERHEIT", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_SORTIERUNG {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_SORTIERUNG", resourceCulture);
            }
        }
        
        public static string KI_KMT_ERL_STATUS {
            get {
                return ResourceManager.GetString("KI_KMT_ERL_STATUS", resourceCulture);
            }
        }
        
        public static string KI_KNOPF_DIALOG_TOOLTIP {
            get {
                return ResourceManager.GetString("KI_KNOPF_DIALOG_TOOLTIP", resourceCulture);
            }
        }
        
        public static string KI_KNOPF_DIALOG_TOOLTIP_MIT_NAME {
            get {
                return ResourceManager.GetString("KI_KNOPF_DIALOG_TOOLTIP_MIT_NAME", resourceCulture);
            }
        }
        
        public static string KI_KNOPF_TOOLTIP {
            get {
                return ResourceManager.GetString("KI_KNOPF_TOOLTIP", resourceCulture);
            }
        }
        
        public static string KI_KONTEXT_STELLE {
            get {
                return ResourceManager.GetString("KI_KONTEXT_STELLE", resourceCulture);
            }
        }
        
        public static string KI_KUEB_NICHT_MOEGLICH {
            get {
                return ResourceManager.GetString("KI_KUEB_NICHT_MOEGLICH", resourceCulture);
            }
        }
        
        public static string KI_KUEB_NUR_PROJEKT {
            get {
                return ResourceManager.GetString("KI_KUEB_NUR_PROJEKT", resourceCulture);
            }
        }
        
        public static string KI_KUEB_NUR_VORLAGE {
            get {
                return ResourceManager.GetString("KI_KUEB_NUR_VORLAGE", resourceCulture);
            }
        }
        
        public static string KI_KUEB_ZIEL_FEST {
            get {
                return ResourceManager.GetString("KI_KUEB_ZIEL_FEST", resourceCulture);
            }
        }
        
        public static string KI_LAUF_ABBRUCH {
            get {
                return ResourceManager.GetString("KI_LAUF_ABBRUCH", resourceCulture);
            }
        }
        
        public static string KI_LAUF_ABGEBROCHEN {
            get {
                return ResourceManager.GetString("KI_LAUF_ABGEBROCHEN", resourceCulture);
            }
        }
    }
}
