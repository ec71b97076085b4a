namespace WindowsFormsApplication1.MyResource
{
    public partial class Resource
    {

        public static string KI_LAUF_FERTIG
        {
            // Nothing is cached here. Every read repeats the lookup, so a change to
            // resourceCulture applies to the next read without rebuilding anything.
            get
            {
                // The literal key has to match the resource entry character for character, because
                // the lookup is case-sensitive by default. Renaming the property does not rename
                // the key. Changing only the literal makes this property return null without any
                // compile-time error.
                return ResourceManager.GetString("KI_LAUF_FERTIG", resourceCulture);
            }
        }

        public static string KI_LAUF_LAEUFT
        {
            get
            {
                // The finished and running texts are two separate keys. A caller that switches
                // between them reads the property again at that moment, and so picks up the
                // culture current at that time.
                return ResourceManager.GetString("KI_LAUF_LAEUFT", resourceCulture);
            }
        }

        public static string KI_LAUF_PHASE_ABSCHLUSS
        {
            get
            {
                // The five phase keys (start, PV, storage, cascade, completion) are independent
                // entries. Adding a phase means adding both a resource entry and a property with
                // the identical name here.
                return ResourceManager.GetString("KI_LAUF_PHASE_ABSCHLUSS", resourceCulture);
            }
        }

        public static string KI_LAUF_PHASE_KASKADE
        {
            get
            {
                return ResourceManager.GetString("KI_LAUF_PHASE_KASKADE", resourceCulture);
            }
        }

        public static string KI_LAUF_PHASE_PV
        {
            get
            {
                return ResourceManager.GetString("KI_LAUF_PHASE_PV", resourceCulture);
            }
        }

        public static string KI_LAUF_PHASE_SPEICHER
        {
            get
            {
                return ResourceManager.GetString("KI_LAUF_PHASE_SPEICHER", resourceCulture);
            }
        }

        public static string KI_LAUF_PHASE_START
        {
            get
            {
                // Like every phase text, this returns null if the entry is missing in the neutral
                // resources and in every culture in the fallback chain.
                return ResourceManager.GetString("KI_LAUF_PHASE_START", resourceCulture);
            }
        }

        public static string KI_MENUE_ASSISTENT
        {
            get
            {
                // The menu caption and its help text are separate keys. Translating one does not
                // update the other, so each culture's resource file needs both entries to stay
                // consistent.
                return ResourceManager.GetString("KI_MENUE_ASSISTENT", resourceCulture);
            }
        }

        public static string KI_MENUE_ASSISTENT_HILFE
        {
            get
            {
                return ResourceManager.GetString("KI_MENUE_ASSISTENT_HILFE", resourceCulture);
            }
        }

        public static string KI_MERKMALE_GRUPPE_FEHLT
        {
            get
            {
                // This message and the other KI_MERKMALE_ texts are looked up independently of the
                // KI_MERKMAL_ labels further down. The two prefixes differ by one letter, so take
                // care to pick the right family when adding a key.
                return ResourceManager.GetString("KI_MERKMALE_GRUPPE_FEHLT", resourceCulture);
            }
        }

        public static string KI_MERKMALE_TYP_ANZAHL
        {
            get
            {
                // The four type texts (count, yes/no, identifier, number) are parallel entries.
                // Code that picks one of them by type gets null for any type that has no matching
                // entry.
                return ResourceManager.GetString("KI_MERKMALE_TYP_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMALE_TYP_JANEIN
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMALE_TYP_JANEIN", resourceCulture);
            }
        }

        public static string KI_MERKMALE_TYP_KENNUNG
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMALE_TYP_KENNUNG", resourceCulture);
            }
        }

        public static string KI_MERKMALE_TYP_ZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMALE_TYP_ZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMALE_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMALE_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_MERKMALE_UND
        {
            get
            {
                // A short connective word kept as its own entry. Word order differs between
                // languages, so joining it with other fragments in code keeps the source
                // language's sentence order in every culture.
                return ResourceManager.GetString("KI_MERKMALE_UND", resourceCulture);
            }
        }

        public static string KI_MERKMALE_UNLESBAR
        {
            get
            {
                // Shares the KI_MERKMALE_ prefix with the type and missing-group texts. The key
                // must stay distinct from KI_MERKMALE_UNBEKANNT, since both report a problem with
                // a feature.
                return ResourceManager.GetString("KI_MERKMALE_UNLESBAR", resourceCulture);
            }
        }

        public static string KI_MERKMAL_BHKW_ANZAHL
        {
            get
            {
                // The KI_MERKMAL_ properties are one label per project feature. Each key is
                // spelled without umlauts (for example KAELTE, WAERME, GEBAEUDE), and the resource
                // entry must use exactly that spelling, or the lookup misses and returns null.
                return ResourceManager.GetString("KI_MERKMAL_BHKW_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_BRAUCHWASSERPROFILE_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_BRAUCHWASSERPROFILE_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_ELEKTROKESSEL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_ELEKTROKESSEL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_ERZEUGER_MIT_MEHREREN_PUFFERN
        {
            get
            {
                // The property name matches this long key in full. Shortening either one alone
                // breaks the lookup.
                return ResourceManager.GetString("KI_MERKMAL_ERZEUGER_MIT_MEHREREN_PUFFERN", resourceCulture);
            }
        }

        public static string KI_MERKMAL_GEBAEUDE_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_GEBAEUDE_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_GEBAEUDE_TAGESBILANZ
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_GEBAEUDE_TAGESBILANZ", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KAELTEBEDARF
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KAELTEBEDARF", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KAELTEBEDARFSPROFILE_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KAELTEBEDARFSPROFILE_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KAELTEERZEUGUNG
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KAELTEERZEUGUNG", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KAELTEMASCHINEN_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KAELTEMASCHINEN_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KAELTEMASCHINE_KOPPLUNG
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KAELTEMASCHINE_KOPPLUNG", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KAELTESPEICHER_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KAELTESPEICHER_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KESSEL_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KESSEL_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KESSEL_BRENNWERT
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KESSEL_BRENNWERT", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KLIMAREGION_ID
        {
            get
            {
                // Only the label text comes from the resources. The key says nothing about how the
                // value it labels is stored or formatted.
                return ResourceManager.GetString("KI_MERKMAL_KLIMAREGION_ID", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KOMPRESSIONSKAELTE_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KOMPRESSIONSKAELTE_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KOPPLUNGSSTUFE
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KOPPLUNGSSTUFE", resourceCulture);
            }
        }

        public static string KI_MERKMAL_KUEHLBETRIEB
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_KUEHLBETRIEB", resourceCulture);
            }
        }

        public static string KI_MERKMAL_LADEGRUPPEN_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_LADEGRUPPEN_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_PROZESSWAERME_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_PROZESSWAERME_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_PUFFERSPEICHER_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_PUFFERSPEICHER_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_PUFFERSPEICHER_JE_ERZEUGER_MAX
        {
            get
            {
                // The per-producer maximum and the plain buffer count are separate entries, so one
                // can be reworded without touching the other.
                return ResourceManager.GetString("KI_MERKMAL_PUFFERSPEICHER_JE_ERZEUGER_MAX", resourceCulture);
            }
        }

        public static string KI_MERKMAL_PUFFERVERBUND
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_PUFFERVERBUND", resourceCulture);
            }
        }

        public static string KI_MERKMAL_PV_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_PV_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_PV_KWP
        {
            get
            {
                // The kWp label is separate from the PV count label, and likewise the storage kWh
                // label from the storage count label. Any unit shown to the user is whatever the
                // resource entry contains.
                return ResourceManager.GetString("KI_MERKMAL_PV_KWP", resourceCulture);
            }
        }

        public static string KI_MERKMAL_SOLARTHERMIE_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_SOLARTHERMIE_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_SORPTION_ABSORPTION
        {
            get
            {
                // Absorption, adsorption and the sorption count are three distinct keys that
                // differ by only a few letters. Copying one property to create another needs the
                // literal changed as well as the name.
                return ResourceManager.GetString("KI_MERKMAL_SORPTION_ABSORPTION", resourceCulture);
            }
        }

        public static string KI_MERKMAL_SORPTION_ADSORPTION
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_SORPTION_ADSORPTION", resourceCulture);
            }
        }

        public static string KI_MERKMAL_SORPTION_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_SORPTION_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_STROMSPEICHER_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_STROMSPEICHER_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_STROMSPEICHER_KWH
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_STROMSPEICHER_KWH", resourceCulture);
            }
        }

        public static string KI_MERKMAL_WAERMEBEDARF
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_WAERMEBEDARF", resourceCulture);
            }
        }

        public static string KI_MERKMAL_WAERMEPUMPEN_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_WAERMEPUMPEN_ANZAHL", resourceCulture);
            }
        }

        public static string KI_MERKMAL_WAERMEPUMPE_FREIE_KUEHLUNG
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_WAERMEPUMPE_FREIE_KUEHLUNG", resourceCulture);
            }
        }

        public static string KI_MERKMAL_WAERMEPUMPE_KOPPLUNG
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_WAERMEPUMPE_KOPPLUNG", resourceCulture);
            }
        }

        public static string KI_MERKMAL_WAERMEPUMPE_KUEHLBETRIEB
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_WAERMEPUMPE_KUEHLBETRIEB", resourceCulture);
            }
        }

        public static string KI_MERKMAL_ZAPFPROFILGENERATOR
        {
            get
            {
                return ResourceManager.GetString("KI_MERKMAL_ZAPFPROFILGENERATOR", resourceCulture);
            }
        }

        public static string KI_MERKMAL_ZONEN_ANZAHL
        {
            get
            {
                // This is the last of the feature labels. Keeping the KI_MERKMAL_ block in
                // alphabetical order mirrors the resource file and makes a missing key easier to
                // spot.
                return ResourceManager.GetString("KI_MERKMAL_ZONEN_ANZAHL", resourceCulture);
            }
        }

        public static string KI_PBRS_LAEUFT
        {
            get
            {
                // The PBRS, PEAK, PTR and PVS prefixes group status and check messages by feature.
                // The abbreviations are used as they stand in both the key and the property.
                return ResourceManager.GetString("KI_PBRS_LAEUFT", resourceCulture);
            }
        }

        public static string KI_PBRS_NICHT_IN_BEARBEITUNG
        {
            get
            {
                return ResourceManager.GetString("KI_PBRS_NICHT_IN_BEARBEITUNG", resourceCulture);
            }
        }

        public static string KI_PBRS_OHNE_UEBERNAHME
        {
            get
            {
                // A status text like the two before it. Callers choose among them, and each one
                // resolves independently.
                return ResourceManager.GetString("KI_PBRS_OHNE_UEBERNAHME", resourceCulture);
            }
        }

        public static string KI_PEAK_KEINE_DATEI
        {
            get
            {
                // The "no file" and "no load curve" messages are distinct keys, so a caller can
                // report which input is absent.
                return ResourceManager.GetString("KI_PEAK_KEINE_DATEI", resourceCulture);
            }
        }

        public static string KI_PEAK_KEINE_GANGLINIE
        {
            get
            {
                return ResourceManager.GetString("KI_PEAK_KEINE_GANGLINIE", resourceCulture);
            }
        }

        public static string KI_PTR_KEINE_SICHERUNG
        {
            get
            {
                // Same lookup pattern. The returned text is null if the entry exists in no culture
                // along the fallback chain.
                return ResourceManager.GetString("KI_PTR_KEINE_SICHERUNG", resourceCulture);
            }
        }

        public static string KI_PTR_LAEUFT
        {
            get
            {
                return ResourceManager.GetString("KI_PTR_LAEUFT", resourceCulture);
            }
        }

        public static string KI_PVS_MODUL_UNBEKANNT
        {
            get
            {
                // The PVS texts separate an unknown module from an incompatible one, and likewise
                // an unknown inverter from an unsuitable or unrated one. Each case needs its own
                // entry in every culture that translates them.
                return ResourceManager.GetString("KI_PVS_MODUL_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_PVS_MODUL_UNVERTRAEGLICH
        {
            get
            {
                return ResourceManager.GetString("KI_PVS_MODUL_UNVERTRAEGLICH", resourceCulture);
            }
        }

        public static string KI_PVS_STRANG_OHNE_ABSCHNITT
        {
            get
            {
                return ResourceManager.GetString("KI_PVS_STRANG_OHNE_ABSCHNITT", resourceCulture);
            }
        }

        public static string KI_PVS_WR_OHNE_BEWERTUNG
        {
            get
            {
                return ResourceManager.GetString("KI_PVS_WR_OHNE_BEWERTUNG", resourceCulture);
            }
        }

        public static string KI_PVS_WR_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("KI_PVS_WR_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_PVS_WR_UNGEEIGNET
        {
            get
            {
                // Last of the PV check messages. Its key shares the KI_PVS_WR_ prefix with the two
                // inverter texts above.
                return ResourceManager.GetString("KI_PVS_WR_UNGEEIGNET", resourceCulture);
            }
        }

        public static string KI_REG_AB_NAME
        {
            get
            {
                // The KI_REG_*_NAME entries hold parameter names that the assistant's command
                // registry shows. If any code compares a user's input against these texts, a
                // translation changes what input it matches.
                return ResourceManager.GetString("KI_REG_AB_NAME", resourceCulture);
            }
        }

        public static string KI_REG_AENDERUNGSDATUM_FEHLT
        {
            get
            {
                // A message about a missing date of change, looked up like every other entry. No
                // date value is produced here.
                return ResourceManager.GetString("KI_REG_AENDERUNGSDATUM_FEHLT", resourceCulture);
            }
        }

        public static string KI_REG_ANLAGEN_GEFUNDEN
        {
            get
            {
                // A count-style message. Any placeholders it contains are resolved by the caller,
                // not by this getter.
                return ResourceManager.GetString("KI_REG_ANLAGEN_GEFUNDEN", resourceCulture);
            }
        }

        public static string KI_REG_ANZAHL_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ANZAHL_NAME", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_ANLAGEN_AUFLISTEN
        {
            get
            {
                // The KI_REG_BEISPIEL_ entries are example texts for the assistant's commands, one
                // per command. The name after the prefix is part of the key, so renaming a
                // command's example needs the resource entry renamed too.
                return ResourceManager.GetString("KI_REG_BEISPIEL_ANLAGEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_DIALOG_AKTION
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_DIALOG_AKTION", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_DIALOG_ERKLAEREN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_DIALOG_ERKLAEREN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_DIALOG_LESEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_DIALOG_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_ENERGIETRAEGER_PRUEFEN
        {
            get
            {
                // Like the other examples, the wording comes entirely from the resource file.
                // Nothing in this property checks that the example still fits the command it
                // illustrates.
                return ResourceManager.GetString("KI_REG_BEISPIEL_ENERGIETRAEGER_PRUEFEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_ERGEBNISSE_LESEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_ERGEBNISSE_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_FELD_SETZEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_FELD_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_FORMULAR_AUSFUELLEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_FORMULAR_AUSFUELLEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_GANGLINIEN_AUFLISTEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_GANGLINIEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_KOMPONENTE_UEBERNEHMEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_KOMPONENTE_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_KOSTENLAGE_PRUEFEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_KOSTENLAGE_PRUEFEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_KOSTENPOSITION_SETZEN
        {
            get
            {
                // Two neighbouring keys differ only in the abbreviation KOSTENPOS versus
                // KOSTENPOSITION. They are separate entries and must not be merged by renaming one
                // to match the other.
                return ResourceManager.GetString("KI_REG_BEISPIEL_KOSTENPOSITION_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_KOSTENPOS_AUFLISTEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_KOSTENPOS_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_LASTGANG_PRUEFEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_LASTGANG_PRUEFEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_LETZTE_AKTIONEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_LETZTE_AKTIONEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_MERKMAL_UEBERNEHMEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_MERKMAL_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_MERKMAL_VORSCHAU
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_MERKMAL_VORSCHAU", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_MINIMALE_SPITZE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_MINIMALE_SPITZE", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_PARAMETER_LESEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_PARAMETER_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_PARAMETER_SETZEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_PARAMETER_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_PROJEKTE_AUFLISTEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_PROJEKTE_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_PROJEKTE_NACH_MERKMALEN
        {
            get
            {
                // A search example and a listing example sit side by side under similar keys. Each
                // has its own property, and each returns null independently if its entry is
                // missing.
                return ResourceManager.GetString("KI_REG_BEISPIEL_PROJEKTE_NACH_MERKMALEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_PROJEKT_AKTIV
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_PROJEKT_AKTIV", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_PROJEKT_LESEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_PROJEKT_LESEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_PROJEKT_SUCHEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_PROJEKT_SUCHEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_REIHE_SETZEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_REIHE_SETZEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_SPEICHERAUSLEGUNG
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_SPEICHERAUSLEGUNG", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_SPEICHERVARIANTEN_AUFLISTEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_SPEICHERVARIANTEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_SPEICHERVARIANTE_AKTIV
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_SPEICHERVARIANTE_AKTIV", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_SPEICHERVARIANTE_ANLEGEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_SPEICHERVARIANTE_ANLEGEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_UEBERNAHME_VORSCHAU
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_UEBERNAHME_VORSCHAU", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_VARIANTEN_AUFLISTEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEISPIEL_VARIANTEN_AUFLISTEN", resourceCulture);
            }
        }

        public static string KI_REG_BEISPIEL_VARIANTE_ANLEGEN
        {
            get
            {
                // Last of the example texts. The storage-variant and plain-variant examples use
                // separate keys throughout.
                return ResourceManager.GetString("KI_REG_BEISPIEL_VARIANTE_ANLEGEN", resourceCulture);
            }
        }

        public static string KI_REG_BETRAG_NAME
        {
            get
            {
                // A parameter-name text, like the other *_NAME entries, with its matching
                // explanation under KI_REG_ERL_BETRAG. Changing either one should keep the pair
                // consistent.
                return ResourceManager.GetString("KI_REG_BETRAG_NAME", resourceCulture);
            }
        }

        public static string KI_REG_BETRIEBSART_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BETRIEBSART_NAME", resourceCulture);
            }
        }

        public static string KI_REG_BEZEICHNER_LEER
        {
            get
            {
                // The message for an empty identifier is a separate key from the identifier's
                // parameter name below.
                return ResourceManager.GetString("KI_REG_BEZEICHNER_LEER", resourceCulture);
            }
        }

        public static string KI_REG_BEZEICHNER_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_REG_BEZEICHNER_NAME", resourceCulture);
            }
        }

        public static string KI_REG_DATEIPFAD_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_REG_DATEIPFAD_NAME", resourceCulture);
            }
        }

        public static string KI_REG_DATEI_FEHLT
        {
            get
            {
                return ResourceManager.GetString("KI_REG_DATEI_FEHLT", resourceCulture);
            }
        }

        public static string KI_REG_EINHEITEN_BEFUNDE
        {
            get
            {
                // The findings, catalogue and no-findings texts for units are three separate
                // entries. A caller picks one of them according to its result.
                return ResourceManager.GetString("KI_REG_EINHEITEN_BEFUNDE", resourceCulture);
            }
        }

        public static string KI_REG_EINHEITEN_KATALOG
        {
            get
            {
                return ResourceManager.GetString("KI_REG_EINHEITEN_KATALOG", resourceCulture);
            }
        }

        public static string KI_REG_EINHEITEN_OHNE_BEFUND
        {
            get
            {
                return ResourceManager.GetString("KI_REG_EINHEITEN_OHNE_BEFUND", resourceCulture);
            }
        }

        public static string KI_REG_EINZELNES_PROJEKT
        {
            get
            {
                // A one-project message that sits between the unit texts and the result texts. It
                // is looked up independently of both.
                return ResourceManager.GetString("KI_REG_EINZELNES_PROJEKT", resourceCulture);
            }
        }

        public static string KI_REG_ERGEBNISSE_GEFUNDEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERGEBNISSE_GEFUNDEN", resourceCulture);
            }
        }

        public static string KI_REG_ERGEBNISSE_KEINE
        {
            get
            {
                // The found and none texts for results are separate keys, so an empty result can
                // use its own wording instead of a zero count.
                return ResourceManager.GetString("KI_REG_ERGEBNISSE_KEINE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_AB
        {
            get
            {
                // The KI_REG_ERL_ entries are parameter descriptions. Their suffix usually matches
                // a *_NAME key (AB, ANZAHL, BETRAG, BETRIEBSART, BEZEICHNER, DATEIPFAD), so adding
                // a parameter usually means adding both entries.
                return ResourceManager.GetString("KI_REG_ERL_AB", resourceCulture);
            }
        }

        public static string KI_REG_ERL_ANZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_ANZAHL", resourceCulture);
            }
        }

        public static string KI_REG_ERL_BETRAG
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_BETRAG", resourceCulture);
            }
        }

        public static string KI_REG_ERL_BETRIEBSART
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_BETRIEBSART", resourceCulture);
            }
        }

        public static string KI_REG_ERL_BEZEICHNER
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_BEZEICHNER", resourceCulture);
            }
        }

        public static string KI_REG_ERL_CO2_PREIS
        {
            get
            {
                // Description texts that have no *_NAME counterpart among these properties are
                // still plain lookups.
                return ResourceManager.GetString("KI_REG_ERL_CO2_PREIS", resourceCulture);
            }
        }

        public static string KI_REG_ERL_DATEIPFAD
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_DATEIPFAD", resourceCulture);
            }
        }

        public static string KI_REG_ERL_EINSPEISUNG
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_EINSPEISUNG", resourceCulture);
            }
        }

        public static string KI_REG_ERL_FELD
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_FELD", resourceCulture);
            }
        }

        public static string KI_REG_ERL_GANGLINIE_ID
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_GANGLINIE_ID", resourceCulture);
            }
        }

        public static string KI_REG_ERL_GEWERK
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_GEWERK", resourceCulture);
            }
        }

        public static string KI_REG_ERL_KAPAZITAET
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_KAPAZITAET", resourceCulture);
            }
        }

        public static string KI_REG_ERL_KNOPF
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_KNOPF", resourceCulture);
            }
        }

        public static string KI_REG_ERL_KOMPONENTE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_KOMPONENTE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_KOMPONENTE_OPTIONAL
        {
            get
            {
                // The optional variant has its own key beside KI_REG_ERL_KOMPONENTE. The two texts
                // can differ, and neither is derived from the other.
                return ResourceManager.GetString("KI_REG_ERL_KOMPONENTE_OPTIONAL", resourceCulture);
            }
        }

        public static string KI_REG_ERL_KOSTENKATEGORIE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_KOSTENKATEGORIE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_LEISTUNG
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_LEISTUNG", resourceCulture);
            }
        }

        public static string KI_REG_ERL_MASKE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_MASKE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_MERKMAL
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_MERKMAL", resourceCulture);
            }
        }

        public static string KI_REG_ERL_MIT_VARIANTEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_MIT_VARIANTEN", resourceCulture);
            }
        }

        public static string KI_REG_ERL_NACH_PROJEKT
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_NACH_PROJEKT", resourceCulture);
            }
        }

        public static string KI_REG_ERL_POSITIONS_ID
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_POSITIONS_ID", resourceCulture);
            }
        }

        public static string KI_REG_ERL_PREIS_BETRIEB
        {
            get
            {
                // The operating, energy and investment price descriptions are three independent
                // keys that share the KI_REG_ERL_PREIS_ prefix.
                return ResourceManager.GetString("KI_REG_ERL_PREIS_BETRIEB", resourceCulture);
            }
        }

        public static string KI_REG_ERL_PREIS_ENERGIE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_PREIS_ENERGIE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_PREIS_INVEST
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_PREIS_INVEST", resourceCulture);
            }
        }

        public static string KI_REG_ERL_PROJEKTE_FUER_ERGEBNISSE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_PROJEKTE_FUER_ERGEBNISSE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_PROJEKT_FUER_EINHEITEN
        {
            get
            {
                // The descriptions for project IDs and project selection are split by the command
                // they belong to. Keys that differ only after the common prefix are distinct
                // entries.
                return ResourceManager.GetString("KI_REG_ERL_PROJEKT_FUER_EINHEITEN", resourceCulture);
            }
        }

        public static string KI_REG_ERL_PROJEKT_ID_GANGLINIEN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_PROJEKT_ID_GANGLINIEN", resourceCulture);
            }
        }

        public static string KI_REG_ERL_PROJEKT_ID_GANGLINIE_SUCHE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_PROJEKT_ID_GANGLINIE_SUCHE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_QUELLPROJEKT
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_QUELLPROJEKT", resourceCulture);
            }
        }

        public static string KI_REG_ERL_REIHENWERTE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_REIHENWERTE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_SOC_MAX
        {
            get
            {
                // The upper and lower state-of-charge descriptions are separate keys. Any range
                // they mention is text only, and nothing here enforces it.
                return ResourceManager.GetString("KI_REG_ERL_SOC_MAX", resourceCulture);
            }
        }

        public static string KI_REG_ERL_SOC_MIN
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_SOC_MIN", resourceCulture);
            }
        }

        public static string KI_REG_ERL_SPEICHERANLAGE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_SPEICHERANLAGE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_STAMM_ID
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_STAMM_ID", resourceCulture);
            }
        }

        public static string KI_REG_ERL_SUCHTEXT
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_SUCHTEXT", resourceCulture);
            }
        }

        public static string KI_REG_ERL_VARIANTE_ID
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_VARIANTE_ID", resourceCulture);
            }
        }

        public static string KI_REG_ERL_VON_PROJEKT
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_VON_PROJEKT", resourceCulture);
            }
        }

        public static string KI_REG_ERL_WERT
        {
            get
            {
                // The singular and plural value descriptions differ only by a trailing E. Each
                // needs its own entry.
                return ResourceManager.GetString("KI_REG_ERL_WERT", resourceCulture);
            }
        }

        public static string KI_REG_ERL_WERTE
        {
            get
            {
                return ResourceManager.GetString("KI_REG_ERL_WERTE", resourceCulture);
            }
        }

        public static string KI_REG_ERL_WIRKUNGSGRAD
        {
            get
            {
                // Last description text. Same rule as above: the entry must exist under this exact
                // key, or the property returns null.
                return ResourceManager.GetString("KI_REG_ERL_WIRKUNGSGRAD", resourceCulture);
            }
        }
    }
}
