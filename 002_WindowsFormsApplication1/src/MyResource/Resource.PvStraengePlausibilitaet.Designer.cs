namespace WindowsFormsApplication1.MyResource {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen lokalisierter Zeichenfolgen.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        public static string PVIMP_SP_PMP {
            get {
                return ResourceManager.GetString("PVIMP_SP_PMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelle ähnelt.
        /// </summary>
        public static string PVIMP_SP_QUELLE {
            get {
                return ResourceManager.GetString("PVIMP_SP_QUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Technologie ähnelt.
        /// </summary>
        public static string PVIMP_SP_TECHNOLOGIE {
            get {
                return ResourceManager.GetString("PVIMP_SP_TECHNOLOGIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VOC ähnelt.
        /// </summary>
        public static string PVIMP_SP_VOC {
            get {
                return ResourceManager.GetString("PVIMP_SP_VOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ✔ ähnelt.
        /// </summary>
        public static string PVIMP_STATUS_BEREIT {
            get {
                return ResourceManager.GetString("PVIMP_STATUS_BEREIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gefunden ähnelt.
        /// </summary>
        public static string PVIMP_STATUS_GEFUNDEN {
            get {
                return ResourceManager.GetString("PVIMP_STATUS_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PV-Modul übernehmen ähnelt.
        /// </summary>
        public static string PVIMP_TITEL {
            get {
                return ResourceManager.GetString("PVIMP_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter ähnelt.
        /// </summary>
        public static string PVM_ANLAGE_BTN_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("PVM_ANLAGE_BTN_WECHSELRICHTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modell für die Zeitkoffizienten ähnelt.
        /// </summary>
        public static string PVM_ANLAGE_LABEL_MODELL {
            get {
                return ResourceManager.GetString("PVM_ANLAGE_LABEL_MODELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Modell wählt den maßgebenden n-OCT häufiger NOCT aus. Der Berechnungsgang rechnet immer mit dem geltenden Wert, der im ersten Rechenpunkt PV-Modul und in der Zeit-Wirkungsgrad-Auswertung benutzt wird. ähnelt.
        /// </summary>
        public static string PVM_ANLAGE_TIP_MODELL {
            get {
                return ResourceManager.GetString("PVM_ANLAGE_TIP_MODELL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wechselrichter rechnet im zweiten Rechenpunkt DC-Seite am Wechselrichter mit der Gerätewahl eines Katalogeintrags oder mit der Wirkungsgradmatrix des Geräts. Die Wahl mit gewähltem oder freiem PMIN und PBASE gilt für das ganze Projekt. s. Hilfe ähnelt.
        /// </summary>
        public static string PVM_ANLAGE_TIP_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("PVM_ANLAGE_TIP_WECHSELRICHTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Degradation ähnelt.
        /// </summary>
        public static string PVM_DEGRADATION {
            get {
                return ResourceManager.GetString("PVM_DEGRADATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlage mit Degradation ähnelt.
        /// </summary>
        public static string PVM_DEGRADATION_TIP {
            get {
                return ResourceManager.GetString("PVM_DEGRADATION_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string PVM_DLG_ABBRECHEN {
            get {
                return ResourceManager.GetString("PVM_DLG_ABBRECHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DC/AC ähnelt.
        /// </summary>
        public static string PVM_DLG_DCAC {
            get {
                return ResourceManager.GetString("PVM_DLG_DCAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ohne Wechselrichter ähnelt.
        /// </summary>
        public static string PVM_DLG_DCAC_OHNE {
            get {
                return ResourceManager.GetString("PVM_DLG_DCAC_OHNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ηactual ähnelt.
        /// </summary>
        public static string PVM_DLG_ETA10 {
            get {
                return ResourceManager.GetString("PVM_DLG_ETA10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ηinst ähnelt.
        /// </summary>
        public static string PVM_DLG_ETA100 {
            get {
                return ResourceManager.GetString("PVM_DLG_ETA100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ηfinal ähnelt.
        /// </summary>
        public static string PVM_DLG_ETA50 {
            get {
                return ResourceManager.GetString("PVM_DLG_ETA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der typische Wechselrichterwirkungsgrad im Prozentpunkten. ähnelt.
        /// </summary>
        public static string PVM_DLG_ETA_TIP {
            get {
                return ResourceManager.GetString("PVM_DLG_ETA_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätewahl einfach ähnelt.
        /// </summary>
        public static string PVM_DLG_KOPF_EINFACH {
            get {
                return ResourceManager.GetString("PVM_DLG_KOPF_EINFACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter ähnelt.
        /// </summary>
        public static string PVM_DLG_KOPF_ERWEITERT {
            get {
                return ResourceManager.GetString("PVM_DLG_KOPF_ERWEITERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PDC0-Nennleistung ähnelt.
        /// </summary>
        public static string PVM_DLG_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("PVM_DLG_NENNLEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modul-Nennleistung PDC0 im Watt ähnelt.
        /// </summary>
        public static string PVM_DLG_NENNLEISTUNG_TIP {
            get {
                return ResourceManager.GetString("PVM_DLG_NENNLEISTUNG_TIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OK ähnelt.
        /// </summary>
        public static string PVM_DLG_OK {
            get {
                return ResourceManager.GetString("PVM_DLG_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter … ähnelt.
        /// </summary>
        public static string PVM_DLG_TITEL {
            get {
                return ResourceManager.GetString("PVM_DLG_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NOCT 20·1000/800 ähnelt.
        /// </summary>
        public static string PVM_MODELL_EINFACH {
            get {
                return ResourceManager.GetString("PVM_MODELL_EINFACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 3-Parameter-Modell ähnelt.
        /// </summary>
        public static string PVM_MODELL_ERWEITERT {
            get {
                return ResourceManager.GetString("PVM_MODELL_ERWEITERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zellentechnologie ähnelt.
        /// </summary>
        public static string PVM_MODUL_LABEL_TECHNOLOGIE {
            get {
                return ResourceManager.GetString("PVM_MODUL_LABEL_TECHNOLOGIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Technologie bestimmt den Solarzellentemperaturkoeffizienten αSC und den Generations-Bandabstand. Der Bandabstand geht so in den Temperatur-Alpha-Wert ein. ähnelt.
        /// </summary>
        public static string PVM_MODUL_TIP_TECHNOLOGIE {
            get {
                return ResourceManager.GetString("PVM_MODUL_TIP_TECHNOLOGIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die a-Si ähnelt.
        /// </summary>
        public static string PVM_TECHNOLOGIE_A_SI {
            get {
                return ResourceManager.GetString("PVM_TECHNOLOGIE_A_SI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CdTe ähnelt.
        /// </summary>
        public static string PVM_TECHNOLOGIE_CDTE {
            get {
                return ResourceManager.GetString("PVM_TECHNOLOGIE_CDTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CIS/CIG ähnelt.
        /// </summary>
        public static string PVM_TECHNOLOGIE_CIS {
            get {
                return ResourceManager.GetString("PVM_TECHNOLOGIE_CIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die c-Si ähnelt.
        /// </summary>
        public static string PVM_TECHNOLOGIE_C_SI {
            get {
                return ResourceManager.GetString("PVM_TECHNOLOGIE_C_SI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein Algorithmus ähnelt.
        /// </summary>
        public static string PVM_TECHNOLOGIE_LEER {
            get {
                return ResourceManager.GetString("PVM_TECHNOLOGIE_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die sonstige ähnelt.
        /// </summary>
        public static string PVM_TECHNOLOGIE_SONSTIGE {
            get {
                return ResourceManager.GetString("PVM_TECHNOLOGIE_SONSTIGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alpha-Band ist nicht auf Kelvin. ähnelt.
        /// </summary>
        public static string PVPL_ALPHA_BAND {
            get {
                return ResourceManager.GetString("PVPL_ALPHA_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von kristallinen Solarzellen ist nichts eingetragen. ähnelt.
        /// </summary>
        public static string PVPL_ALPHA_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_ALPHA_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Schaltungskoeffizient Alpha liegt außerhalb des geprüften Bereichs. ähnelt.
        /// </summary>
        public static string PVPL_ALPHA_GROSS {
            get {
                return ResourceManager.GetString("PVPL_ALPHA_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zeitkonstante Alpha des Massenmodells ist nicht größer als Null. ähnelt.
        /// </summary>
        public static string PVPL_ALPHA_MA {
            get {
                return ResourceManager.GetString("PVPL_ALPHA_MA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alpha ist nach der Liste negativ: Der Leistungsgradient ist also ein Verbesserungsgradient! ähnelt.
        /// </summary>
        public static string PVPL_ALPHA_NEGATIV {
            get {
                return ResourceManager.GetString("PVPL_ALPHA_NEGATIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beta-Band ist nicht pro Kelvin. ähnelt.
        /// </summary>
        public static string PVPL_BETA_BAND {
            get {
                return ResourceManager.GetString("PVPL_BETA_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Beta-Spalte ist nicht besetzt. ähnelt.
        /// </summary>
        public static string PVPL_BETA_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_BETA_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Schaltungskoeffizient Beta liegt außerhalb des geprüften Bereichs. ähnelt.
        /// </summary>
        public static string PVPL_BETA_GROSS {
            get {
                return ResourceManager.GetString("PVPL_BETA_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach S. 761 gibt es keine Beta-Koeffizienten des Massenmodells. ähnelt.
        /// </summary>
        public static string PVPL_BETA_MV {
            get {
                return ResourceManager.GetString("PVPL_BETA_MV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zeitkonstante Beta des Massenmodells ist nicht positiv. ähnelt.
        /// </summary>
        public static string PVPL_BETA_POSITIV {
            get {
                return ResourceManager.GetString("PVPL_BETA_POSITIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Gamma-Haftung fehlt. ähnelt.
        /// </summary>
        public static string PVPL_GAMMA_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_GAMMA_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Einstrahlungsabhängigkeit (Haftung-Wert) ist nicht positiv. ähnelt.
        /// </summary>
        public static string PVPL_GAMMA_POSITIV {
            get {
                return ResourceManager.GetString("PVPL_GAMMA_POSITIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Einstrahlungsabhängigkeit Gamma liegt außerhalb des geprüften Bereichs. ähnelt.
        /// </summary>
        public static string PVPL_GAMMA_UNTER {
            get {
                return ResourceManager.GetString("PVPL_GAMMA_UNTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Von dem Temperatur- und Einstrahlungsmodell ist noch kein Datensatz vorhanden. ähnelt.
        /// </summary>
        public static string PVPL_KEIN_DATENSATZ {
            get {
                return ResourceManager.GetString("PVPL_KEIN_DATENSATZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zeitkoeffizienten NOCT ist nicht eingetragen. ähnelt.
        /// </summary>
        public static string PVPL_NOCT_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_NOCT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der NOCT-Wirkungsgrad ist mit 40 – 100% 4% verglichen mit 96% plausiblismäßig „aussen vor“. ähnelt.
        /// </summary>
        public static string PVPL_NOCT_FENSTER {
            get {
                return ResourceManager.GetString("PVPL_NOCT_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Leistungsverhältnis f = PMPP/PNenn liegt nicht im Band 0,8 – 1,0. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_ALPHA_BAND {
            get {
                return ResourceManager.GetString("PVPL_REGEL_ALPHA_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Solarzellentechnologie fehlt. Das Band-Verhältnis fällt deshalb als Prüfmerkmal aus. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_ALPHA_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_REGEL_ALPHA_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Alpha-Wert auf ein Grad Kelvin ist außerhalb des Wertebereichs. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_ALPHA_GROSS {
            get {
                return ResourceManager.GetString("PVPL_REGEL_ALPHA_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelle ist Massenmodell. Die Zeitkonstante des Massenmodells ist nicht größer als Null. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_ALPHA_MA {
            get {
                return ResourceManager.GetString("PVPL_REGEL_ALPHA_MA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei allen aufgelisteten Solarzellentypen a, PC-Si, SiGe liegt der Alpha-Wert in der Temperaturrechnung  positiv. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_ALPHA_NEGATIV {
            get {
                return ResourceManager.GetString("PVPL_REGEL_ALPHA_NEGATIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Band-Beta-Differenz bei dem momentan unverkoppelten Temperatur- und Einstrahlungsmodell liegt außerhalb des geprüften Wertebereichs. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_BETA_BAND {
            get {
                return ResourceManager.GetString("PVPL_REGEL_BETA_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Einstrahlungsabhängigkeit β fehlt im Herstellerdatensatz. Aus Kompatibilitätsgründen gibt es ersatzweise eine Default-Einstellung. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_BETA_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_REGEL_BETA_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Beta-Konstante liegt außerhalb des vorgesehenen Wertebereichs. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_BETA_GROSS {
            get {
                return ResourceManager.GetString("PVPL_REGEL_BETA_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei einem Massenmodell-Datensatz ist beta nicht positiv. Die Einstrahlungsabteilung ist also nicht negativ! ähnelt.
        /// </summary>
        public static string PVPL_REGEL_BETA_MV {
            get {
                return ResourceManager.GetString("PVPL_REGEL_BETA_MV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Band-Beta-Differenz ist nicht bekannt. Im Temperaturausdruck gilt ihr momentaner Festwert. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_BETA_POSITIV {
            get {
                return ResourceManager.GetString("PVPL_REGEL_BETA_POSITIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Einstrahlungsabhängigkeit γ fehlt im Herstellerdatensatz. Aus Kompatibilitätsgründen gibt es ersatzweise einen Festwert. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_GAMMA_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_REGEL_GAMMA_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zeitkoeffizient NOCT ist im Datensatz nicht eingetragen. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_NOCT_FEHLT {
            get {
                return ResourceManager.GetString("PVPL_REGEL_NOCT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Plausibilitätsprüfung auf Herstellerdatensätze stützt sich auf den Energierechner-Hintergrund. ähnelt.
        /// </summary>
        public static string PVPL_REGEL_SIGNATUR {
            get {
                return ResourceManager.GetString("PVPL_REGEL_SIGNATUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datensatzprüfung erlaubt sich die Spalten Temperatur- und Einstrahlungsmodell, Zeit-Wirkungsgradverlauf und Schalungskoeffizienten des Massenmodells. ähnelt.
        /// </summary>
        public static string PVPL_SIGNATUR {
            get {
                return ResourceManager.GetString("PVPL_SIGNATUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Plausibilität stößt aber auf Grenzen: ähnelt.
        /// </summary>
        public static string PVPL_UEBERSCHRIFT_FEHLER {
            get {
                return ResourceManager.GetString("PVPL_UEBERSCHRIFT_FEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzlich noch Hinweise wegen nicht korrigierbarer Unstimmigkeiten: ähnelt.
        /// </summary>
        public static string PVPL_UEBERSCHRIFT_HINWEISE {
            get {
                return ResourceManager.GetString("PVPL_UEBERSCHRIFT_HINWEISE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichtertyp ohne Parameter-Datensatz … ähnelt.
        /// </summary>
        public static string PVP_STAMM_FEHLT {
            get {
                return ResourceManager.GetString("PVP_STAMM_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Empfohlene Abschnittsanzahl ähnelt.
        /// </summary>
        public static string PVS_ABSCHNITT {
            get {
                return ResourceManager.GetString("PVS_ABSCHNITT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die abgeleitet ähnelt.
        /// </summary>
        public static string PVS_ANZAHL_ABGELEITET {
            get {
                return ResourceManager.GetString("PVS_ANZAHL_ABGELEITET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Obergrenze aus DC-Leistung AC-Nennleistung des Geräts. ähnelt.
        /// </summary>
        public static string PVS_BEW_DCAC {
            get {
                return ResourceManager.GetString("PVS_BEW_DCAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Obergrenze aus Gerätegrenze(t) dem Stringwert minimal. ähnelt.
        /// </summary>
        public static string PVS_BEW_GERAET {
            get {
                return ResourceManager.GetString("PVS_BEW_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Obergrenze aus Gerätegrenzen der Strings minimal. ähnelt.
        /// </summary>
        public static string PVS_BEW_GERAETE {
            get {
                return ResourceManager.GetString("PVS_BEW_GERAETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Obergrenze aus Trennerbedingungen den Stringparametern. ähnelt.
        /// </summary>
        public static string PVS_BEW_TRENNER {
            get {
                return ResourceManager.GetString("PVS_BEW_TRENNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlagenparameter ähnelt.
        /// </summary>
        public static string PVS_BTN_ANLAGE {
            get {
                return ResourceManager.GetString("PVS_BTN_ANLAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlegen ähnelt.
        /// </summary>
        public static string PVS_BTN_ANLEGEN {
            get {
                return ResourceManager.GetString("PVS_BTN_ANLEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernen ähnelt.
        /// </summary>
        public static string PVS_BTN_ENTFERNEN {
            get {
                return ResourceManager.GetString("PVS_BTN_ENTFERNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stringparameter ähnelt.
        /// </summary>
        public static string PVS_BTN_TVORSCHLAG {
            get {
                return ResourceManager.GetString("PVS_BTN_TVORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorschlag ähnelt.
        /// </summary>
        public static string PVS_BTN_VORSCHLAG {
            get {
                return ResourceManager.GetString("PVS_BTN_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter-Vorschlag ähnelt.
        /// </summary>
        public static string PVS_BTN_WRVORSCHLAG {
            get {
                return ResourceManager.GetString("PVS_BTN_WRVORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter ähnelt.
        /// </summary>
        public static string PVS_EMPF_GERAET {
            get {
                return ResourceManager.GetString("PVS_EMPF_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein Wechselrichter ähnelt.
        /// </summary>
        public static string PVS_EMPF_GERAET_KEINE {
            get {
                return ResourceManager.GetString("PVS_EMPF_GERAET_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enthält sämtliche Geräte im Feld. ähnelt.
        /// </summary>
        public static string PVS_EMPF_GERAET_MAX {
            get {
                return ResourceManager.GetString("PVS_EMPF_GERAET_MAX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Enthält die kleinste Geräteanzahl, die das Feld noch verschaltet. ähnelt.
        /// </summary>
        public static string PVS_EMPF_GERAET_MIN {
            get {
                return ResourceManager.GetString("PVS_EMPF_GERAET_MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strings ähnelt.
        /// </summary>
        public static string PVS_EMPF_REIHE {
            get {
                return ResourceManager.GetString("PVS_EMPF_REIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorschlag mit leerem Feld ähnelt.
        /// </summary>
        public static string PVS_EMPF_REIHE_KEINE {
            get {
                return ResourceManager.GetString("PVS_EMPF_REIHE_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stringanzahl, um das Feld zu verschalten. ähnelt.
        /// </summary>
        public static string PVS_EMPF_REIHE_MIN {
            get {
                return ResourceManager.GetString("PVS_EMPF_REIHE_MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die αSC fehlt ähnelt.
        /// </summary>
        public static string PVS_FEHLT_ALPHA_SC {
            get {
                return ResourceManager.GetString("PVS_FEHLT_ALPHA_SC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die βOC fehlt ähnelt.
        /// </summary>
        public static string PVS_FEHLT_BETA_OC {
            get {
                return ResourceManager.GetString("PVS_FEHLT_BETA_OC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter ähnelt.
        /// </summary>
        public static string PVS_FEHLT_GERAET {
            get {
                return ResourceManager.GetString("PVS_FEHLT_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISC0 fehlt ähnelt.
        /// </summary>
        public static string PVS_FEHLT_ISC {
            get {
                return ResourceManager.GetString("PVS_FEHLT_ISC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISC0 HW fehlt. ähnelt.
        /// </summary>
        public static string PVS_FEHLT_ISC_WERT {
            get {
                return ResourceManager.GetString("PVS_FEHLT_ISC_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein ausgewähltes Modul ähnelt.
        /// </summary>
        public static string PVS_FEHLT_MODUL {
            get {
                return ResourceManager.GetString("PVS_FEHLT_MODUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein ausgewählter MPPT ähnelt.
        /// </summary>
        public static string PVS_FEHLT_MPPT {
            get {
                return ResourceManager.GetString("PVS_FEHLT_MPPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PAC nom fehlt ähnelt.
        /// </summary>
        public static string PVS_FEHLT_P_AC {
            get {
                return ResourceManager.GetString("PVS_FEHLT_P_AC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UBmpp max fehlt ähnelt.
        /// </summary>
        public static string PVS_FEHLT_REIHE {
            get {
                return ResourceManager.GetString("PVS_FEHLT_REIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UMPP fehlt ähnelt.
        /// </summary>
        public static string PVS_FEHLT_UMPP {
            get {
                return ResourceManager.GetString("PVS_FEHLT_UMPP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UBmpp max HW fehlt. ähnelt.
        /// </summary>
        public static string PVS_FEHLT_UMPP_WERT {
            get {
                return ResourceManager.GetString("PVS_FEHLT_UMPP_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UOC fehlt ähnelt.
        /// </summary>
        public static string PVS_FEHLT_UOC {
            get {
                return ResourceManager.GetString("PVS_FEHLT_UOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UOCmax HW fehlt. ähnelt.
        /// </summary>
        public static string PVS_FEHLT_UOC_WERT {
            get {
                return ResourceManager.GetString("PVS_FEHLT_UOC_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter Hersteller ähnelt.
        /// </summary>
        public static string PVS_FILTER_HERSTELLER {
            get {
                return ResourceManager.GetString("PVS_FILTER_HERSTELLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Planung mit Filter ähnelt.
        /// </summary>
        public static string PVS_HERLEITUNG_FILTER {
            get {
                return ResourceManager.GetString("PVS_HERLEITUNG_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Einschränkung. ähnelt.
        /// </summary>
        public static string PVS_HERLEITUNG_FILTER_FREI {
            get {
                return ResourceManager.GetString("PVS_HERLEITUNG_FILTER_FREI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Geräte-Filter: Die Vorschlagsrechnung verwendet den Herstellerfilter nicht. ähnelt.
        /// </summary>
        public static string PVS_HERLEITUNG_FILTER_OHNE {
            get {
                return ResourceManager.GetString("PVS_HERLEITUNG_FILTER_OHNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Planung geht von dem im Katalog ausgewählten Wechselrichter aus. ähnelt.
        /// </summary>
        public static string PVS_HERLEITUNG_GERAETEWAHL {
            get {
                return ResourceManager.GetString("PVS_HERLEITUNG_GERAETEWAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Stringplanung haftet sich am betrachteten Modell und der im Listenfenster ausgewählten Modultechnologie aus. ähnelt.
        /// </summary>
        public static string PVS_HERLEITUNG_MODUL {
            get {
                return ResourceManager.GetString("PVS_HERLEITUNG_MODUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne ausgewählten Wechselrichter nimmt der Katalog den Wert des Herstellerdatensatzes von der Stringplanung an. ähnelt.
        /// </summary>
        public static string PVS_HERLEITUNG_RUECKFALL {
            get {
                return ResourceManager.GetString("PVS_HERLEITUNG_RUECKFALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überschlag: Der Algorithmus verwendet in Planung und Berechnung die Effizienzkurve des zweiten Rechenpunkts. ähnelt.
        /// </summary>
        public static string PVS_HINWEIS_ERWEITERT_CLIPPING {
            get {
                return ResourceManager.GetString("PVS_HINWEIS_ERWEITERT_CLIPPING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät ohne AC-Rechenpunkt: Erweiterte Vorschläge setzen am Wechselrichter eine Wirkungsgradkurve voraus. ähnelt.
        /// </summary>
        public static string PVS_HINWEIS_ERWEITERT_OHNE_AC {
            get {
                return ResourceManager.GetString("PVS_HINWEIS_ERWEITERT_OHNE_AC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der DC-Kurzschlussstrom unterschreitet 125% des Nennstrom(s)trom; der THD/Verzerrungsstrom-Test nennt bei Größen mit 0,95 pessimistisch hoch aus. ähnelt.
        /// </summary>
        public static string PVS_HINWEIS_ISC_125 {
            get {
                return ResourceManager.GetString("PVS_HINWEIS_ISC_125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der THD-Vorschlag hat keine Kennung: Das Modeschalter altied THD erbt die Verschaltung aus einem Katalog-Vorschlag-Datensatz. ähnelt.
        /// </summary>
        public static string PVS_HINWEIS_KATALOG_LEER {
            get {
                return ResourceManager.GetString("PVS_HINWEIS_KATALOG_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modulzahl und Anzahl am Stringparameter definiert das Feld unverschalter: Die Berechnung benötigt dann das vorgeschlagene 1 Reihe × eigenschaft(t). ähnelt.
        /// </summary>
        public static string PVS_HINWEIS_OHNE_STRANG {
            get {
                return ResourceManager.GetString("PVS_HINWEIS_OHNE_STRANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die vereinfachten Strangvorschläge haben die Modulwahl auf feste Sätze eingeschränkt. ähnelt.
        /// </summary>
        public static string PVS_HINWEIS_VEREINFACHT {
            get {
                return ResourceManager.GetString("PVS_HINWEIS_VEREINFACHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es gibt noch keine Gerätedatensätze. ähnelt.
        /// </summary>
        public static string PVS_KEIN_GERAET {
            get {
                return ResourceManager.GetString("PVS_KEIN_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für die Stringparameter das richtige aus dem Katalog. ähnelt.
        /// </summary>
        public static string PVS_KEIN_GERAET_WAHL {
            get {
                return ResourceManager.GetString("PVS_KEIN_GERAET_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufzeit ähnelt.
        /// </summary>
        public static string PVS_LAUF_VORSPANN {
            get {
                return ResourceManager.GetString("PVS_LAUF_VORSPANN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerätetest ähnelt.
        /// </summary>
        public static string PVS_LBL_GERAETEWAHL {
            get {
                return ResourceManager.GetString("PVS_LBL_GERAETEWAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umgebungstemperaturen ähnelt.
        /// </summary>
        public static string PVS_LBL_TEMPERATUREN {
            get {
                return ResourceManager.GetString("PVS_LBL_TEMPERATUREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die heiß ähnelt.
        /// </summary>
        public static string PVS_LBL_T_HEISS {
            get {
                return ResourceManager.GetString("PVS_LBL_T_HEISS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kalt ähnelt.
        /// </summary>
        public static string PVS_LBL_T_KALT {
            get {
                return ResourceManager.GetString("PVS_LBL_T_KALT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modulparameter­ ähnelt.
        /// </summary>
        public static string PVS_MODUL_ANLAGE {
            get {
                return ResourceManager.GetString("PVS_MODUL_ANLAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die das Modul ist nicht im Projekt. ähnelt.
        /// </summary>
        public static string PVS_MODUL_NICHT_IM_PROJEKT {
            get {
                return ResourceManager.GetString("PVS_MODUL_NICHT_IM_PROJEKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %0i doppelt als %1 ähnelt.
        /// </summary>
        public static string PVS_MSG_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("PVS_MSG_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein Kurzname vergeben; möchten Sie wieder an%0i? ähnelt.
        /// </summary>
        public static string PVS_MSG_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("PVS_MSG_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die %1i nicht gefunden; möchten Sie wieder an%0i? ähnelt.
        /// </summary>
        public static string PVS_MSG_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("PVS_MSG_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geschützten String aus%0i löschen? ähnelt.
        /// </summary>
        public static string PVS_MSG_SCHUTZ_LOESCHEN {
            get {
                return ResourceManager.GetString("PVS_MSG_SCHUTZ_LOESCHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuen String in%0i schützen? ähnelt.
        /// </summary>
        public static string PVS_MSG_SCHUTZ_SPEICHERN {
            get {
                return ResourceManager.GetString("PVS_MSG_SCHUTZ_SPEICHERN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MPP-Nähe ähnelt.
        /// </summary>
        public static string PVS_NAEHERUNG_MPP {
            get {
                return ResourceManager.GetString("PVS_NAEHERUNG_MPP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein Wert ähnelt.
        /// </summary>
        public static string PVS_NICHT_GEPFLEGT {
            get {
                return ResourceManager.GetString("PVS_NICHT_GEPFLEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ohne Begrenzung ähnelt.
        /// </summary>
        public static string PVS_OHNE_GRENZE {
            get {
                return ResourceManager.GetString("PVS_OHNE_GRENZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ModulNeigung ähnelt.
        /// </summary>
        public static string PVS_OPT_KATALOG {
            get {
                return ResourceManager.GetString("PVS_OPT_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modulneigung ähnelt.
        /// </summary>
        public static string PVS_OPT_VEREINFACHT {
            get {
                return ResourceManager.GetString("PVS_OPT_VEREINFACHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strings ähnelt.
        /// </summary>
        public static string PVS_P1 {
            get {
                return ResourceManager.GetString("PVS_P1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlagenparameter ähnelt.
        /// </summary>
        public static string PVS_P1_OHNE_BETA {
            get {
                return ResourceManager.GetString("PVS_P1_OHNE_BETA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlagenparamet. ähnelt.
        /// </summary>
        public static string PVS_P1_ROT {
            get {
                return ResourceManager.GetString("PVS_P1_ROT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät ähnelt.
        /// </summary>
        public static string PVS_P23 {
            get {
                return ResourceManager.GetString("PVS_P23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geräte-ähnelt. ähnelt.
        /// </summary>
        public static string PVS_P2_ROT {
            get {
                return ResourceManager.GetString("PVS_P2_ROT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die schiebt ähnelt.
        /// </summary>
        public static string PVS_P3_GELB {
            get {
                return ResourceManager.GetString("PVS_P3_GELB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlage ähnelt.
        /// </summary>
        public static string PVS_P4 {
            get {
                return ResourceManager.GetString("PVS_P4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die scheiden ähnelt.
        /// </summary>
        public static string PVS_P4_GELB {
            get {
                return ResourceManager.GetString("PVS_P4_GELB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anlage-ähnelt. ähnelt.
        /// </summary>
        public static string PVS_P4_ROT {
            get {
                return ResourceManager.GetString("PVS_P4_ROT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bestimmt ähnelt.
        /// </summary>
        public static string PVS_P4_ROT_ISC {
            get {
                return ResourceManager.GetString("PVS_P4_ROT_ISC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die sind ähnelt.
        /// </summary>
        public static string PVS_P5_GELB {
            get {
                return ResourceManager.GetString("PVS_P5_GELB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modul ähnelt.
        /// </summary>
        public static string PVS_P6 {
            get {
                return ResourceManager.GetString("PVS_P6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die dreieines ähnelt.
        /// </summary>
        public static string PVS_P6_GELB {
            get {
                return ResourceManager.GetString("PVS_P6_GELB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ist ähnelt.
        /// </summary>
        public static string PVS_P7_GELB {
            get {
                return ResourceManager.GetString("PVS_P7_GELB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die sind – ähnelt.
        /// </summary>
        public static string PVS_P8_GELB {
            get {
                return ResourceManager.GetString("PVS_P8_GELB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die oder ähnelt.
        /// </summary>
        public static string PVS_PFLEGEWEG {
            get {
                return ResourceManager.GetString("PVS_PFLEGEWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PV-Module ähnelt.
        /// </summary>
        public static string PVS_P_MODULE {
            get {
                return ResourceManager.GetString("PVS_P_MODULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Satz: Gerät ähnelt.
        /// </summary>
        public static string PVS_SATZ_GERAET {
            get {
                return ResourceManager.GetString("PVS_SATZ_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Stringplanung verwendet Modulzahl und Modulanzahl. Setzen Sie MT und MP des Eingangslistenfelds auf einen gültigen MPP-Eintrag zurück. ähnelt.
        /// </summary>
        public static string PVS_SATZ_STRANG {
            get {
                return ResourceManager.GetString("PVS_SATZ_STRANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Azimut ähnelt.
        /// </summary>
        public static string PVS_SP_AZIMUT {
            get {
                return ResourceManager.GetString("PVS_SP_AZIMUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezeichnung ähnelt.
        /// </summary>
        public static string PVS_SP_BEZEICHNER {
            get {
                return ResourceManager.GetString("PVS_SP_BEZEICHNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerät ähnelt.
        /// </summary>
        public static string PVS_SP_GERAET {
            get {
                return ResourceManager.GetString("PVS_SP_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modul ähnelt.
        /// </summary>
        public static string PVS_SP_MODUL {
            get {
                return ResourceManager.GetString("PVS_SP_MODUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MPP ähnelt.
        /// </summary>
        public static string PVS_SP_MPPT {
            get {
                return ResourceManager.GetString("PVS_SP_MPPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung ähnelt.
        /// </summary>
        public static string PVS_SP_NEIGUNG {
            get {
                return ResourceManager.GetString("PVS_SP_NEIGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die parallel ähnelt.
        /// </summary>
        public static string PVS_SP_PARALLEL {
            get {
                return ResourceManager.GetString("PVS_SP_PARALLEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rang ähnelt.
        /// </summary>
        public static string PVS_SP_RANG {
            get {
                return ResourceManager.GetString("PVS_SP_RANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die reihe ähnelt.
        /// </summary>
        public static string PVS_SP_REIHE {
            get {
                return ResourceManager.GetString("PVS_SP_REIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter ähnelt.
        /// </summary>
        public static string PVS_SP_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("PVS_SP_WECHSELRICHTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gelternd ähnelt.
        /// </summary>
        public static string PVS_TEMP_GELTEND {
            get {
                return ResourceManager.GetString("PVS_TEMP_GELTEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft: ähnelt.
        /// </summary>
        public static string PVS_TEMP_HERLEITUNG {
            get {
                return ResourceManager.GetString("PVS_TEMP_HERLEITUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein CLIM Sonnenblock ähnelt.
        /// </summary>
        public static string PVS_TEMP_OHNE_KLIMA {
            get {
                return ResourceManager.GetString("PVS_TEMP_OHNE_KLIMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne CLIM-DB ist die Solarzellentemperatur ohne Einstrahlung auf die Umgebungstemperatur voreingestellt. Das Dreisprung-Temperaturmodell geht von der Planetentemperatur aus. ähnelt.
        /// </summary>
        public static string PVS_TIP_TEMPERATUREN {
            get {
                return ResourceManager.GetString("PVS_TIP_TEMPERATUREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name mehrdeutig ähnelt.
        /// </summary>
        public static string PVS_TITEL_NAME_MEHRDEUTIG {
            get {
                return ResourceManager.GetString("PVS_TITEL_NAME_MEHRDEUTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name vergeben? ähnelt.
        /// </summary>
        public static string PVS_TITEL_NAME_VERGEBEN {
            get {
                return ResourceManager.GetString("PVS_TITEL_NAME_VERGEBEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die kein Datensatz ähnelt.
        /// </summary>
        public static string PVS_TITEL_NICHT_GEFUNDEN {
            get {
                return ResourceManager.GetString("PVS_TITEL_NICHT_GEFUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbank nicht schreibgeschützt ähnelt.
        /// </summary>
        public static string PVS_TITEL_SCHREIBGESCHUETZT {
            get {
                return ResourceManager.GetString("PVS_TITEL_SCHREIBGESCHUETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die , ähnelt.
        /// </summary>
        public static string PVS_TRENNER {
            get {
                return ResourceManager.GetString("PVS_TRENNER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stringparameter ähnelt.
        /// </summary>
        public static string PVS_VORSCHLAG {
            get {
                return ResourceManager.GetString("PVS_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nicht möglich ähnelt.
        /// </summary>
        public static string PVS_VORSCHLAG_KEIN {
            get {
                return ResourceManager.GetString("PVS_VORSCHLAG_KEIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine passenden Wechselrichter im Katalog ähnelt.
        /// </summary>
        public static string PVS_VORSCHLAG_SPERRE_GERAET {
            get {
                return ResourceManager.GetString("PVS_VORSCHLAG_SPERRE_GERAET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die der Anlage ähnelt.
        /// </summary>
        public static string PVS_VORSCHLAG_STRAENGE {
            get {
                return ResourceManager.GetString("PVS_VORSCHLAG_STRAENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die des Strings ähnelt.
        /// </summary>
        public static string PVS_VORSCHLAG_STRANG {
            get {
                return ResourceManager.GetString("PVS_VORSCHLAG_STRANG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl ähnelt.
        /// </summary>
        public static string PVS_WAHL {
            get {
                return ResourceManager.GetString("PVS_WAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die nicht genügend Modulparameter ähnelt.
        /// </summary>
        public static string PVS_WERTE_FEHLEN {
            get {
                return ResourceManager.GetString("PVS_WERTE_FEHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geändert ähnelt.
        /// </summary>
        public static string PVS_WORT_GEAENDERT {
            get {
                return ResourceManager.GetString("PVS_WORT_GEAENDERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gelöscht ähnelt.
        /// </summary>
        public static string PVS_WORT_GELOESCHT {
            get {
                return ResourceManager.GetString("PVS_WORT_GELOESCHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wechselrichter ähnelt.
        /// </summary>
        public static string PVS_WRV_AUFTEILUNG {
            get {
                return ResourceManager.GetString("PVS_WRV_AUFTEILUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bedingt ähnelt.
        /// </summary>
        public static string PVS_WRV_BEDINGT {
            get {
                return ResourceManager.GetString("PVS_WRV_BEDINGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenanforderung ähnelt.
        /// </summary>
        public static string PVS_WRV_BEDINGT_ANGABEN {
            get {
                return ResourceManager.GetString("PVS_WRV_BEDINGT_ANGABEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string PVS_WRV_BTN_ABBRECHEN {
            get {
                return ResourceManager.GetString("PVS_WRV_BTN_ABBRECHEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vernehmen ähnelt.
        /// </summary>
        public static string PVS_WRV_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PVS_WRV_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geeignet ähnelt.
        /// </summary>
        public static string PVS_WRV_GEEIGNET {
            get {
                return ResourceManager.GetString("PVS_WRV_GEEIGNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die … Gerätewahl überschritten, DC-Nacheinstellung nicht berechnbar ähnelt.
        /// </summary>
        public static string PVS_WRV_GRUND_AUFTEILUNG {
            get {
                return ResourceManager.GetString("PVS_WRV_GRUND_AUFTEILUNG", resourceCulture);
            }
        }
    }
}
