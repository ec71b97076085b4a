namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Ressourcenklasse zum Nachschlagen lokalisierter Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // erneut aus.
    public partial class Resource {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Musterzeilung enthält.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_GANG_SUMME {
            get {
                // The key string must match the entry name in the .resx file exactly; renaming
                // this property does not rename the key, and a key that no culture provides makes
                // GetString return null instead of throwing.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_GANG_SUMME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor enthält Zeilen
        ///mit unbekannten Kategoriekennungen enthält. {0}.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_KATEGORIEN_BEWOELKUNG {
            get {
                // The text carries one placeholder, {0}, so callers pass it through string.Format
                // with at least one argument; with none, string.Format throws a FormatException.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_KATEGORIEN_BEWOELKUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor fehlt unter den vorhandenen Zeilen {0}.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_KATEGORIEN_LUECKE {
            get {
                // One placeholder, {0}, which receives the missing rows; the caller decides how a
                // list of rows is joined into that single argument.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_KATEGORIEN_LUECKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor nennt als Kategorie &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_KATEGORIE_UNBEKANNT {
            get {
                // One placeholder, {0}, shown inside quotes; an empty argument therefore still
                // shows a visible pair of quotes.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_KATEGORIE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor hat in Spalte &apos;{0}&apos; in Zeile {1} keine ganze Zahl &apos;{2}&apos;.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_KEINE_GANZE_ZAHL {
            get {
                // Three placeholders in the order column, row, raw value. For example, arguments
                // ("Zone", 4, "x") yield column 'Zone', row 4 and value 'x'. A translation may
                // reorder them but must keep all three indices.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_KEINE_GANZE_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor hat in Spalte &apos;{0}&apos; in Zeile {1} keine Zahl &apos;{2}&apos;.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_KEINE_ZAHL {
            get {
                // Same three-argument layout as the integer message (column, row, value), so both
                // texts can share one formatting call that picks only the key.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_KEINE_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor fehlt für Kennwert {0}.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_KENNWERT_FEHLT {
            get {
                // One placeholder, {0}, for the characteristic value that has no vector.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_KENNWERT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor enthält ein Merkmal zweifach {0}.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_MERKMALE_DOPPELT {
            get {
                // One placeholder, {0}, for the duplicated characteristic.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_MERKMALE_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor ist eine Tabelle ohne Kopfzeile.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_OHNE_KOPFZEILE {
            get {
                // No placeholders; passing this text through string.Format with arguments leaves
                // it unchanged.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_OHNE_KOPFZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor hat in der SUMME-Zeile in Spalte &apos;{0}&apos; keinen Wert.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_OHNE_TYPTAGE {
            get {
                // One placeholder, {0}, naming the column whose value is empty in the SUMME row.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_OHNE_TYPTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor hat weder Zeilen noch Zonenspalten mit Gruppenwerten.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_OHNE_WERTE {
            get {
                // No placeholders; this text covers the case where both rows and zone columns are
                // empty at once.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_OHNE_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor hat keine Zonenwerte.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_OHNE_ZONEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_OHNE_ZONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor kann nicht aus dem geöffneten Paket gelesen werden.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_PAKET_UNLESBAR {
            get {
                // No placeholders; any detail about why the package cannot be read has to be shown
                // separately.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_PAKET_UNLESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvekor ist mit {0} Bytes zu groß.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_PAKET_ZU_GROSS {
            get {
                // One placeholder, {0}, for the size in bytes. The number is formatted with the
                // culture string.Format is given, so digit grouping depends on the caller.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_PAKET_ZU_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor weicht von der Prüfsumme im Leistungsprofil ab.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_PRUEFSUMME {
            get {
                // This key and the ..._OHNE_TOLERANZ key below report two different levels of
                // deviation from the checksum; which one is shown is decided by the caller, not
                // here.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_PRUEFSUMME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor weicht geringfügig von Prüfsumme aus Leistungsprofil ab.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_PRUEFSUMME_OHNE_TOLERANZ {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_PRUEFSUMME_OHNE_TOLERANZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor nennt nichts zu seiner Quelle.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_QUELLE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_QUELLE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor verwendet Spalte &apos;{0}&apos; doppelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_SPALTE_DOPPELT {
            get {
                // One placeholder, {0}, for the repeated column name.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_SPALTE_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor nennt die Spalte nicht, die die Kennzeichnung der Zeile enthält.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_SPALTE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_SPALTE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor nennt eine unbekannte Spalte &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_SPALTE_UNBEKANNT {
            get {
                // One placeholder, {0}, for the column name that is not recognized.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_SPALTE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Summenzeile.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_SUMME_TAGE {
            get {
                // A plain label without placeholders, used as a caption rather than as a sentence.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_SUMME_TAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor enthält Typtag &apos;{0}&apos; zweimal.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_TYPTAG_DOPPELT {
            get {
                // One placeholder, {0}, for the repeated type day.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_TYPTAG_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor enthält unbekannten Typtag &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_TYPTAG_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_TYPTAG_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor ist unvollständig {0}.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_UNVOLLSTAENDIG {
            get {
                // One placeholder, {0}, appended after the sentence with a space; the caller
                // supplies what is missing.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor verwendet Zeile &apos;{0}&apos; doppelt.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_ZEILE_DOPPELT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_ZEILE_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor &apos;{0}&apos; tritt zweimal auf.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_ZONE_DOPPELT {
            get {
                // One placeholder, {0}, shown in quotes, for the name that occurs twice.
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_ZONE_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor hat Zonenspalte {0} keinen Wert.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_ZONE_OHNE_WERTE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_ZONE_OHNE_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Normtagvektor nennt eine unbekannte Zone &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_NORMVEKTOR_ZONE_UNBEKANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_NORMVEKTOR_ZONE_UNBEKANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Rechenpaket hat die verknüpfte Datei nachgeladen.
        /// </summary>
        public static string ZPG_SATZ_PAKETTEIL_NACHGELADEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_PAKETTEIL_NACHGELADEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Rechenpaket kann die verknüpfte Datei nicht nachladen: {0}.
        /// </summary>
        public static string ZPG_SATZ_PAKETTEIL_NACHLADEN_FEHLGESCHLAGEN {
            get {
                // One placeholder, {0}, after a colon, meant for the failure reason.
                return ResourceManager.GetString("ZPG_SATZ_PAKETTEIL_NACHLADEN_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Rechenpaket hat die Parameterdatei ergänzt und neu signiert, weil sie durch &apos;{0}&apos; die Tagesmittelwerttabelle geerbt hat..
        /// </summary>
        public static string ZPG_SATZ_PAKETTEIL_PARAMETER_NACHGETRAGEN {
            get {
                // One placeholder, {0}, naming the source through which the table was inherited.
                return ResourceManager.GetString("ZPG_SATZ_PAKETTEIL_PARAMETER_NACHGETRAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Rechenpaket hat die geänderte Parameterdatei neu signiert, weil sie durch &apos;{0}&apos; neue Zapfregeln erhalten hat..
        /// </summary>
        public static string ZPG_SATZ_PAKETTEIL_ZAPFREGELN_NACHGETRAGEN {
            get {
                // One placeholder, {0}, naming the source of the new rules.
                return ResourceManager.GetString("ZPG_SATZ_PAKETTEIL_ZAPFREGELN_NACHGETRAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameterdatei hat in Tabelle &apos;{0}&apos; keine Katalogversion.
        /// </summary>
        public static string ZPG_SATZ_PARAMETER_KATALOGVERSION_LEER {
            get {
                return ResourceManager.GetString("ZPG_SATZ_PARAMETER_KATALOGVERSION_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameterdatei nennt keine Katalogversion für die verknüpfte Mittelwerttabelle.
        /// </summary>
        public static string ZPG_SATZ_PARAMETER_KEINE_KATALOGVERSION {
            get {
                return ResourceManager.GetString("ZPG_SATZ_PARAMETER_KEINE_KATALOGVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameterdatei nennt keine Katalogversion zu Tabelle &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_PARAMETER_KEINE_VERSION_GENANNT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_PARAMETER_KEINE_VERSION_GENANNT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameterdatei fehlt.
        /// </summary>
        public static string ZPG_SATZ_PARAMETER_SCHLUESSEL_FEHLT {
            get {
                // The same German text is stored under
                // ZPG_SATZ_VERFUEGBAR_KEINE_KATALOGVERSION_NACHLADEN. The keys are separate, so
                // changing one .resx entry does not change the other.
                return ResourceManager.GetString("ZPG_SATZ_PARAMETER_SCHLUESSEL_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die für die verknüpfte Parameterdatei nachgetragene Katalogversion für Tabelle &apos;{0}&apos; ist in Wirklichkeit für Tabelle &apos;{1}&apos;.
        /// </summary>
        public static string ZPG_SATZ_PARAMETER_TABELLE_FEHLT {
            get {
                // Two placeholders: {0} is the table the version was entered for and {1} the table
                // it actually belongs to. Swapping the arguments reverses the meaning of the
                // message.
                return ResourceManager.GetString("ZPG_SATZ_PARAMETER_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameterdatei nennt zu Tabelle &apos;{0}&apos; Katalogversion &apos;{1}&apos;.
        /// </summary>
        public static string ZPG_SATZ_PARAMETER_TABELLE_OHNE_VERSION {
            get {
                // Two placeholders in the order table, catalogue version.
                return ResourceManager.GetString("ZPG_SATZ_PARAMETER_TABELLE_OHNE_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ladeleistung.
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_LADELEISTUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_LADELEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tagesbedarf.
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_TAGESBEDARF {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_TAGESBEDARF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tagesbedarf ist für {0} Haushaltsgrößen auf die Kennzahl kalibriert..
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_TAGESBEDARF_KALIBRIERT {
            get {
                // One placeholder, {0}, for the number of household sizes.
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_TAGESBEDARF_KALIBRIERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tagesbedarf ist kalibriert. Eine Anpassung darüber hinaus ist zwar möglich, aber nicht sinnvoll. Weitere Informationen dazu gibt es in der Hilfe..
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_TAGESBEDARF_KALIBRIERT_OHNE_VORSCHLAG {
            get {
                // No placeholders; the sentence refers the user to the help and does not take a
                // value.
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_TAGESBEDARF_KALIBRIERT_OHNE_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tagesbedarf ist ohne Vorschlag..
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_TAGESBEDARF_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_TAGESBEDARF_OHNE_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zirkulationsleistung.
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_ZIRKULATION {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_ZIRKULATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zirkulationsleistung ist ohne Vorschlag..
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_ZIRKULATION_OHNE_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_ZIRKULATION_OHNE_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zirkulationsleistung … bezogen auf Anteil.
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_ZIRK_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_ZIRK_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zirkulationsleistung … bezogen auf Fläche.
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_ZIRK_FLAECHE {
            get {
                // The three ZIRK_ texts share the same leading phrase and differ only in the
                // reference quantity, so they can be shown as alternatives in one list.
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_ZIRK_FLAECHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zirkulationsleistung … bezogen auf Leitung.
        /// </summary>
        public static string ZPG_SATZ_SCHAETZ_ZIRK_LEITUNG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SCHAETZ_ZIRK_LEITUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In der ausgewählten Nutzungsart fehlt die Wohnungsausstattung.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_AUSSTATTUNG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_AUSSTATTUNG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der ausgewählten Nutzungsart fehlt ein zugeordneter Bedarfstag.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_BEDARFSTAG_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_BEDARFSTAG_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der neue Projektentwurf muss einen Namen erhalten, der noch verfügbar ist.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_ENTWURF_NAME_BELEGT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_ENTWURF_NAME_BELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dem Projektentwurf fehlen Eigenschaften: {0}.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_ENTWURF_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_ENTWURF_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der ausgewählten Zeile fehlt ein Gebäude.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_GEBAEUDE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_GEBAEUDE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Gebäude soll in einen Projektentwurf eingefügt werden, das in einem anderen Speicher stammt.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_GEBAEUDE_FREMD {
            get {
                // No placeholders; the text only states that the building and the draft come from
                // different stores.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_GEBAEUDE_FREMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Projektentwurf ist nicht im Speicher geführt.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_NICHT_GESPEICHERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_NICHT_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der ausgewählten Zeile fehlt eine Nutzungsart.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_NUTZUNGSART_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_NUTZUNGSART_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keinem Projektentwurf ist ein ausgewählten Projekt zugeordnet.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_PROJEKT_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_PROJEKT_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Tabelle fehlt die Spalte &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_SPALTE_FEHLT {
            get {
                // One placeholder, {0}, for the missing column name.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_SPALTE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Speicher verfügt nicht über die Wohnungssaustattungstabelle.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der ausgewählten Nutzungsart fehlt der vom Bedarfstag verlangte Tagesgangsatz &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_TAGESGANGSATZ_FEHLT {
            get {
                // One placeholder, {0}, for the day-profile set required by the demand day.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_TAGESGANGSATZ_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Projektgrundriss braucht nicht auf die Maximalmenge bei {0} kalibriert werden.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_WERTEMENGE {
            get {
                // One placeholder, {0}, for the value at which calibration is not needed.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_WERTEMENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Etagenwohnung Typ &apos;{0}&apos; {1}: {2}.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_WOHNUNGSTYP_ANZAHL {
            get {
                // Three placeholders: {0} the type, {1} an additional designation, {2} the detail
                // after the colon.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_WOHNUNGSTYP_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Etagenwohnung Typ &apos;{0}&apos; {1}: Als Typ ist &apos;{2}&apos; ausgewählt und im Speicher geführt wird ein Typ aus einem anderen Speicher unter der Bezeichnung &apos;{2}&apos;.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_WOHNUNGSTYP_FREMD {
            get {
                // {2} appears twice in this text, so one argument fills both places; a caller
                // passing different values for the two mentions cannot do so with this text.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_WOHNUNGSTYP_FREMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die In Zone &apos;{0}&apos; {1} ist die Kennzahl {2}.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_ZONE_BEZUGSMENGE {
            get {
                // Three placeholders in the order zone, designation, key figure.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_ZONE_BEZUGSMENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone &apos;{0}&apos; {1} soll eine Nutzungsart aus einem anderen Speicher erhalten, der unter der Bezeichnung &apos;{2}&apos; im Speicher geführt wird.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_ZONE_FREMD {
            get {
                // As with the dwelling-type text, {0} and {1} identify the zone and {2} names the
                // entry from the other store.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_ZONE_FREMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die {0}. Zone hat keine Bezeichnung.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_ZONE_OHNE_NAME {
            get {
                // {0} is followed by a period to form an ordinal, for example argument 3 gives
                // "Die 3. Zone"; the caller passes the one-based position.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_ZONE_OHNE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone &apos;{0}&apos; {1}: {2}.
        /// </summary>
        public static string ZPG_SATZ_SPEICHER_ZONE_WERTEMENGE {
            get {
                // Three placeholders: zone, designation, and the detail after the colon.
                return ResourceManager.GetString("ZPG_SATZ_SPEICHER_ZONE_WERTEMENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die {0}. Zapfregel kann nicht eingelesen werden: {1}.
        /// </summary>
        public static string ZPG_SATZ_TYPTAGIMPORT_DATEI_UNLESBAR {
            get {
                // {0} is a one-based ordinal, as in "Die 2. Zapfregel", and {1} is the reason
                // after the colon.
                return ResourceManager.GetString("ZPG_SATZ_TYPTAGIMPORT_DATEI_UNLESBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die {0}. Import-Datei ist mit {1} Bytes zu groß.
        /// </summary>
        public static string ZPG_SATZ_TYPTAGIMPORT_DATEI_ZU_GROSS {
            get {
                // {0} is the ordinal of the import file and {1} its size in bytes.
                return ResourceManager.GetString("ZPG_SATZ_TYPTAGIMPORT_DATEI_ZU_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Typtag-Wertesatz konnte nicht erkannt werden: {0}.
        /// </summary>
        public static string ZPG_SATZ_TYPTAGIMPORT_FEHLGESCHLAGEN {
            get {
                // One placeholder, {0}, after a colon, meant for the reason recognition failed.
                return ResourceManager.GetString("ZPG_SATZ_TYPTAGIMPORT_FEHLGESCHLAGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Typtag-Datei ausgewählt.
        /// </summary>
        public static string ZPG_SATZ_TYPTAGIMPORT_PFAD_UNZULAESSIG {
            get {
                return ResourceManager.GetString("ZPG_SATZ_TYPTAGIMPORT_PFAD_UNZULAESSIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Datei enthält keine Typtag-Tabelle.
        /// </summary>
        public static string ZPG_SATZ_TYPTAGIMPORT_TABELLE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_TYPTAGIMPORT_TABELLE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import abgebrochen, weil die Datei zu viele Zeilen hat.
        /// </summary>
        public static string ZPG_SATZ_TYPTAGIMPORT_ZU_GROSS {
            get {
                return ResourceManager.GetString("ZPG_SATZ_TYPTAGIMPORT_ZU_GROSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja.
        /// </summary>
        public static string ZPG_SATZ_VERFUEGBAR_JA {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VERFUEGBAR_JA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameterdatei hat Tabellen ohne Katalogversion: {0}.
        /// </summary>
        public static string ZPG_SATZ_VERFUEGBAR_KEINE_KATALOGVERSION {
            get {
                // One placeholder, {0}, for the list of tables without a catalogue version.
                return ResourceManager.GetString("ZPG_SATZ_VERFUEGBAR_KEINE_KATALOGVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Parameterdatei fehlt.
        /// </summary>
        public static string ZPG_SATZ_VERFUEGBAR_KEINE_KATALOGVERSION_NACHLADEN {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VERFUEGBAR_KEINE_KATALOGVERSION_NACHLADEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Parameterdatei fehlen Tabellen, auf die sie sich stützt: {0}.
        /// </summary>
        public static string ZPG_SATZ_VERFUEGBAR_TABELLEN_FEHLEN {
            get {
                // One placeholder, {0}, for the list of missing tables.
                return ResourceManager.GetString("ZPG_SATZ_VERFUEGBAR_TABELLEN_FEHLEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Stundenwert gilt selbst bei einigen sehr großen Wohnungen, hilft aber nicht bei sehr hoher Personenzahl..
        /// </summary>
        public static string ZPG_SATZ_VERMERK_STUNDENWERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VERMERK_STUNDENWERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jede Kennzahl benötigt eine Maximalmenge.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_BEZUGSMENGE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_BEZUGSMENGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die ausgewählte Zeile enthält keinen Zapfplan-Tagesgang beziehungsweise in der Hauptvorlage fehlt eine Zeile zur Zapfregel.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_FEHLT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kategorie.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_KATEGORIE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_KATEGORIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine Hauptvorlage mit diesem Namen ist schon vorhanden.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_NAME_BELEGT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_NAME_BELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auslegung ist nur für die Stufe &apos;einfach&apos; optimierbar, weil die Hauptvorlage keine Zehnminutenschrittlänge hat.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_OHNE_AUSLEGUNG {
            get {
                // The same sentence is stored under ZPG_STATUS_AUSLEGUNG_OHNE_PUNKT with a final
                // period; the two keys can be changed independently.
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_OHNE_AUSLEGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Hauptvorlage muss eine Bezeichnung erhalten.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_OHNE_NAME {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_OHNE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aus Mittelwert ohne Zeile keinen Zapfplan-Tagesgang machen.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_OHNE_ZEILE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_OHNE_ZEILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Hauptvorlage &apos;{0}&apos; hat keine Zeile &apos;{1}&apos; in Tabelle &apos;{2}&apos;..
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_REGEL_FEHLT {
            get {
                // Three placeholders in the order template, row, table.
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_REGEL_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeile {0} ist unvollständig.
        /// </summary>
        public static string ZPG_SATZ_VORLAGE_ZEILE_UNGUELTIG {
            get {
                // One placeholder, {0}, for the row designation.
                return ResourceManager.GetString("ZPG_SATZ_VORLAGE_ZEILE_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kategorie.
        /// </summary>
        public static string ZPG_SATZ_ZAPFREGEL_KATEGORIE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_ZAPFREGEL_KATEGORIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zapfregel &apos;{0}&apos; ist schon im Kennwerttabellensatz vorhanden. Zogen Sie als Name in Betracht: &apos;{1}&apos;.
        /// </summary>
        public static string ZPG_SATZ_ZAPFREGEL_NAME_BELEGT {
            get {
                // Two placeholders: {0} is the name already in use and {1} a suggested
                // alternative.
                return ResourceManager.GetString("ZPG_SATZ_ZAPFREGEL_NAME_BELEGT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zapfregel passt in diesen Parameter-Satz nicht hinein: Der Kennwerttabellensatz nennt als Katalogversion &apos;{0}&apos;.
        /// </summary>
        public static string ZPG_SATZ_ZAPFREGEL_OHNE_KATALOG {
            get {
                // One placeholder, {0}, for the catalogue version named by the table set.
                return ResourceManager.GetString("ZPG_SATZ_ZAPFREGEL_OHNE_KATALOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine Bezeichnung muss für die Zapfregel erfasst werden.
        /// </summary>
        public static string ZPG_SATZ_ZAPFREGEL_OHNE_NAME {
            get {
                return ResourceManager.GetString("ZPG_SATZ_ZAPFREGEL_OHNE_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zapfregel enthält keine Tabelle.
        /// </summary>
        public static string ZPG_SATZ_ZAPFREGEL_OHNE_TABELLE {
            get {
                return ResourceManager.GetString("ZPG_SATZ_ZAPFREGEL_OHNE_TABELLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert.
        /// </summary>
        public static string ZPG_SATZ_ZAPFREGEL_WERT {
            get {
                return ResourceManager.GetString("ZPG_SATZ_ZAPFREGEL_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitstrukturen gleicher Zonen können nicht unterschieden werden, weil sie sich für dasselbe Datum widersprechen..
        /// </summary>
        public static string ZPG_SPERRE_ZEITSTRUKTUR_GLEICH {
            get {
                return ResourceManager.GetString("ZPG_SPERRE_ZEITSTRUKTUR_GLEICH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktion.
        /// </summary>
        public static string ZPG_SP_AKTION {
            get {
                return ResourceManager.GetString("ZPG_SP_AKTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anteil.
        /// </summary>
        public static string ZPG_SP_ANTEIL {
            get {
                return ResourceManager.GetString("ZPG_SP_ANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennwertart.
        /// </summary>
        public static string ZPG_SP_BEZUGSART {
            get {
                return ResourceManager.GetString("ZPG_SP_BEZUGSART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximalmenge.
        /// </summary>
        public static string ZPG_SP_BEZUGSGROESSE {
            get {
                return ResourceManager.GetString("ZPG_SP_BEZUGSGROESSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft.
        /// </summary>
        public static string ZPG_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("ZPG_SP_HERKUNFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahresbedarf.
        /// </summary>
        public static string ZPG_SP_JAHRESBEDARF {
            get {
                return ResourceManager.GetString("ZPG_SP_JAHRESBEDARF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitstruktur.
        /// </summary>
        public static string ZPG_SP_KALENDER {
            get {
                return ResourceManager.GetString("ZPG_SP_KALENDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Katalogversion.
        /// </summary>
        public static string ZPG_SP_KATALOGVERSION {
            get {
                return ResourceManager.GetString("ZPG_SP_KATALOGVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kennzahl.
        /// </summary>
        public static string ZPG_SP_KENNZAHL {
            get {
                return ResourceManager.GetString("ZPG_SP_KENNZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niveau.
        /// </summary>
        public static string ZPG_SP_NIVEAU {
            get {
                return ResourceManager.GetString("ZPG_SP_NIVEAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nutzungsart.
        /// </summary>
        public static string ZPG_SP_NUTZUNGSART {
            get {
                return ResourceManager.GetString("ZPG_SP_NUTZUNGSART", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenweg.
        /// </summary>
        public static string ZPG_SP_RECHENWEG {
            get {
                return ResourceManager.GetString("ZPG_SP_RECHENWEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft.
        /// </summary>
        public static string ZPG_SP_STATUS {
            get {
                // This key returns the same German text as ZPG_SP_HERKUNFT, but it is a separate
                // entry, so the two column headers can diverge.
                return ResourceManager.GetString("ZPG_SP_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Topologie.
        /// </summary>
        public static string ZPG_SP_TOPOLOGIE {
            get {
                return ResourceManager.GetString("ZPG_SP_TOPOLOGIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vermerk.
        /// </summary>
        public static string ZPG_SP_VERMERK {
            get {
                return ResourceManager.GetString("ZPG_SP_VERMERK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert.
        /// </summary>
        public static string ZPG_SP_WERT {
            get {
                return ResourceManager.GetString("ZPG_SP_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wohnungen.
        /// </summary>
        public static string ZPG_SP_WOHNUNG_ANZAHL {
            get {
                return ResourceManager.GetString("ZPG_SP_WOHNUNG_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Personen.
        /// </summary>
        public static string ZPG_SP_WOHNUNG_PERSONEN {
            get {
                return ResourceManager.GetString("ZPG_SP_WOHNUNG_PERSONEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Raumzahl.
        /// </summary>
        public static string ZPG_SP_WOHNUNG_RAUMZAHL {
            get {
                return ResourceManager.GetString("ZPG_SP_WOHNUNG_RAUMZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zone.
        /// </summary>
        public static string ZPG_SP_ZONE {
            get {
                return ResourceManager.GetString("ZPG_SP_ZONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslegung.
        /// </summary>
        public static string ZPG_STATUS_AUSLEGUNG {
            get {
                return ResourceManager.GetString("ZPG_STATUS_AUSLEGUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Auslegung ist nur für die Stufe &apos;einfach&apos; optimierbar, weil die Hauptvorlage keine Zehnminutenschrittlänge hat..
        /// </summary>
        public static string ZPG_STATUS_AUSLEGUNG_OHNE_PUNKT {
            get {
                return ResourceManager.GetString("ZPG_STATUS_AUSLEGUNG_OHNE_PUNKT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abgewichen.
        /// </summary>
        public static string ZPG_STATUS_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("ZPG_STATUS_AUSLIEFERUNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigener.
        /// </summary>
        public static string ZPG_STATUS_EIGEN {
            get {
                return ResourceManager.GetString("ZPG_STATUS_EIGEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import.
        /// </summary>
        public static string ZPG_STATUS_IMPORT {
            get {
                return ResourceManager.GetString("ZPG_STATUS_IMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahresreihe läuft.
        /// </summary>
        public static string ZPG_STATUS_JAHRESREIHE_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_STATUS_JAHRESREIHE_LAEUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kalibriert.
        /// </summary>
        public static string ZPG_STATUS_KALIBRIERT {
            get {
                return ResourceManager.GetString("ZPG_STATUS_KALIBRIERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lastspitzen.
        /// </summary>
        public static string ZPG_STATUS_LASTSPITZEN {
            get {
                return ResourceManager.GetString("ZPG_STATUS_LASTSPITZEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximaljahr und ein Jahr mit viel Bedarf.
        /// </summary>
        public static string ZPG_STATUS_LASTSPITZEN_JAHRE {
            get {
                return ResourceManager.GetString("ZPG_STATUS_LASTSPITZEN_JAHRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lastspitzen laufen.
        /// </summary>
        public static string ZPG_STATUS_LASTSPITZEN_LAEUFT {
            get {
                return ResourceManager.GetString("ZPG_STATUS_LASTSPITZEN_LAEUFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Jahresreihe.
        /// </summary>
        public static string ZPG_STATUS_OHNE_JAHRESREIHE {
            get {
                return ResourceManager.GetString("ZPG_STATUS_OHNE_JAHRESREIHE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Vorschau.
        /// </summary>
        public static string ZPG_STATUS_OHNE_VORSCHAU {
            get {
                return ResourceManager.GetString("ZPG_STATUS_OHNE_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorschau.
        /// </summary>
        public static string ZPG_STATUS_VORSCHAU {
            get {
                return ResourceManager.GetString("ZPG_STATUS_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stochastisch.
        /// </summary>
        public static string ZPG_STATUS_VORSCHAU_STOCHASTISCH {
            get {
                return ResourceManager.GetString("ZPG_STATUS_VORSCHAU_STOCHASTISCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorschlag.
        /// </summary>
        public static string ZPG_STATUS_VORSCHLAG {
            get {
                return ResourceManager.GetString("ZPG_STATUS_VORSCHLAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die einfach.
        /// </summary>
        public static string ZPG_STUFE_EINFACH {
            get {
                // The three level labels are written in lower case, so they fit in the middle of a
                // sentence as well as in a list.
                return ResourceManager.GetString("ZPG_STUFE_EINFACH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die erweitert.
        /// </summary>
        public static string ZPG_STUFE_ERWEITERT {
            get {
                return ResourceManager.GetString("ZPG_STUFE_ERWEITERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die experte.
        /// </summary>
        public static string ZPG_STUFE_EXPERTE {
            get {
                return ResourceManager.GetString("ZPG_STUFE_EXPERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Angesetzt {0} … Der Summenkennwert wird auf Standard aktualisiert..
        /// </summary>
        public static string ZPG_SUMME_ANGESETZT {
            get {
                // One placeholder, {0}, for the value that is set.
                return ResourceManager.GetString("ZPG_SUMME_ANGESETZT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigener Wert ({0} ist nicht {1}) … Der Summenkennwert wird auf angesetzt gesetzt..
        /// </summary>
        public static string ZPG_SUMME_EIGENER_WERT {
            get {
                // Two placeholders: {0} is the own value and {1} the value it differs from.
                return ResourceManager.GetString("ZPG_SUMME_EIGENER_WERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigene Werte ({0}) … Der Summenkennwert wird auf angesetzt gesetzt..
        /// </summary>
        public static string ZPG_SUMME_EIGENE_WERTE {
            get {
                // One placeholder, {0}, for the list of own values.
                return ResourceManager.GetString("ZPG_SUMME_EIGENE_WERTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Jahresreihe passt nicht zur aktuellen Zonenzusammenstellung.
        /// </summary>
        public static string ZPG_SUMME_JAHRESREIHE_ALTSTAND {
            get {
                return ResourceManager.GetString("ZPG_SUMME_JAHRESREIHE_ALTSTAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keiner … Der Summenkennwert muss auf angesetzt gestellt werden..
        /// </summary>
        public static string ZPG_SUMME_KEINER {
            get {
                return ResourceManager.GetString("ZPG_SUMME_KEINER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Angabe (wird immer nachgerechnet) … Der Summenkennwert wird auf angesetzt gesetzt..
        /// </summary>
        public static string ZPG_SUMME_KEINE_ANGABE {
            get {
                return ResourceManager.GetString("ZPG_SUMME_KEINE_ANGABE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ladefenster und Coincidenzfaktor hängen über den Tagesbedarf entgegen Zeitstruktur direkt oder indirekt zusammen.
        /// </summary>
        public static string ZPG_SUMME_LADEFENSTER {
            get {
                return ResourceManager.GetString("ZPG_SUMME_LADEFENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert je Wohneinheit (ist von der Personenzahl abhängig) … Der Summenkennwert wird auf angesetzt gesetzt..
        /// </summary>
        public static string ZPG_SUMME_PERSONEN_JE_WE {
            get {
                return ResourceManager.GetString("ZPG_SUMME_PERSONEN_JE_WE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zufallsstart hat sich stark verändert, aber muss gleich bleiben.
        /// </summary>
        public static string ZPG_SUMME_SEED {
            get {
                return ResourceManager.GetString("ZPG_SUMME_SEED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Typtage passen nicht zur aktuellen Zonenzusammenstellung.
        /// </summary>
        public static string ZPG_SUMME_TYPTAGE {
            get {
                // No placeholders; this text and ZPG_SUMME_JAHRESREIHE_ALTSTAND report the same
                // zone mismatch for different data.
                return ResourceManager.GetString("ZPG_SUMME_TYPTAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Tagesbedarf ist kalibriert, das muss aber nicht abstänigig von der Personenzahl passen … Der Summenkennwert wird auf angesetzt gesetzt..
        /// </summary>
        public static string ZPG_SUMME_VORGABEN {
            get {
                return ResourceManager.GetString("ZPG_SUMME_VORGABEN", resourceCulture);
            }
        }
    }
}
