namespace WindowsFormsApplication1.MyResource {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Anlage kann nicht ausreichend Energie entnommen werden, um allen Nutzergruppen zum erwünschten Zeitpunkt eine Deckungszusage geben zu können ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_NENNINHALTE_EINSTELLUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_NENNINHALTE_EINSTELLUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage {0} liegt der größte Nenninhalt mehr als 8% über dem arithmetischen Mittel. Die Gruppe mit diesem Nenninhalt kann nicht bedient werden. Bei Verbindungsleitungen bzw. Nahfernwärmenetzen (Typ H1, H2 und H3) muss der Nenninhalt der Pumpe mindestens die Leitungsverluste decken. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_NENNINHALTE_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_NENNINHALTE_FEHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Beheizung des Speichers {0} ist der Nachheizungsanteil &gt; 20 % ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_NL_KRITERIUM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_NL_KRITERIUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage ist die geforderte Deckung des Energiebedarfs nicht belastbar sicherzustellen, ohne die Deckungsgüte bei sich zu erhöhen. Mit der vorgeschlagenen Reihenfolge nach DIN muss die Summenlinie den Grenzwertverteiler deutlich (in der Summe aller Tage) überschreiten. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_PERZENTIL_NICHT_BELASTBAR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_PERZENTIL_NICHT_BELASTBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zu beachten. Durch die aktivierte Fallunterscheidung wird für die Einspeisung der Speicher vor dem Leistungserzeuger erwartet (Typ E1-S2). Wird bei den Checkboxen die Reihenfolge nach DIN beachtet, so ist für die Berechungen die Einspeisung auf den Rücklauf des Speichers durchzuführen (Typ E1-S) ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_REIHENFOLGE_DIN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_REIHENFOLGE_DIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Fallkonstellation 2 verlangt RL-Einspeisung (E1-S) ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_REIHENFOLGE_PERZENTIL_P {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_REIHENFOLGE_PERZENTIL_P", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Fallkonstellation 1 verlangt VL-Einspeisung (E1-S2) ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_REIHENFOLGE_PERZENTIL_V {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_REIHENFOLGE_PERZENTIL_V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage ist für die Rückfalllösung ein Parametersatz vom Typ Speicher-Einfach beigefügt. Achten Sie darauf, dass die Genauigkeitsklasse dem Parameter der Rückfalllösung entspricht. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_RUECKFALL_SATZ_EINFACH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_RUECKFALL_SATZ_EINFACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Parametersatz bietet keinen Weg zur Berechnung der Wärmeübertragerverluste. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SATZ_EINFACH_OHNE_UEBERTRAGER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SATZ_EINFACH_OHNE_UEBERTRAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage fällt die mittlere Speichertemperatur zeitweise unter {0} °C. Bezieht man sich mit den Auslegungsrelationen auf den oberen Heizkörper, wird die Funktion der Anlage beeinträchtigt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SPEICHERTEMPERATUR_UNTER_MINDEST {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SPEICHERTEMPERATUR_UNTER_MINDEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage fällt die mittlere Speichertemperatur zeitweise unter {0} °C. Ziel ist eine Erwärmung auf {1}°C (in mehr als 90% der Benutzungsstunden). ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SPEICHERTEMPERATUR_UNTER_MINDEST_GROSS {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SPEICHERTEMPERATUR_UNTER_MINDEST_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage sollten (insbesondere wenn die Wärmeverluste der Speicher keinen Stundenbezug haben) im Zuge der Verfeinerung die Verluste  {0} aufgegliedert und vermieden werden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SPEICHERVERLUST_NULL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SPEICHERVERLUST_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage wurde(n) {0} mit mittlerer bis niedriger Priorität die Spitzen unterschätzt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SPITZEN_UNTERSCHAETZT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SPITZEN_UNTERSCHAETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anlage ist für den 24b-Fall, bei dem nicht alle Ladebürsten gleichzeitig verwendet sind, zu kompakt ausgelegt. Ein Auffüllen der Speicher bzw. Konstruktoren ist damit in der Zeit von 07:30 bis 08:00 nicht im geforderten Maße möglich. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SUMMENKONTROLLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SUMMENKONTROLLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anlage ist für den 24b-Fall, bei dem nicht alle Ladebürsten gleichzeitig verwendet sind, zu kompakt ausgelegt. Der Rechenablauf endet deshalb. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SUMMENLINIE_AUSSERHALB_BAND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SUMMENLINIE_AUSSERHALB_BAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Anlage kann nicht ausreichend Energie entnommen werden, um allen Nutzergruppen zum erwünschten Zeitpunkt eine Deckungszusage geben zu können. Je nach den hydraulischen Randbedingungen und dem gewählten Regelungsverhalten können sich phasenweise unbrauchbar hohe Speichertemperaturen ergeben. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_SUMMENLINIE_NICHT_MONOTON {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_SUMMENLINIE_NICHT_MONOTON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Anlagen werden die Speichertemperaturwerte nach DIN 4753T8 um mehr als 5 K über den Auslegungsgrundlagen liegen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_TEMPERATUR_GROSSANLAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_TEMPERATUR_GROSSANLAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Anlagen über 50 kW können für eine Zusatzheizung z.B. nach dem 24-h-Fall die Speichertemperaturwerte niemals die Grenzwerte bis 0% Nachheizungsanteil erreichen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_TEMPERATUR_GROSSANLAGE_BLEIBT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_TEMPERATUR_GROSSANLAGE_BLEIBT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage ist das die Summenkonkurrenz berücksichtigende Abzweigvolumen gleich Null. Wegen einer fehlenden Entnahme kann deshalb gewollt auf eine Zirkulationsleistung berechnet werden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_UEBERTRAGER_UNPLAUSIBEL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_UEBERTRAGER_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage sollte zur besseren Überwachung die Leistung des Wassererwärmungssystems durch Wertepaare beschrieben werden. {0} wird so angenommen, als möge die Leistung der Anlage zeitlich konstant sein. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_WERTEPAARKURVE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_WERTEPAARKURVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage wird die im Auslegungsfall benötigte Speichermasse auf die Anzahl der Wohneinheiten aufgeteilt. Durchgerechnet wird für je eine Wohnungsstation. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_WOHNUNGSSTATION_JE_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_WOHNUNGSSTATION_JE_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage wird die im Auslegungsfall benötigte Speichermasse auf die Anzahl der Wohneinheiten berechnet. Dabei wird davon ausgegangen, dass auch in jedem Gebäude, wie errechnet, gleichzeitig gezapft wird. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_WOHNUNGSSTATION_SUMME {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_WOHNUNGSSTATION_SUMME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage führt die bisherige Regel {0} zu fehlerhaften Aussagen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSHINWEIS_WURZEL_N_VERGLEICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSHINWEIS_WURZEL_N_VERGLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es fehlt die Ausstattungsdichte. In allen Zeilen eine Wohnungsstationsanlage (Wohngebäude) wird deshalb die Hausstationsmenge an der unteren Grenze errechnet. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_AUSSTATTUNG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_AUSSTATTUNG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wohngebäude DIN 4708 konnte nicht geprüft werden: Der Bedarfstag fehlt bzw. es ist ein Leerstring eingegeben. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_BEDARFSTAG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_BEDARFSTAG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wohngebäude DIN 4708 konnte nicht geprüft werden: Der Bedarfstag enthält kein DIN-Profil. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_BEDARFSTAG_LEER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_BEDARFSTAG_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Methodensatz verwendet DIN 4708 (vorführen), aber die Projektgröße fehlt (Wohntabelle). Versuchen Sie ein DIN 4708-Projekt mit den Kenngrößen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_DIN_OHNE_WOHNUNGSTABELLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_DIN_OHNE_WOHNUNGSTABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Bedarfstag DIN 4708 konnte nicht geprüft werden: Profil ohne Block-Wert. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_DIN_PROFIL_OHNE_BLOCK {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_DIN_PROFIL_OHNE_BLOCK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei den Objekttyp W-AWT nehmen wir eine vernünftige Temperaturdifferenz von 45 K an. Der genauere Wert für diese Größe geht aus der Systemtemperatur als Produkt mit {1} Personen (Haushalt) hervor.. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_ECODESIGN_HAUSHALTE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_ECODESIGN_HAUSHALTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Methodensatz verwendet DIN 4753-3, aber die Projektgröße fehlt (Ensemble oder Zone). Versuchen Sie ein Schul- oder Büro-Projekt mit den Kenngrößen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_ENSEMBLEZONE_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_ENSEMBLEZONE_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Methodensatz verwendet DIN 4753-3, die Projektgröße sind aber Clubs. Eine Auslegung für Ensemble und Zone ist damit nicht möglich. Die Tabellen gehen deshalb verloren. Zur Auslegung für die DIN für XY, bitte diese im Aktuellen Methodensatz (für vorführen) wählen. Nach der Auslegung z.B. mit einer Projektgröße Schule kommen die DIN 4753-3 Tabellen wieder zurück. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_ENSEMBLE_OHNE_ZONE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_ENSEMBLE_OHNE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist eine Platzmodell im Kalender eingetragen, dessen Termine bereits abgelaufen sind. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_EREIGNIS_AUSSERHALB {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_EREIGNIS_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist mindestens ein Ereignis mit nicht-positiver Dauer im Kalender eingetragen. Wir bitten um Korrektur. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_EREIGNIS_ENERGIE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_EREIGNIS_ENERGIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde keine Erzeugerart angegeben. Als Voreinstellung 'NL' angenommen. &#xD;&#xA; &#xD;&#xA;Die Zeiten für Erwärmung von Speicherwasser auf 55 °C ergeben sich daher aus Erwärmung bei NL von 10 °C/K auf 60 °C/K. &#xD;&#xA;&#xD;&#xA; ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_ERZEUGERART_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_ERZEUGERART_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde keine Erzeugerart angegeben. Für Verzögerungszeiten und beim Ansatz der minutengenauen Spitzen wird NL angenommen. Für Überübertemperaturen werden 5K angenommen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_ERZEUGERART_FEHLT_UEBERTEMPERATUR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_ERZEUGERART_FEHLT_UEBERTEMPERATUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde keine Erzeugerart angegeben. Für Verzögerungszeiten und beim Ansatz der minutengenauen Spitzen wird NL angenommen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_ERZEUGERART_FEHLT_VERZOEGERUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_ERZEUGERART_FEHLT_VERZOEGERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist ein Fenster im Kalender eingetragen, dessen Termine bereits abgelaufen sind. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_FENSTER_AUSSERHALB {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_FENSTER_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel {0} In der Katalogdatei sind keine Bezugsarten mit Heiz- und Speichervolumen angegeben. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KATALOGTAG_BEZUGSART {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KATALOGTAG_BEZUGSART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In der Katalogdatei wurden die Spitzen oder Bezugsvolumina nicht angegeben, weil der Taktpuffer noch nicht entwickelt ist. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KATALOGTAG_BEZUGSARTEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KATALOGTAG_BEZUGSARTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage gibt es nicht drei Spitzentemperaturen zu Bezugsarten mit Heiz- und Speichervolumen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KATALOGTAG_ZAPFTEMPERATUREN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KATALOGTAG_ZAPFTEMPERATUREN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Minutenblock sind zu dieser Zeile keine Minuten aufgeführt. Überlesen der Zeile. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KEINE_MINUTENZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KEINE_MINUTENZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} Im Minutenblock ist für diesen Tag das Bezugsvolumen Null. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KEIN_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KEIN_VOLUMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Methodensatz verwendet für Behindertenwerkstätten die KONSTRUKTOR-Methode, aber die Bezugsmenge (Behinderte) fehlt. Wir empfehlen eine Auslegung mit einer anderen Projektgröße. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_BEZUGSMENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Methodensatz verwendet für Behindertenwerkstätten die KONSTRUKTOR-Methode, aber die Bezugsmenge (Konstrukteure) fehlt. Wir empfehlen eine Auslegung mit einer anderen Projektgröße. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_FENSTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_FENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Parametersatz fehlt der Name des Konstruktors. Die Auslegung verwendet als Bezeichnung 'Konstruktor'. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_OHNE_NAME {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_OHNE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Lastdatenblock fehlt die Angabe des Zapfwertes je Stunde für je eine Zeile. Die Datei ist defakt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_OHNE_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_KONSTRUKTOR_OHNE_ZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Lastdatenblock fehlt die Angabe für die Belastung des Ladefensters. Es wird der Wert 20 min angenommen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_LADEFENSTER_OHNE_LAENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_LADEFENSTER_OHNE_LAENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für die verzögert geremixte Gruppen (E5-S) ist der Ladungsfaktor NFME bzw. NFL gleich der Gesamtheit der Realisationsfaktoren von Leistungseinspeisung und Entnahme. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_LADUNGSFAKTOR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_LADUNGSFAKTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ein unstetiger Leistungserzeuger (Gasdurchlauferhitzer) ist an keinem Speicher-Beistellpaket angegeben. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_LEISTUNG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_LEISTUNG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Netztemperaturdifferenz des ausschließlich nachheizenden Erzeugers ist nicht angegeben. Es wird der Wert 30 K angenommen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_MISCHWASSER_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_MISCHWASSER_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Verrechnung des Volumenstroms mit einem negativen Zapftagefaktor ergibt im Kern (Grobanlage) eine negative Leistung. Diese wird im Minutenblock als Ladeleistung berücksichtigt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NEGATIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NEGATIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auslegung kann wegen der Angaben unter Nenninhalte nicht fortgesetzt werden. Über den Support senden Sie uns bitte Ihre u.a. Parameterdatei mit einer Bitte um Fehlersuche: System: „0 Nenninhalte angegeben“ - „Voreingestellte Nenninhalte werden verwendet“. Ihr Speicherinhalt 5.0 Liter. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NENNINHALTE_LEER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NENNINHALTE_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auslegung kann wegen der Angaben unter Nenninhalte nicht fortgesetzt werden. Der kleinere Wert steht im Schwachlastverhältnis zum Großen. &#xD;&#xA;&#xD;&#xA; ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NENNINHALTE_NICHT_AUFSTEIGEND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NENNINHALTE_NICHT_AUFSTEIGEND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auslegung kann wegen der Angaben unter Nenninhalte nicht fortgesetzt werden. Angabe eines Volumenstroms ist für die Prüfung erforderlich. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NENNINHALT_SCHLUESSEL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NENNINHALT_SCHLUESSEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezugsvolumen oder Spitzentemperaturen sind nicht endlich. Im Minutenblock werden Annahmen getroffen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NICHT_ENDLICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NICHT_ENDLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Verrechnung des Volumenstroms mit einem negativen Zapftagefaktor ergibt im Kern (Grobanlage) einen negativen Volumenstrom. Im Minutenblock würden für diese Tage daher Annahmen getroffen werden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NICHT_POSITIV {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NICHT_POSITIV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist kein Wassererwärmer, sondern nur ein Speicher am System. Für diese Anlage ist keine Systemtemperatur in der Legende angegeben. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NUR_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NUR_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mit Nutzanteil kleiner 0 (Null) oder größer 100 Prozent kann nicht gerechnet werden. Bitte informieren Sie uns über die fehlerhaft ausgewählte Datei und senden Sie uns die Datei selbst. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_NUTZANTEIL_UEBER_1 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_NUTZANTEIL_UEBER_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Soll-Ist-Darstellung bzw. die normenkonforme Darstellung ist ohne Zuordnung der Woche nicht möglich. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_OHNE_WOCHENREIHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_OHNE_WOCHENREIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auslegung kann nicht mit den Benchmarks abgeglichen werden. Im Parametersatz fehlt der Infotext zum Benchmark. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_PARAMETERSATZ_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_PARAMETERSATZ_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für die Berechnung wird eine Systemtemperatur von 45 °C angenommen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_PERZENTIL_OHNE_PUNKT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_PERZENTIL_OHNE_PUNKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Lastdatenblock fehlt die Angabe der Realisation. Es wird mit der Standardrealisation gerechnet. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_PERZENTIL_OHNE_REALISIERUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_PERZENTIL_OHNE_REALISIERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherkollektorgruppen (Wohnen) nutzen beim Auftrag einen Trinkwarmwasserbedarf von Null. Aber das endgültige Volumen ist nicht Null. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_PERZENTIL_WERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_PERZENTIL_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Als Parameter müssen angegeben sein: Zapfsystem, Aufwandszahl, Lastgang (bei Erzeuger NL), Systemtemperatur, Rohrleitungslinien, Rezirkulationsvolumenstrom. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_PROJEKTGROESSEN_FEHLEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_PROJEKTGROESSEN_FEHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Anlagenabgleich fehlen die Angaben einer Realisation mit Wert-Span, während der Obergrenzwert der Gesamtheit im obersten Intervall liegt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_REALISIERUNG_OHNE_WERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_REALISIERUNG_OHNE_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sensorhöhe (Zentimeter) muss mindestens 6 cm (Thermostat) bzw. 2,5 cm (Tauchhülse) gewählt werden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_SENSORHOEHE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_SENSORHOEHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Prüfordner können Ausdrucke angelegt worden sein. Sie können verwendet werden, um Unterschiede zwischen der Preußenversion und der XXL-Version zu finden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_SPREIZUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_SPREIZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ActionPerform: Projekt-Speicher-Spreizung. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_SPREIZUNG_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_SPREIZUNG_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Falsche Lastdatei: Das eingelesene Raster des Lastdatenblocks bezieht sich auf mindestens Minuten. Bitte laden sie eine andere Lastdatei. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_STUNDENPROFIL_RASTER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_STUNDENPROFIL_RASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei individuellen Lastdateien mit Summenlinientypen (Beispiel 24b) fehlt die Angabe der Methodik in der Datei. Für die Auslegungsberechnungen wird ein Tag ohne Nachheizungsanteil angenommen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_SUMMENLINIE_OHNE_TAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_SUMMENLINIE_OHNE_TAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Katalog ist für diese Bezugsart die Übertemperatur in Abhängigkeit des Drucks gegeben. Es wird die Übertemperatur nach DIN 4753 von {0} K angenommen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_UEBERTEMPERATUR_SETZUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_UEBERTEMPERATUR_SETZUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Falscher Aufwandszahlen-Wert: Der eingelesene Wert bewegt sich nicht im vorgesehenen Raster von 0.01 bis 0.99. Bitte eine andere Parameterdatei laden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_VIELFACHES {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_VIELFACHES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Parametersatz fehlt der Abkühlungs-Koeffizient des Speichers (in L/L/m). ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_WERKSTOFF_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_WERKSTOFF_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Lastdatenblock steht die Wochenreihe als Wert 168. Die bisherige Wochenreihenangabe wird (z.B. nach Import einer Lastdatei) nicht weiter beachtet. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_WOCHE_168 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_WOCHE_168", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Lastdatenblock fehlt die Angabe der Richtung (Wochenzeile). Der Parametersatz versucht eine der Normen passend zu finden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_WOCHE_OHNE_ZONE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_WOCHE_OHNE_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Einlesen kommen nicht genügend verschiedene Tagestypen mit Stundenwerten vor, um die 12 Wochenintervalle zu belegen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_WOCHE_TAGTYPEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_WOCHE_TAGTYPEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingelesene Wert im Lastdatenblock bewegt sich nicht im vorgesehenen Raster von 1 bis 12. Bitte eine andere Lastdatei oder die vorhersehenen Raster laden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_WOCHE_WERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_WOCHE_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für die Wochentagsangabe im Lastdatenblock.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_WOCHE_WOCHENTAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_WOCHE_WOCHENTAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Lastdatenblock steht die Wochenreihe als Wert 365. Die bisherige Wochenreihenangabe wird (z.B. nach Import einer Lastdatei) nicht weiter beachtet. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_WOCHE_ZONE_365 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_WOCHE_ZONE_365", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Parametersatz – zur Auslegung nach Wohnungsstationsanlagen (Wohngebäude) – fehlt die Anzahl der Blöcke nach Teil 3. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSLEGUNG_ZAPFBLOECKE_ZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSLEGUNG_ZAPFBLOECKE_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der ermittelte Bedarfstag liegt außerhalb des (ein)gelesenen Profilbereichs. Das Profil ist demnach defakt bzw. fehlerhaft. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_DIN_AUSSERHALB {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_DIN_AUSSERHALB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wohngebäude DIN 4708 konnte mangels Eingabeformat nicht geprüft werden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_DIN_NICHT_RECHENBAR_GRUND {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_DIN_NICHT_RECHENBAR_GRUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wohngebäude DIN 4708 wird nur dann geprüft, wenn als Projektgröße kein Ensemble oder Zone angegeben wurde. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_DIN_NUR_WOHNEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_DIN_NUR_WOHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenweg DIN 4708 ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_DIN_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_DIN_RECHENWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zur Berechnung wird die Methode DIN 4753T3 angewandt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GLF_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GLF_RECHENWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei den Anlagen gerechnet mit separater Minutenleistung ergibt sich Vielfaches: {0} bzw. Gleichzeitigkeit: {1}. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GLF_TEIL_P {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GLF_TEIL_P", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei den Anlagen gerechnet mit separatem Minutenvolumen ergibt sich Vielfaches: Vielfaches: {0} bzw. Gleichzeitigkeit: {1}. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GLF_TEIL_V {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GLF_TEIL_V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Bei den Anlagen gerechnet mit Minutenleistung von {0} kW und Minutenvolumen von {1} m³ ergibt sich Vielfaches: {2} bzw. Gleichzeitigkeit: {3}. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GLF_TEIL_VP {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GLF_TEIL_VP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage hat Leitungsweise und Summenlinie (mehr als) zwei Knickpunkte: Beide feinen Bereiche sind maßnahmeweise zu betrachten. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GROSS_BEIDE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GROSS_BEIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage ist der qualitative Verlauf der Leitungsweise und der Summenlinie des Speichers gleich und hat einen Knickpunkt: Einfache Auslegung. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GROSS_LEITUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GROSS_LEITUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Grundkonstellation nach DIN 4753T8 kann nicht geprüft werden: Mindestens einer der benötigten Realisationen ist als nicht normenkonform gekennzeichnet. Zur Größenabschätzung werden Listenwerte herangezogen. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GROSS_NICHT_PRUEFBAR {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GROSS_NICHT_PRUEFBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage hat die Summenlinie (mehr als) zwei Knickpunkte und die im Anhang A, A.1 DIN 4753T8 beschriebene Vorgehensweise ist (zum Teil) nicht anwendbar. Der Angebotsgrundsatz ist eingeschränkt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_GROSS_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_GROSS_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingegebene Faktor ist keine Zahl. Die Auslegungsrechnung wird ohne Berücksichtigung des Zapftagefaktors bearbeitet, so wie es der Jahresertrag vorsieht. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_KEINE_ZAHL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_KEINE_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Wert Dmax ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_KENNWERT_DMAX {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_KENNWERT_DMAX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GLF ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_KENNWERT_GLF {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_KENNWERT_GLF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WZ ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_KENNWERT_WZ {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_KENNWERT_WZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In der Zeile Personen gibt es einen Eintrag, der die Berechnung bzw. Prüfung nach DIN 4753 verwehrt: KLASSISCH im Text. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_KLASSISCH_OHNE_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_KLASSISCH_OHNE_PERSONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenweg DIN 4753-1/2/3 bzw. DIN 18380 ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_KLASSISCH_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_KLASSISCH_RECHENWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage hat die Summenlinie lediglich einen Knickpunkt: Einfache Auslegung. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_KLEINANLAGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_KLEINANLAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zur Berechnung wird in DIN-Anlage die angewandt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_LADE_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_LADE_RECHENWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Minutenbelastung bestimmt die Volumenstromspitze. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_MINUTENSPITZE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_MINUTENSPITZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage ist bzw. sind {0} nicht belastbar sichergestellt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_NICHT_BELASTBAR_TEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_NICHT_BELASTBAR_TEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dmax	DIN &gt; 10 kW: {0} empfohlen, da Heizkessel Dmax=0 kW hat. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_NICHT_GERECHNET {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_NICHT_GERECHNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Norm	{0} {1} Norm ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_NORMVERGLEICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_NORMVERGLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} empfohlen, da die	{1} Norm ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_NORMVERGLEICH_EINHEIT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_NORMVERGLEICH_EINHEIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_NORMVERGLEICH_EINHEIT_TEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_NORMVERGLEICH_EINHEIT_TEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Norm	NV/NZ {0}, {1} / {2} ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_NORMVERGLEICH_TEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_NORMVERGLEICH_TEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei diesem Projekt ist eine Bestimmung der Spitzenleistung nach den Normenreihen DIN 4751 und DIN 1946 bzw. DIN EN 806-2 nicht anzuwenden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_NUR_NACHRICHTLICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_NUR_NACHRICHTLICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage wertet SÄM für (einige) Stunden einen Zapftagefaktor Null aus. Übersprungen sind die Tage . {1}. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_PERZENTIL_KEIN_VOLUMEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_PERZENTIL_KEIN_VOLUMEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der jeweils höchste Wert bestimmt die Abnahmespitze. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_PERZENTIL_MINUTE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_PERZENTIL_MINUTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zur Berechnung können die Standardrealisationen angewandt werden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_PERZENTIL_OFFEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_PERZENTIL_OFFEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Anlage ist (bei Tragen von Zapfvolumen) die Spitzenleistung mit Hilfe der iterativen Prozedur gemäß den Grundlagen der AGFW so zu ermitteln, dass eine defaktfreie Deckung des Trinkwarmwasserbedarfs sichergestellt ist. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_PERZENTIL_SPEICHER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_PERZENTIL_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenweg DIN 4708, DIN 1946, DIN 18017 oder DIN EN 806-ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_PROFIL_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_PROFIL_RECHENWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die - ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_STRICH {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_STRICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Summenkonkurrenzbelastung kann wegen einer Grenzwertabweichung nicht stattfinden. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_SUMMENLINIE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_SUMMENLINIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Auslegung nach DIN 4708 bzw. DIN 18017 T3 und DIN EN 15450 wird die Minute der Gleichzeitigkeitsbelastung bezogen. Deshalb wird im Kalender kein Tag extra eingeplant. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_TAG_DIN4708 {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_TAG_DIN4708", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei Ökodesign-Anlagen -  Speicherwasserheizer (Wohnungsstationsanlage) - wird die im Auslegungsfall benötigte Speichermasse auf die Anzahl der Wohneinheiten aufgeteilt. Durchgerechnet wird für je eine Wohnungsstation. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_TAG_ECODESIGN_VORGABE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_TAG_ECODESIGN_VORGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Auslegung nach einem Stundenprofil wird die Minute der Gleichzeitigkeitsbelastung bezogen. Deshalb werden im Kalender nur Stunden aktiv eingeplant und die Minuten sind vage angesetzt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_TAG_STUNDENPROFIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_TAG_STUNDENPROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beachten Sie bitte auch die Anmerkungen zu den WM-Arten im Auswerteblatt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_VERMERK_DIN_MIT_NORM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_DIN_MIT_NORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beachten Sie bitte die Anmerkungen zu den WM-Arten im Auswerteblatt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_VERMERK_DIN_OHNE_NORM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_DIN_OHNE_NORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beachten Sie bitte auch die Anmerkungen zu den WM-Arten im Auswerteblatt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_VERMERK_ECODESIGN_MIT_NORM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_ECODESIGN_MIT_NORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beachten Sie bitte die Anmerkungen zu den WM-Arten im Auswerteblatt. ähnelt.
        /// </summary>
        public static string ZPG_SATZ_AUSTEXT_VERMERK_ECODESIGN_OHNE_NORM {
            get {
                return ResourceManager.GetString("ZPG_SATZ_AUSTEXT_VERMERK_ECODESIGN_OHNE_NORM", resourceCulture);
            }
        }
    }
}
