namespace WindowsFormsApplication1.MyResource {
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resource {
        
        /// <summary>
        /// Built on first use of ResourceManager and then reused for every lookup in the process,
        /// so the resource set is only opened once.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null until Culture is assigned. While it is null, every lookup below uses the calling
        /// thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal so that code elsewhere in the assembly can create an instance. All members are
        /// static, so an instance adds nothing.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Every property in this class goes through this getter, so the base name below
            // decides where every text comes from.
            get {
                // The check and the assignment are not locked. Two threads arriving together can
                // each build a manager; the later write wins, and both managers read the same
                // embedded resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the namespace and file name of the embedded .resx
                    // exactly. If it does not match, no exception occurs here; the first GetString
                    // call throws MissingManifestResourceException instead.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WindowsFormsApplication1.MyResource.Resource", typeof(Resource).Assembly);
                    // The new manager is assigned only after it is fully constructed, so another
                    // thread that sees a non-null field gets a usable manager.
                    resourceMan = temp;
                }
                // Returns the same manager on every call after the first, unless the race
                // described above replaced it once.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen mithilfe dieser stark typisierten Ressourcenklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // May be null, which means "follow the current thread's UI culture" rather than
            // "invariant culture".
            get {
                return resourceCulture;
            }
            // This is one static field for the whole process, not a per-thread setting. Setting it
            // switches the language for every caller and every thread until it is changed again.
            // Assigning null restores the per-thread behaviour.
            set {
                // Takes effect from the next property read. Strings already read and stored in
                // controls keep the old language.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property looks up the key that is spelled the same as the property name. If you
        /// rename a property without renaming its .resx entry, or the other way round, the lookup
        /// returns null, because ResourceManager.GetString returns null for an unknown key.
        /// </summary>
        public static string ABW_MERKMAL_ANLAGENKOPPLUNG {
            // The text is looked up again on every read and is not cached here. A culture change
            // therefore applies to the next read without any reset.
            get {
                // Falls back from the requested culture to its parent and then to the neutral
                // resources. Null is returned only when no level holds the key.
                return ResourceManager.GetString("ABW_MERKMAL_ANLAGENKOPPLUNG", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_ABZUG {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_ABZUG", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_ART {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_ART", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_AUFSCHLAG_H {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_AUFSCHLAG_H", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_AUFSCHLAG_PROZENT {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_AUFSCHLAG_PROZENT", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_BEMESSUNG {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_BEMESSUNG", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_MANUELL {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_MANUELL", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_RESERVE {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_RESERVE", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_SCHALTER {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_SCHALTER", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_AUFH_WERT_MANUELL {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_AUFH_WERT_MANUELL", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_HEIZKREIS {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_HEIZKREIS", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_HEIZSTAB {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_HEIZSTAB", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_HUELLRECHENWEG {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_HUELLRECHENWEG", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_KUEHLUEBERGABE {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_KUEHLUEBERGABE", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_KUEHLUEBERGABEART {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_KUEHLUEBERGABEART", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_UEBERGABEART {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_UEBERGABEART", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_GELTUNG {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_GELTUNG", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_REGELGENAUIGKEIT {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_REGELGENAUIGKEIT", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_SCHNELLAUF {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_SCHNELLAUF", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_TOLERANZ {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_TOLERANZ", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_TOLERANZ_ART {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_TOLERANZ_ART", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_UEBERHOEHUNG {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_UEBERHOEHUNG", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_VERFAHREN {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_VERFAHREN", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_WERT_GEBAEUDE {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_WERT_GEBAEUDE", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_WERT_KW {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_WERT_KW", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_WERT_PROZENT {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_WERT_PROZENT", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_WERT_RAMPE {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_WERT_RAMPE", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_WERT_ZONE {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_WERT_ZONE", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_VORH_ZEIT {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_VORH_ZEIT", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_ZONENFLAECHE {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_ZONENFLAECHE", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_ZONENZAHL {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_ZONENZAHL", resourceCulture);
            }
        }

        public static string ABW_MERKMAL_ZONEN_HT {
            get {
                return ResourceManager.GetString("ABW_MERKMAL_ZONEN_HT", resourceCulture);
            }
        }

        /// <summary>
        /// The ABW_WERT_ keys hold value texts, as opposed to the ABW_MERKMAL_ attribute names
        /// above. Keep the two groups apart in the .resx, because the keys alone decide which text
        /// is shown.
        /// </summary>
        public static string ABW_WERT_BAUTEILWEG {
            get {
                return ResourceManager.GetString("ABW_WERT_BAUTEILWEG", resourceCulture);
            }
        }

        public static string ABW_WERT_BAUTEILWEG_TEIL {
            get {
                return ResourceManager.GetString("ABW_WERT_BAUTEILWEG_TEIL", resourceCulture);
            }
        }

        public static string ABW_WERT_KLASSENWEG {
            get {
                return ResourceManager.GetString("ABW_WERT_KLASSENWEG", resourceCulture);
            }
        }

        /// <summary>
        /// The ADM_ keys below cover the administration screens. They follow the same pattern: the
        /// property name is the lookup key.
        /// </summary>
        public static string ADM_AW_AUFHEBEN {
            get {
                return ResourceManager.GetString("ADM_AW_AUFHEBEN", resourceCulture);
            }
        }

        public static string ADM_AW_BESCHRIFTUNG {
            get {
                return ResourceManager.GetString("ADM_AW_BESCHRIFTUNG", resourceCulture);
            }
        }

        public static string ADM_AW_DUPLIZIEREN_GRUND {
            get {
                return ResourceManager.GetString("ADM_AW_DUPLIZIEREN_GRUND", resourceCulture);
            }
        }

        public static string ADM_AW_GEWAEHLT {
            get {
                return ResourceManager.GetString("ADM_AW_GEWAEHLT", resourceCulture);
            }
        }

        public static string ADM_AW_HINWEIS {
            get {
                return ResourceManager.GetString("ADM_AW_HINWEIS", resourceCulture);
            }
        }

        public static string ADM_AW_LEER {
            get {
                return ResourceManager.GetString("ADM_AW_LEER", resourceCulture);
            }
        }

        /// <summary>
        /// There are separate keys for a blocked delete with and without a copy. Callers choose
        /// between them, so each culture needs both entries or the missing one comes back null.
        /// </summary>
        public static string ADM_AW_LOESCHEN_GESPERRT {
            get {
                return ResourceManager.GetString("ADM_AW_LOESCHEN_GESPERRT", resourceCulture);
            }
        }

        public static string ADM_AW_LOESCHEN_GESPERRT_OHNE_KOPIE {
            get {
                return ResourceManager.GetString("ADM_AW_LOESCHEN_GESPERRT_OHNE_KOPIE", resourceCulture);
            }
        }

        public static string ADM_AW_LOESCHEN_VERWENDET {
            get {
                return ResourceManager.GetString("ADM_AW_LOESCHEN_VERWENDET", resourceCulture);
            }
        }

        public static string ADM_AW_SCHLOSS_AUFHEBEN {
            get {
                return ResourceManager.GetString("ADM_AW_SCHLOSS_AUFHEBEN", resourceCulture);
            }
        }

        /// <summary>
        /// The _KURZ variants are separate keys, not shortened forms of the long text. Each one
        /// must be maintained and translated in its own right.
        /// </summary>
        public static string ADM_AW_SCHLOSS_AUFHEBEN_KURZ {
            get {
                return ResourceManager.GetString("ADM_AW_SCHLOSS_AUFHEBEN_KURZ", resourceCulture);
            }
        }

        public static string ADM_AW_SCHLOSS_SETZEN {
            get {
                return ResourceManager.GetString("ADM_AW_SCHLOSS_SETZEN", resourceCulture);
            }
        }

        public static string ADM_AW_SCHLOSS_SETZEN_KURZ {
            get {
                return ResourceManager.GetString("ADM_AW_SCHLOSS_SETZEN_KURZ", resourceCulture);
            }
        }

        public static string ADM_AW_STAMMBLATT {
            get {
                return ResourceManager.GetString("ADM_AW_STAMMBLATT", resourceCulture);
            }
        }

        public static string ADM_AW_VERGLEICHEN_GRUND {
            get {
                return ResourceManager.GetString("ADM_AW_VERGLEICHEN_GRUND", resourceCulture);
            }
        }

        public static string ADM_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("ADM_BTN_BEENDEN", resourceCulture);
            }
        }

        public static string ADM_BTN_DUPLIZIEREN {
            get {
                return ResourceManager.GetString("ADM_BTN_DUPLIZIEREN", resourceCulture);
            }
        }

        public static string ADM_BTN_IMPORT {
            get {
                return ResourceManager.GetString("ADM_BTN_IMPORT", resourceCulture);
            }
        }

        public static string ADM_BTN_NEU {
            get {
                return ResourceManager.GetString("ADM_BTN_NEU", resourceCulture);
            }
        }

        public static string ADM_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("ADM_BTN_SPEICHERN", resourceCulture);
            }
        }

        public static string ADM_BTN_VERWERFEN {
            get {
                return ResourceManager.GetString("ADM_BTN_VERWERFEN", resourceCulture);
            }
        }

        /// <summary>
        /// The ADM_DUBLETTEN_ keys serve the duplicate cleanup dialog. Add new texts for that
        /// dialog with this prefix so the whole dialog stays together in the .resx.
        /// </summary>
        public static string ADM_DUBLETTEN_ALLE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ALLE", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_AST_INHALT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_AST_INHALT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_AST_NAMEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_AST_NAMEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_AUSLIEFERUNG", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_BAUM {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_BAUM", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_BTN_BEREINIGEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_BTN_BEREINIGEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_BTN_LOESCHEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_BTN_LOESCHEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_BTN_PROTOKOLL {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_BTN_PROTOKOLL", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_BTN_SCHLIESSEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_BTN_UMBENENNEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_BTN_UMBENENNEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_BTN_ZUSAMMENFUEHREN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_BTN_ZUSAMMENFUEHREN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_FRAGE_BEREINIGEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_FRAGE_BEREINIGEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_FRAGE_LOESCHEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_FRAGE_LOESCHEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_GRUPPE_INHALT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_GRUPPE_INHALT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_KEINE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_KEINE", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_KEINE_VERWENDUNGSPRUEFUNG {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_KEINE_VERWENDUNGSPRUEFUNG", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_MENUE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_MENUE", resourceCulture);
            }
        }

        /// <summary>
        /// Saved-log and empty-log messages are distinct keys. A culture that lacks one of them
        /// falls back to the neutral text rather than to the other key.
        /// </summary>
        public static string ADM_DUBLETTEN_MSG_PROTOKOLL_GESPEICHERT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_MSG_PROTOKOLL_GESPEICHERT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_MSG_PROTOKOLL_LEER {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_MSG_PROTOKOLL_LEER", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_MSG_VERWENDUNG_FEHLER {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_MSG_VERWENDUNG_FEHLER", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_NAME_NEU {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_NAME_NEU", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_PROT_GELOESCHT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_PROT_GELOESCHT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_PROT_LOESCHEN_FEHLER {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_PROT_LOESCHEN_FEHLER", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_PROT_UMBENENNEN_FEHLER {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_PROT_UMBENENNEN_FEHLER", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_PRUEFEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_PRUEFEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_READONLY_GESPERRT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_READONLY_GESPERRT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_SCAN_LAEUFT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_SCAN_LAEUFT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_SP_SPALTE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_SP_SPALTE", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_SP_WERT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_SP_WERT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_STATUS_PRUEFE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_STATUS_PRUEFE", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_TITEL {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_TITEL", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_VERWENDET {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_VERWENDET", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_WURZEL {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_WURZEL", resourceCulture);
            }
        }

        /// <summary>
        /// The ZF_ keys form one confirmation step of the duplicate cleanup. Translate them
        /// together so the preview, the kept entry and the removed entry read consistently.
        /// </summary>
        public static string ADM_DUBLETTEN_ZF_AUSFUEHREN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_AUSFUEHREN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_BEHALTEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_BEHALTEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_BLEIBT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_BLEIBT", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_FRAGE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_FRAGE", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_HINWEIS {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_HINWEIS", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_ID {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_ID", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_KEINE_VERWEISE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_KEINE_VERWEISE", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_NAME {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_NAME", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_TITEL {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_TITEL", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_VERLUST {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_VERLUST", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_VERWEISE {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_VERWEISE", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_VORSCHAU {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_VORSCHAU", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_WIRD_BEHALTEN {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_WIRD_BEHALTEN", resourceCulture);
            }
        }

        public static string ADM_DUBLETTEN_ZF_WIRD_ENTFERNT {
            get {
                return ResourceManager.GetString("ADM_DUBLETTEN_ZF_WIRD_ENTFERNT", resourceCulture);
            }
        }

        public static string ADM_KAESTCHEN_ZEILE {
            get {
                return ResourceManager.GetString("ADM_KAESTCHEN_ZEILE", resourceCulture);
            }
        }

        /// <summary>
        /// The ADM_KATALOG_ keys name the catalogs. Adding a catalog needs both a new .resx entry
        /// and a regenerated property here; editing only this file is undone by the next generation
        /// run.
        /// </summary>
        public static string ADM_KATALOG_BAUSTOFF {
            get {
                return ResourceManager.GetString("ADM_KATALOG_BAUSTOFF", resourceCulture);
            }
        }

        public static string ADM_KATALOG_BAUTEILAUFBAU {
            get {
                return ResourceManager.GetString("ADM_KATALOG_BAUTEILAUFBAU", resourceCulture);
            }
        }

        public static string ADM_KATALOG_BHKW {
            get {
                return ResourceManager.GetString("ADM_KATALOG_BHKW", resourceCulture);
            }
        }

        public static string ADM_KATALOG_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("ADM_KATALOG_BRAUCHWASSER", resourceCulture);
            }
        }

        public static string ADM_KATALOG_BRAUCHWASSERTYP {
            get {
                return ResourceManager.GetString("ADM_KATALOG_BRAUCHWASSERTYP", resourceCulture);
            }
        }

        public static string ADM_KATALOG_GEBAEUDE {
            get {
                return ResourceManager.GetString("ADM_KATALOG_GEBAEUDE", resourceCulture);
            }
        }

        public static string ADM_KATALOG_GEBAEUDETYP {
            get {
                return ResourceManager.GetString("ADM_KATALOG_GEBAEUDETYP", resourceCulture);
            }
        }

        public static string ADM_KATALOG_HEIZKESSEL {
            get {
                return ResourceManager.GetString("ADM_KATALOG_HEIZKESSEL", resourceCulture);
            }
        }

        public static string ADM_KATALOG_KLIMAREGION {
            get {
                return ResourceManager.GetString("ADM_KATALOG_KLIMAREGION", resourceCulture);
            }
        }

        public static string ADM_KATALOG_KONDITIONIERUNGSVORLAGE {
            get {
                return ResourceManager.GetString("ADM_KATALOG_KONDITIONIERUNGSVORLAGE", resourceCulture);
            }
        }

        public static string ADM_KATALOG_PROZESSTYP {
            get {
                return ResourceManager.GetString("ADM_KATALOG_PROZESSTYP", resourceCulture);
            }
        }

        public static string ADM_KATALOG_PROZESSWAERME {
            get {
                return ResourceManager.GetString("ADM_KATALOG_PROZESSWAERME", resourceCulture);
            }
        }

        public static string ADM_KATALOG_PUFFERSPEICHER {
            get {
                return ResourceManager.GetString("ADM_KATALOG_PUFFERSPEICHER", resourceCulture);
            }
        }

        public static string ADM_KATALOG_PV {
            get {
                return ResourceManager.GetString("ADM_KATALOG_PV", resourceCulture);
            }
        }

        public static string ADM_KATALOG_PVGANGLINIE {
            get {
                return ResourceManager.GetString("ADM_KATALOG_PVGANGLINIE", resourceCulture);
            }
        }

        public static string ADM_KATALOG_SOLARGANGLINIE {
            get {
                return ResourceManager.GetString("ADM_KATALOG_SOLARGANGLINIE", resourceCulture);
            }
        }

        public static string ADM_KATALOG_SOLARKOLLEKTOREN {
            get {
                return ResourceManager.GetString("ADM_KATALOG_SOLARKOLLEKTOREN", resourceCulture);
            }
        }

        public static string ADM_KATALOG_STROMGANGLINIE {
            get {
                return ResourceManager.GetString("ADM_KATALOG_STROMGANGLINIE", resourceCulture);
            }
        }

        public static string ADM_KATALOG_STROMSPEICHER {
            get {
                return ResourceManager.GetString("ADM_KATALOG_STROMSPEICHER", resourceCulture);
            }
        }

        public static string ADM_KATALOG_STROMVERBRAUCHER {
            get {
                return ResourceManager.GetString("ADM_KATALOG_STROMVERBRAUCHER", resourceCulture);
            }
        }

        public static string ADM_KATALOG_STROMVERBRAUCHERTYP {
            get {
                return ResourceManager.GetString("ADM_KATALOG_STROMVERBRAUCHERTYP", resourceCulture);
            }
        }

        public static string ADM_KATALOG_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("ADM_KATALOG_WAERMEBEDARF", resourceCulture);
            }
        }

        public static string ADM_KATALOG_WECHSELRICHTER {
            get {
                return ResourceManager.GetString("ADM_KATALOG_WECHSELRICHTER", resourceCulture);
            }
        }

        public static string ADM_KATALOG_WP {
            get {
                return ResourceManager.GetString("ADM_KATALOG_WP", resourceCulture);
            }
        }

        /// <summary>
        /// Two copy-name keys exist, one of them marked _N. If a text carries composite-format
        /// placeholders, the caller's string.Format arguments must match them in every culture, or
        /// formatting throws FormatException.
        /// </summary>
        public static string ADM_KOPIE_NAME {
            get {
                return ResourceManager.GetString("ADM_KOPIE_NAME", resourceCulture);
            }
        }

        public static string ADM_KOPIE_NAME_N {
            get {
                return ResourceManager.GetString("ADM_KOPIE_NAME_N", resourceCulture);
            }
        }

        public static string ADM_LISTE_TASTEN {
            get {
                return ResourceManager.GetString("ADM_LISTE_TASTEN", resourceCulture);
            }
        }

        public static string ADM_LOESCHEN_BLEIBEN {
            get {
                return ResourceManager.GetString("ADM_LOESCHEN_BLEIBEN", resourceCulture);
            }
        }

        public static string ADM_LOESCHEN_BLEIBEN_VERWENDET {
            get {
                return ResourceManager.GetString("ADM_LOESCHEN_BLEIBEN_VERWENDET", resourceCulture);
            }
        }

        /// <summary>
        /// The _MEHR keys are the multi-item counterparts of the single-item messages. Callers pick
        /// the key, so both forms must exist in every culture.
        /// </summary>
        public static string ADM_LOESCHEN_FRAGE_MEHR {
            get {
                return ResourceManager.GetString("ADM_LOESCHEN_FRAGE_MEHR", resourceCulture);
            }
        }

        public static string ADM_MEHRDEUTIG_TEXT {
            get {
                return ResourceManager.GetString("ADM_MEHRDEUTIG_TEXT", resourceCulture);
            }
        }

        public static string ADM_MEHRDEUTIG_TITEL {
            get {
                return ResourceManager.GetString("ADM_MEHRDEUTIG_TITEL", resourceCulture);
            }
        }

        public static string ADM_MSG_DUPLIZIERT {
            get {
                return ResourceManager.GetString("ADM_MSG_DUPLIZIERT", resourceCulture);
            }
        }

        public static string ADM_MSG_EINGELESEN {
            get {
                return ResourceManager.GetString("ADM_MSG_EINGELESEN", resourceCulture);
            }
        }

        public static string ADM_MSG_GELOESCHT {
            get {
                return ResourceManager.GetString("ADM_MSG_GELOESCHT", resourceCulture);
            }
        }

        public static string ADM_MSG_GELOESCHT_BLEIBEN {
            get {
                return ResourceManager.GetString("ADM_MSG_GELOESCHT_BLEIBEN", resourceCulture);
            }
        }

        public static string ADM_MSG_IMPORTIERT {
            get {
                return ResourceManager.GetString("ADM_MSG_IMPORTIERT", resourceCulture);
            }
        }

        public static string ADM_MSG_KOPIE_FEHLER {
            get {
                return ResourceManager.GetString("ADM_MSG_KOPIE_FEHLER", resourceCulture);
            }
        }

        public static string ADM_MSG_KOPIE_FEHLT {
            get {
                return ResourceManager.GetString("ADM_MSG_KOPIE_FEHLT", resourceCulture);
            }
        }

        public static string ADM_MSG_SCHLOSS_AUFGEHOBEN {
            get {
                return ResourceManager.GetString("ADM_MSG_SCHLOSS_AUFGEHOBEN", resourceCulture);
            }
        }

        /// <summary>
        /// The multi-item lock and unlock messages are separate keys from the single-item ones.
        /// Keep each pair aligned when wording changes.
        /// </summary>
        public static string ADM_MSG_SCHLOSS_AUFGEHOBEN_MEHR {
            get {
                return ResourceManager.GetString("ADM_MSG_SCHLOSS_AUFGEHOBEN_MEHR", resourceCulture);
            }
        }

        public static string ADM_MSG_SCHLOSS_GESETZT {
            get {
                return ResourceManager.GetString("ADM_MSG_SCHLOSS_GESETZT", resourceCulture);
            }
        }

        public static string ADM_MSG_SCHLOSS_GESETZT_MEHR {
            get {
                return ResourceManager.GetString("ADM_MSG_SCHLOSS_GESETZT_MEHR", resourceCulture);
            }
        }

        public static string ADM_MSG_UNGESPEICHERT {
            get {
                return ResourceManager.GetString("ADM_MSG_UNGESPEICHERT", resourceCulture);
            }
        }

        /// <summary>
        /// The ADM_SB_ keys belong to the master-record view. Like every property here, they return
        /// null rather than throwing when the key is absent, so callers that concatenate them will
        /// show an empty part.
        /// </summary>
        public static string ADM_SB_ABLAGE {
            get {
                return ResourceManager.GetString("ADM_SB_ABLAGE", resourceCulture);
            }
        }

        public static string ADM_SB_ALLE_DATEN {
            get {
                return ResourceManager.GetString("ADM_SB_ALLE_DATEN", resourceCulture);
            }
        }

        public static string ADM_SB_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("ADM_SB_AUSLIEFERUNG", resourceCulture);
            }
        }

        public static string ADM_SB_EIGENER_SATZ {
            get {
                return ResourceManager.GetString("ADM_SB_EIGENER_SATZ", resourceCulture);
            }
        }

        public static string ADM_SB_ENTSPERRT {
            get {
                return ResourceManager.GetString("ADM_SB_ENTSPERRT", resourceCulture);
            }
        }

        public static string ADM_SB_GANGLINIE {
            get {
                return ResourceManager.GetString("ADM_SB_GANGLINIE", resourceCulture);
            }
        }

        public static string ADM_SB_GEAENDERT {
            get {
                return ResourceManager.GetString("ADM_SB_GEAENDERT", resourceCulture);
            }
        }

        /// <summary>
        /// The _EINS and _OFFEN variants are separate keys from ADM_SB_GEAENDERT. Which one is
        /// shown is decided by the caller, not by this class.
        /// </summary>
        public static string ADM_SB_GEAENDERT_EINS {
            get {
                return ResourceManager.GetString("ADM_SB_GEAENDERT_EINS", resourceCulture);
            }
        }

        public static string ADM_SB_GEAENDERT_OFFEN {
            get {
                return ResourceManager.GetString("ADM_SB_GEAENDERT_OFFEN", resourceCulture);
            }
        }

        public static string ADM_SB_GROSS {
            get {
                return ResourceManager.GetString("ADM_SB_GROSS", resourceCulture);
            }
        }

        public static string ADM_SB_HERKUNFT {
            get {
                return ResourceManager.GetString("ADM_SB_HERKUNFT", resourceCulture);
            }
        }

        public static string ADM_SB_JAHRESVERLAUF {
            get {
                return ResourceManager.GetString("ADM_SB_JAHRESVERLAUF", resourceCulture);
            }
        }
    }
}
