namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        /// <summary>
        /// Each property here returns one string from the resource table, looked up by a key
        /// spelled exactly like the property name. The key is only a string literal, so renaming
        /// the property leaves the lookup working. Renaming the resource entry without changing the
        /// literal still compiles, but the property then returns null at run time.
        /// </summary>
        public static string KI_DLG_PTR_KONFLIKT_NAME {
            get {
                // ResourceManager.GetString returns null, not an empty string, when no entry with
                // this key exists for the requested culture or any fallback culture. Callers that
                // concatenate or measure the text should expect that. The lookup runs again on
                // every read; the property holds no cached copy.
                return ResourceManager.GetString("KI_DLG_PTR_KONFLIKT_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// This key follows the same convention as the one above it. Changing only the property
        /// name or only the literal breaks the link between them, because the two are never checked
        /// against each other.
        /// </summary>
        public static string KI_DLG_PTR_SICHERUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PTR_SICHERUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PTR_ZIELNAME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PTR_ZIELNAME_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// The PVA, PVG, PVV and PV groups each read their own keys. Two properties that look alike
        /// in different groups, such as the two NENNLEISTUNG ones, are separate entries and can
        /// hold different texts.
        /// </summary>
        public static string KI_DLG_PVA_ETA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVA_ETA_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// This entry and KI_DLG_PVG_NENNLEISTUNG_ERL use separate keys. Editing one resource entry
        /// never changes the text of the other.
        /// </summary>
        public static string KI_DLG_PVA_NENNLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVA_NENNLEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_ABWEICHUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_ABWEICHUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_ABWEICHUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_ABWEICHUNG_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_AUFLOESUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_AUFLOESUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_IMPORT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_IMPORT_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// This property is one of the few in the PVG group whose key ends in neither _ERL nor
        /// _NAME. Code that builds keys by appending one of those two suffixes would not reach it.
        /// </summary>
        public static string KI_DLG_PVG_IMPORT_KEIN {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_IMPORT_KEIN", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_IMPORT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_IMPORT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_IMPORT_OFFEN {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_IMPORT_OFFEN", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_IMPROJEKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_IMPROJEKT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_IMPROJEKT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_IMPROJEKT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_JAHRESSUMME_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_JAHRESSUMME_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_KATALOGBETRIEB_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_KATALOGBETRIEB_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_KATALOGBETRIEB_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_KATALOGBETRIEB_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_KATALOG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_KATALOG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_NENNLEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_NENNLEISTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_PROJEKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_PROJEKT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_QUELLE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_QUELLE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVG_QUELLE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PVG_QUELLE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_AKTIV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_AKTIV_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_AUSFALL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_AUSFALL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_AW_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_AW_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_BEZUG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_BEZUG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_DEGRADATION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_DEGRADATION_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_DV_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_DV_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_EINSPEISEART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_EINSPEISEART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_IBN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_IBN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_IMSYS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_IMSYS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_KAPPUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_KAPPUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_LEISTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_LEISTUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// The keys differ only by the trailing A before the suffix. A typo that drops it would
        /// silently read KI_DLG_PVV_PAR51_ERL instead, with no error raised.
        /// </summary>
        public static string KI_DLG_PVV_PAR51A_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_PAR51A_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// This key and the _NAME key below share the same stem but are separate lookups. Either
        /// one can be present in the table while the other is missing.
        /// </summary>
        public static string KI_DLG_PVV_PAR51_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_PAR51_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_PAR51_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_PAR51_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_PPA_AUFSCHLAG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_PPA_AUFSCHLAG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_PPA_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_PPA_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PVV_VERMARKTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PVV_VERMARKTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_ANZAHL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_ANZAHL_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PV_ANZAHL_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PV_AUSLEG_HEISS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_AUSLEG_HEISS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_AUSLEG_HEISS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PV_AUSLEG_HEISS_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PV_AUSLEG_KALT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_AUSLEG_KALT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_AUSLEG_KALT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PV_AUSLEG_KALT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PV_AZIMUT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_AZIMUT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_AZIMUT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PV_AZIMUT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_PV_MIT_WR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_MIT_WR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_MODELL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_MODELL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_NEIGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_NEIGUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_NEIGUNG_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_PV_NEIGUNG_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// The STRANG_AZIMUT and STRANG_NEIGUNG keys are separate from KI_DLG_PV_AZIMUT_ERL and
        /// KI_DLG_PV_NEIGUNG_ERL. Each pair is looked up independently, even though the stems
        /// overlap.
        /// </summary>
        public static string KI_DLG_PV_STRANG_AZIMUT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_AZIMUT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_GERAET_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_GERAET_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_MODUL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_MODUL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_MPPT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_MPPT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_NEIGUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_NEIGUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_PARALLEL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_PARALLEL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_REIHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_REIHE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_STRANG_WR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_STRANG_WR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_SYSTEMVERLUSTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_SYSTEMVERLUSTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_TRAEGER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_TRAEGER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_PV_WR_WIRKUNGSGRAD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_PV_WR_WIRKUNGSGRAD_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_ANZAHL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_ANZAHL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_BETRACHTUNGSJAHR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_BETRACHTUNGSJAHR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_BODENTYP_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_BODENTYP_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_BOHRLOCHDURCHMESSER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_BOHRLOCHDURCHMESSER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_BOHRLOCHWIDERSTAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_BOHRLOCHWIDERSTAND_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_FLAECHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_FLAECHE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_KLIMAZONE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_KLIMAZONE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_KOPFUEBERDECKUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_KOPFUEBERDECKUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_LAENGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_LAENGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_SONDENABSTAND_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_SONDENABSTAND_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_SONDENANORDNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_SONDENANORDNUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_SONDE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_SONDE_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// This key shares the SPREIZUNG stem with KI_DLG_QPUF_SPREIZUNG_ERL. The prefixes keep the
        /// two apart, so they resolve to different entries.
        /// </summary>
        public static string KI_DLG_QERD_SPREIZUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_SPREIZUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QERD_TIEFE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QERD_TIEFE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPROF_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPROF_BESCHREIBUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPROF_BETRIEBSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPROF_BETRIEBSART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPROF_BEZEICHNUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPROF_BEZEICHNUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPROF_MONATSWERTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPROF_MONATSWERTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// Like the other keys without the _ERL or _NAME suffix, this one is read under its full
        /// literal. No suffix is appended at run time.
        /// </summary>
        public static string KI_DLG_QPROF_NICHT_MONAT {
            get {
                return ResourceManager.GetString("KI_DLG_QPROF_NICHT_MONAT", resourceCulture);
            }
        }

        public static string KI_DLG_QPROF_PROFIL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPROF_PROFIL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_ANSCHLUSSHOEHE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_ANSCHLUSSHOEHE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_FEST_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_FEST_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_PUFFER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_PUFFER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_REGENERATION_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_REGENERATION_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_RUECKLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_RUECKLAUF_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_SPREIZUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_SPREIZUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_TEMPERATUR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_TEMPERATUR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_UNBEGRENZT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_UNBEGRENZT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_QPUF_VORLAUF_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_QPUF_VORLAUF_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// The R744WP and R744 groups use distinct prefixes, so KI_DLG_R744WP_FELD_ERL and
        /// KI_DLG_R744_FELD_ERL are different entries. Merging the prefixes would make one key
        /// shadow the other.
        /// </summary>
        public static string KI_DLG_R744WP_FELD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744WP_FELD_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744WP_SYSTEMVARIANTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744WP_SYSTEMVARIANTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744WP_VARIANTENFAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744WP_VARIANTENFAKTOR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744WP_WEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744WP_WEG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744_EJEKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_EJEKTOR_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// This key starts with the same text as KI_DLG_R744_EJEKTOR_ERL but is a separate entry. A
        /// prefix-based search over the keys would match both.
        /// </summary>
        public static string KI_DLG_R744_EJEKTOR_NUR_TK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_EJEKTOR_NUR_TK_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744_FELD_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_FELD_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744_MITTELDRUCK_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_MITTELDRUCK_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// This key and the MITTELDRUCK key above it are separate lookups, and either can return
        /// null on its own.
        /// </summary>
        public static string KI_DLG_R744_MITTELDRUCK_MAX_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_MITTELDRUCK_MAX_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744_SYSTEMVARIANTE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_SYSTEMVARIANTE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744_VARIANTENFAKTOR_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_VARIANTENFAKTOR_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_R744_WEG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_R744_WEG_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// The REIHE keys have no group prefix between DLG and REIHE. Their names do not collide
        /// with the PV_STRANG_REIHE entry, which is looked up separately.
        /// </summary>
        public static string KI_DLG_REIHE_GESETZT {
            get {
                return ResourceManager.GetString("KI_DLG_REIHE_GESETZT", resourceCulture);
            }
        }

        public static string KI_DLG_REIHE_HINWEIS {
            get {
                return ResourceManager.GetString("KI_DLG_REIHE_HINWEIS", resourceCulture);
            }
        }

        public static string KI_DLG_REIHE_OHNE_AENDERUNG {
            get {
                return ResourceManager.GetString("KI_DLG_REIHE_OHNE_AENDERUNG", resourceCulture);
            }
        }

        public static string KI_DLG_REIHE_STUNDE {
            get {
                return ResourceManager.GetString("KI_DLG_REIHE_STUNDE", resourceCulture);
            }
        }

        public static string KI_DLG_REIHE_UMFANG {
            get {
                return ResourceManager.GetString("KI_DLG_REIHE_UMFANG", resourceCulture);
            }
        }

        public static string KI_DLG_REIHE_WOCHENSTUNDE {
            get {
                return ResourceManager.GetString("KI_DLG_REIHE_WOCHENSTUNDE", resourceCulture);
            }
        }

        /// <summary>
        /// Like every property here, this returns null rather than throwing when the key is
        /// missing. A caller showing it in a message box would then show an empty text.
        /// </summary>
        public static string KI_DLG_SATZ_NICHT_GELADEN {
            get {
                return ResourceManager.GetString("KI_DLG_SATZ_NICHT_GELADEN", resourceCulture);
            }
        }

        public static string KI_DLG_SGA_GEWAEHLT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SGA_GEWAEHLT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SGA_GEWAEHLT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SGA_GEWAEHLT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_SGA_ZEITINTERVALL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SGA_ZEITINTERVALL_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SGL_BESCHREIBUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SGL_BESCHREIBUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SGL_KATALOG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SGL_KATALOG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SGL_PROJEKT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SGL_PROJEKT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_ANLAGENKOPPLUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ANLAGENKOPPLUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// Both _UNBEKANNT keys are read by the same mechanism as the rest. Nothing in this class
        /// picks between them; which one is shown depends on the caller.
        /// </summary>
        public static string KI_DLG_SIM_ANLAGENKOPPLUNG_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ANLAGENKOPPLUNG_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_ANLAGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ANLAGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_ANLAGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ANLAGE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_ANZEIGE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ANZEIGE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_ANZEIGE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ANZEIGE_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_ANZEIGE_WAHL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_ANZEIGE_WAHL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_ABZUG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_ABZUG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_ART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_BEMESSUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_BEMESSUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_GELTUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_GELTUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_GENAUIGKEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_GENAUIGKEIT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_HEIZKREIS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_HEIZKREIS_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// The AUFH keys without a suffix are independent entries. Reading one never loads or
        /// checks the others.
        /// </summary>
        public static string KI_DLG_SIM_AUFH_NICHT_AN {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_NICHT_AN", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_NICHT_VERFAHREN {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_NICHT_VERFAHREN", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_NUR_ABZUG {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_NUR_ABZUG", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_RESERVE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_RESERVE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_SCHALTER_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_SCHALTER_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_SCHNELL_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_SCHNELL_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// This key differs from KI_DLG_SIM_AUFH_SCHNELL_ERL only in its last segment. Swapping the
        /// two literals would compile and simply show the wrong text.
        /// </summary>
        public static string KI_DLG_SIM_AUFH_SCHNELL_AUS {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_SCHNELL_AUS", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_TOLERANZ_ART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_TOLERANZ_ART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_TOLERANZ_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_TOLERANZ_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_UEBERHOEHUNG_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_UEBERHOEHUNG_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_UNBEKANNT {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_UNBEKANNT", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_VERFAHREN_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_VERFAHREN_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUFH_VORHEIZZEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUFH_VORHEIZZEIT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_AUTARKIE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_AUTARKIE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_BEREICH {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_BEREICH", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_BEREITSCHAFT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_BEREITSCHAFT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_BEREITSCHAFT_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_BEREITSCHAFT_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_BETRIEBSART_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_BETRIEBSART_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_BETRIEBSART_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_BETRIEBSART_NAME", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_BETRIEBSMODUS_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_BETRIEBSMODUS_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_BETRIEBSMODUS_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_BETRIEBSMODUS_NAME", resourceCulture);
            }
        }

        /// <summary>
        /// This key extends KI_DLG_SIM_EINSPEISEGRENZE_ERL by one segment but is a separate entry.
        /// Removing one from the table leaves the other readable.
        /// </summary>
        public static string KI_DLG_SIM_EINSPEISEGRENZE_EINHEIT_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_EINSPEISEGRENZE_EINHEIT_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_EINSPEISEGRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_EINSPEISEGRENZE_ERL", resourceCulture);
            }
        }

        /// <summary>
        /// The last two properties share the GRENZE stem with the EINSPEISEGRENZE keys above. Each
        /// literal must match its own resource entry exactly, including case.
        /// </summary>
        public static string KI_DLG_SIM_GRENZE_ERL {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_GRENZE_ERL", resourceCulture);
            }
        }

        public static string KI_DLG_SIM_GRENZE_NAME {
            get {
                return ResourceManager.GetString("KI_DLG_SIM_GRENZE_NAME", resourceCulture);
            }
        }
    }
}
