namespace WindowsFormsApplication1.MyResource
{



    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Von der StronglyTypedResourceBuilder-Klasse
    // über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // erneut aus (mit dem /str-Schalter) oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resource
    {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA3_INFORMATIONSSTAND_ERL.
        /// </summary>
        public static string KI_DLG_SPA3_INFORMATIONSSTAND_ERL
        {
            // Each get reads the string again, so a change to resourceCulture takes effect on the
            // next read without rebuilding anything. Callers that cache the result keep the old
            // language.
            get
            {
                // The literal passed to GetString must match the entry name in the .resx exactly,
                // including case. Renaming the property does not rename the key, and a mismatch is
                // not caught at compile time: GetString returns null when no culture in the
                // fallback chain holds that name.
                return ResourceManager.GetString("KI_DLG_SPA3_INFORMATIONSSTAND_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA3_NEUPLANUNG_ERL.
        /// </summary>
        public static string KI_DLG_SPA3_NEUPLANUNG_ERL
        {
            get
            {
                // The lookup first tries resourceCulture, then its parent cultures, then the
                // neutral resources. A key present only in a localised file is therefore missing
                // for every other culture.
                return ResourceManager.GetString("KI_DLG_SPA3_NEUPLANUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA3_PLANUNGSHORIZONT_ERL.
        /// </summary>
        public static string KI_DLG_SPA3_PLANUNGSHORIZONT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA3_PLANUNGSHORIZONT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA3_PRIORITAET_ERL.
        /// </summary>
        public static string KI_DLG_SPA3_PRIORITAET_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA3_PRIORITAET_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA3_VERTEILUNG_ERL.
        /// </summary>
        public static string KI_DLG_SPA3_VERTEILUNG_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA3_VERTEILUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_ANZAHL_BIS_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_ANZAHL_BIS_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_ANZAHL_BIS_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_ANZAHL_VON_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_ANZAHL_VON_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_ANZAHL_VON_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_KAPAZITAET_BIS_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_KAPAZITAET_BIS_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_KAPAZITAET_BIS_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_KAPAZITAET_VON_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_KAPAZITAET_VON_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_KAPAZITAET_VON_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_LEISTUNG_BIS_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_LEISTUNG_BIS_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_LEISTUNG_BIS_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_LEISTUNG_VON_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_LEISTUNG_VON_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_LEISTUNG_VON_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_QUELLE_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_QUELLE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_QUELLE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA4_VARIIEREN_ERL.
        /// </summary>
        public static string KI_DLG_SPA4_VARIIEREN_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA4_VARIIEREN_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ADAPTIV_ERL.
        /// </summary>
        public static string KI_DLG_SPA_ADAPTIV_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ADAPTIV_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ADAPTIV_NAME.
        /// </summary>
        public static string KI_DLG_SPA_ADAPTIV_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ADAPTIV_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ANZEIGE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_ANZEIGE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ANZEIGE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ANZEIGE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_ANZEIGE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ANZEIGE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ARBEITSLOS_ERL.
        /// </summary>
        public static string KI_DLG_SPA_ARBEITSLOS_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ARBEITSLOS_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ARBEITSLOS_NAME.
        /// </summary>
        public static string KI_DLG_SPA_ARBEITSLOS_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ARBEITSLOS_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTERSPARNIS_ERL.
        /// </summary>
        public static string KI_DLG_SPA_BESTERSPARNIS_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTERSPARNIS_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTERSPARNIS_NAME.
        /// </summary>
        public static string KI_DLG_SPA_BESTERSPARNIS_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTERSPARNIS_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTKAP_ERL.
        /// </summary>
        public static string KI_DLG_SPA_BESTKAP_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTKAP_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTKAP_NAME.
        /// </summary>
        public static string KI_DLG_SPA_BESTKAP_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTKAP_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTPHASE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_BESTPHASE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTPHASE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTPHASE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_BESTPHASE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTPHASE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTWERT_ERL.
        /// </summary>
        public static string KI_DLG_SPA_BESTWERT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTWERT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_BESTWERT_NAME.
        /// </summary>
        public static string KI_DLG_SPA_BESTWERT_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_BESTWERT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_EINHEITEN_ERL.
        /// </summary>
        public static string KI_DLG_SPA_EINHEITEN_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_EINHEITEN_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_EINHEITEN_NAME.
        /// </summary>
        public static string KI_DLG_SPA_EINHEITEN_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_EINHEITEN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ENTLADEN_ERL.
        /// </summary>
        public static string KI_DLG_SPA_ENTLADEN_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ENTLADEN_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ENTLADEN_NAME.
        /// </summary>
        public static string KI_DLG_SPA_ENTLADEN_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ENTLADEN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_FEINRASTER_ERL.
        /// </summary>
        public static string KI_DLG_SPA_FEINRASTER_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_FEINRASTER_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_FEINRASTER_NAME.
        /// </summary>
        public static string KI_DLG_SPA_FEINRASTER_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_FEINRASTER_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_GRUENDE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_GRUENDE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_GRUENDE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_GRUENDE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_GRUENDE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_GRUENDE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_HINWEISE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_HINWEISE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_HINWEISE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_HINWEISE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_HINWEISE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_HINWEISE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_KANDZAHL_ERL.
        /// </summary>
        public static string KI_DLG_SPA_KANDZAHL_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_KANDZAHL_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_KANDZAHL_NAME.
        /// </summary>
        public static string KI_DLG_SPA_KANDZAHL_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_KANDZAHL_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_KAPAZITAET_ERL.
        /// </summary>
        public static string KI_DLG_SPA_KAPAZITAET_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_KAPAZITAET_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_KAPAZITAET_NAME.
        /// </summary>
        public static string KI_DLG_SPA_KAPAZITAET_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_KAPAZITAET_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_KAPITALWERT_ERL.
        /// </summary>
        public static string KI_DLG_SPA_KAPITALWERT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_KAPITALWERT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_KAPITALWERT_NAME.
        /// </summary>
        public static string KI_DLG_SPA_KAPITALWERT_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_KAPITALWERT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_LADEN_ERL.
        /// </summary>
        public static string KI_DLG_SPA_LADEN_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_LADEN_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_LADEN_NAME.
        /// </summary>
        public static string KI_DLG_SPA_LADEN_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_LADEN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_LISTE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_LISTE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_LISTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_LISTE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_LISTE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_LISTE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_MAXKAND_ERL.
        /// </summary>
        public static string KI_DLG_SPA_MAXKAND_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_MAXKAND_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_MAXKAND_NAME.
        /// </summary>
        public static string KI_DLG_SPA_MAXKAND_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_MAXKAND_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_METHODE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_METHODE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_METHODE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_METHODE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_METHODE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_METHODE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_NETZBEZUG_ERL.
        /// </summary>
        public static string KI_DLG_SPA_NETZBEZUG_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_NETZBEZUG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_NETZBEZUG_NAME.
        /// </summary>
        public static string KI_DLG_SPA_NETZBEZUG_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_NETZBEZUG_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_NETZLADUNG_ERL.
        /// </summary>
        public static string KI_DLG_SPA_NETZLADUNG_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_NETZLADUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_NETZLADUNG_NAME.
        /// </summary>
        public static string KI_DLG_SPA_NETZLADUNG_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_NETZLADUNG_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_PEAK_ERL.
        /// </summary>
        public static string KI_DLG_SPA_PEAK_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_PEAK_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_PEAK_NAME.
        /// </summary>
        public static string KI_DLG_SPA_PEAK_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_PEAK_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_RESERVE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_RESERVE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_RESERVE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_RESERVE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_RESERVE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_RESERVE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_SCHRITT_ERL.
        /// </summary>
        public static string KI_DLG_SPA_SCHRITT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_SCHRITT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_SCHRITT_NAME.
        /// </summary>
        public static string KI_DLG_SPA_SCHRITT_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_SCHRITT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_SPITZE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_SPITZE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_SPITZE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_SPITZE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_SPITZE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_SPITZE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_STARTSOC_ERL.
        /// </summary>
        public static string KI_DLG_SPA_STARTSOC_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_STARTSOC_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_STARTSOC_NAME.
        /// </summary>
        public static string KI_DLG_SPA_STARTSOC_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_STARTSOC_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_SUCHE_ERL.
        /// </summary>
        public static string KI_DLG_SPA_SUCHE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_SUCHE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_SUCHE_NAME.
        /// </summary>
        public static string KI_DLG_SPA_SUCHE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_SUCHE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ZIEL_ERL.
        /// </summary>
        public static string KI_DLG_SPA_ZIEL_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ZIEL_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPA_ZIEL_NAME.
        /// </summary>
        public static string KI_DLG_SPA_ZIEL_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPA_ZIEL_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPOT_BEZEICHNER_ERL.
        /// </summary>
        public static string KI_DLG_SPOT_BEZEICHNER_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPOT_BEZEICHNER_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPOT_JAHR_ERL.
        /// </summary>
        public static string KI_DLG_SPOT_JAHR_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPOT_JAHR_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPOT_STAMM_ERL.
        /// </summary>
        public static string KI_DLG_SPOT_STAMM_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPOT_STAMM_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SPOT_STAMM_NAME.
        /// </summary>
        public static string KI_DLG_SPOT_STAMM_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SPOT_STAMM_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_START_KEIN_PROJEKT.
        /// </summary>
        public static string KI_DLG_START_KEIN_PROJEKT
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_START_KEIN_PROJEKT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_START_KLIMA_ERL.
        /// </summary>
        public static string KI_DLG_START_KLIMA_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_START_KLIMA_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_START_SOLARART_ERL.
        /// </summary>
        public static string KI_DLG_START_SOLARART_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_START_SOLARART_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_START_SOLARART_NAME.
        /// </summary>
        public static string KI_DLG_START_SOLARART_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_START_SOLARART_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_STSP_ANLAGE_ERL.
        /// </summary>
        public static string KI_DLG_STSP_ANLAGE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_STSP_ANLAGE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_STSP_TRAEGER_ERL.
        /// </summary>
        public static string KI_DLG_STSP_TRAEGER_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_STSP_TRAEGER_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DATEI_ERL.
        /// </summary>
        public static string KI_DLG_SZR_DATEI_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DATEI_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DATEI_NAME.
        /// </summary>
        public static string KI_DLG_SZR_DATEI_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DATEI_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DATUMFORMAT_ERL.
        /// </summary>
        public static string KI_DLG_SZR_DATUMFORMAT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DATUMFORMAT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DATUMFORMAT_NAME.
        /// </summary>
        public static string KI_DLG_SZR_DATUMFORMAT_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DATUMFORMAT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DATUMSPALTE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_DATUMSPALTE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DATUMSPALTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DATUMSPALTE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_DATUMSPALTE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DATUMSPALTE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DEZIMAL_ERL.
        /// </summary>
        public static string KI_DLG_SZR_DEZIMAL_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DEZIMAL_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_DEZIMAL_NAME.
        /// </summary>
        public static string KI_DLG_SZR_DEZIMAL_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_DEZIMAL_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_EINHEIT_ERL.
        /// </summary>
        public static string KI_DLG_SZR_EINHEIT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_EINHEIT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_EINHEIT_NAME.
        /// </summary>
        public static string KI_DLG_SZR_EINHEIT_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_EINHEIT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_INTERVALL_ERL.
        /// </summary>
        public static string KI_DLG_SZR_INTERVALL_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_INTERVALL_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_INTERVALL_NAME.
        /// </summary>
        public static string KI_DLG_SZR_INTERVALL_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_INTERVALL_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_KODIERUNG_ERL.
        /// </summary>
        public static string KI_DLG_SZR_KODIERUNG_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_KODIERUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_KODIERUNG_NAME.
        /// </summary>
        public static string KI_DLG_SZR_KODIERUNG_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_KODIERUNG_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_KOPFZEILE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_KOPFZEILE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_KOPFZEILE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_KOPFZEILE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_KOPFZEILE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_KOPFZEILE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ROLLE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_ROLLE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ROLLE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ROLLE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_ROLLE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ROLLE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_TRENNZEICHEN_ERL.
        /// </summary>
        public static string KI_DLG_SZR_TRENNZEICHEN_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_TRENNZEICHEN_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_TRENNZEICHEN_NAME.
        /// </summary>
        public static string KI_DLG_SZR_TRENNZEICHEN_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_TRENNZEICHEN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_UEBERSPRINGEN_ERL.
        /// </summary>
        public static string KI_DLG_SZR_UEBERSPRINGEN_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_UEBERSPRINGEN_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_UEBERSPRINGEN_NAME.
        /// </summary>
        public static string KI_DLG_SZR_UEBERSPRINGEN_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_UEBERSPRINGEN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_UHRZEITFORMAT_ERL.
        /// </summary>
        public static string KI_DLG_SZR_UHRZEITFORMAT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_UHRZEITFORMAT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_UHRZEITFORMAT_NAME.
        /// </summary>
        public static string KI_DLG_SZR_UHRZEITFORMAT_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_UHRZEITFORMAT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_UHRZEITSPALTE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_UHRZEITSPALTE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_UHRZEITSPALTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_UHRZEITSPALTE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_UHRZEITSPALTE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_UHRZEITSPALTE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_WERTSPALTE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_WERTSPALTE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_WERTSPALTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_WERTSPALTE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_WERTSPALTE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_WERTSPALTE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZEITANGABE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_ZEITANGABE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZEITANGABE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZEITANGABE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_ZEITANGABE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZEITANGABE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZEITZONE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_ZEITZONE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZEITZONE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZEITZONE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_ZEITZONE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZEITZONE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZSTEMPELFORMAT_ERL.
        /// </summary>
        public static string KI_DLG_SZR_ZSTEMPELFORMAT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZSTEMPELFORMAT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZSTEMPELFORMAT_NAME.
        /// </summary>
        public static string KI_DLG_SZR_ZSTEMPELFORMAT_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZSTEMPELFORMAT_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZSTEMPELSPALTE_ERL.
        /// </summary>
        public static string KI_DLG_SZR_ZSTEMPELSPALTE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZSTEMPELSPALTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_SZR_ZSTEMPELSPALTE_NAME.
        /// </summary>
        public static string KI_DLG_SZR_ZSTEMPELSPALTE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_SZR_ZSTEMPELSPALTE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_AKTIV_ERL.
        /// </summary>
        public static string KI_DLG_TAR_AKTIV_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_AKTIV_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_BEZUG.
        /// </summary>
        public static string KI_DLG_TAR_BEZUG
        {
            get
            {
                // This key has no _ERL or _NAME suffix, unlike most others in the class. The
                // suffix is part of the key, so adding or dropping it here means changing the
                // .resx entry as well.
                return ResourceManager.GetString("KI_DLG_TAR_BEZUG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_BEZUG_ARBEIT_ERL.
        /// </summary>
        public static string KI_DLG_TAR_BEZUG_ARBEIT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_BEZUG_ARBEIT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_BEZUG_GRUND_ERL.
        /// </summary>
        public static string KI_DLG_TAR_BEZUG_GRUND_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_BEZUG_GRUND_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_EINSPEISUNG.
        /// </summary>
        public static string KI_DLG_TAR_EINSPEISUNG
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_EINSPEISUNG", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_EINSP_ARBEIT_ERL.
        /// </summary>
        public static string KI_DLG_TAR_EINSP_ARBEIT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_EINSP_ARBEIT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_EINSP_GRUND_ERL.
        /// </summary>
        public static string KI_DLG_TAR_EINSP_GRUND_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_EINSP_GRUND_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_GUELTIGAB_ERL.
        /// </summary>
        public static string KI_DLG_TAR_GUELTIGAB_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_GUELTIGAB_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_LM_ERL.
        /// </summary>
        public static string KI_DLG_TAR_LM_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_LM_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_MONAT_ERL.
        /// </summary>
        public static string KI_DLG_TAR_MONAT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_MONAT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_REST.
        /// </summary>
        public static string KI_DLG_TAR_REST
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_REST", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_REST_ARBEIT_ERL.
        /// </summary>
        public static string KI_DLG_TAR_REST_ARBEIT_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_REST_ARBEIT_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_REST_GRUND_ERL.
        /// </summary>
        public static string KI_DLG_TAR_REST_GRUND_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_REST_GRUND_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_WINTERBIS_ERL.
        /// </summary>
        public static string KI_DLG_TAR_WINTERBIS_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_WINTERBIS_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TAR_WINTERVON_ERL.
        /// </summary>
        public static string KI_DLG_TAR_WINTERVON_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TAR_WINTERVON_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TPROF_BESCHREIBUNG_ERL.
        /// </summary>
        public static string KI_DLG_TPROF_BESCHREIBUNG_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TPROF_BESCHREIBUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TPROF_TYP_ERL.
        /// </summary>
        public static string KI_DLG_TPROF_TYP_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TPROF_TYP_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TPROF_WOCHENTAG_ERL.
        /// </summary>
        public static string KI_DLG_TPROF_WOCHENTAG_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TPROF_WOCHENTAG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TPROF_WOCHENWERTE_ERL.
        /// </summary>
        public static string KI_DLG_TPROF_WOCHENWERTE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TPROF_WOCHENWERTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TPROF_WOCHENWERTE_NAME.
        /// </summary>
        public static string KI_DLG_TPROF_WOCHENWERTE_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TPROF_WOCHENWERTE_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TSTAMM_BESCHREIBUNG_ERL.
        /// </summary>
        public static string KI_DLG_TSTAMM_BESCHREIBUNG_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TSTAMM_BESCHREIBUNG_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TSTAMM_MONATSWERTE_ERL.
        /// </summary>
        public static string KI_DLG_TSTAMM_MONATSWERTE_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TSTAMM_MONATSWERTE_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TSTAMM_NAME_ERL.
        /// </summary>
        public static string KI_DLG_TSTAMM_NAME_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TSTAMM_NAME_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TSTAMM_RUECKLAUF_ERL.
        /// </summary>
        public static string KI_DLG_TSTAMM_RUECKLAUF_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TSTAMM_RUECKLAUF_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TSTAMM_TYP_ERL.
        /// </summary>
        public static string KI_DLG_TSTAMM_TYP_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TSTAMM_TYP_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TSTAMM_VORLAUF_ERL.
        /// </summary>
        public static string KI_DLG_TSTAMM_VORLAUF_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TSTAMM_VORLAUF_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TYP_AUSWAHL.
        /// </summary>
        public static string KI_DLG_TYP_AUSWAHL
        {
            get
            {
                // The KI_DLG_TYP_* keys come as a set of six, one per kind of input. Adding a kind
                // means adding both a property and a matching .resx entry.
                return ResourceManager.GetString("KI_DLG_TYP_AUSWAHL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TYP_GANZZAHL.
        /// </summary>
        public static string KI_DLG_TYP_GANZZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TYP_GANZZAHL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TYP_TEXT.
        /// </summary>
        public static string KI_DLG_TYP_TEXT
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TYP_TEXT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TYP_WAHRHEIT.
        /// </summary>
        public static string KI_DLG_TYP_WAHRHEIT
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TYP_WAHRHEIT", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TYP_ZAHL.
        /// </summary>
        public static string KI_DLG_TYP_ZAHL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TYP_ZAHL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_TYP_ZAHLENREIHE.
        /// </summary>
        public static string KI_DLG_TYP_ZAHLENREIHE
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_TYP_ZAHLENREIHE", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_BEZ_ERL.
        /// </summary>
        public static string KI_DLG_VOP_BEZ_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_BEZ_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_BEZ_NAME.
        /// </summary>
        public static string KI_DLG_VOP_BEZ_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_BEZ_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_BIS_ERL.
        /// </summary>
        public static string KI_DLG_VOP_BIS_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_BIS_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_BIS_NAME.
        /// </summary>
        public static string KI_DLG_VOP_BIS_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_BIS_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_ERLOES_ERL.
        /// </summary>
        public static string KI_DLG_VOP_ERLOES_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_ERLOES_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_ERLOES_NAME.
        /// </summary>
        public static string KI_DLG_VOP_ERLOES_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_ERLOES_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_ERSATZ_ERL.
        /// </summary>
        public static string KI_DLG_VOP_ERSATZ_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_ERSATZ_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_ERSATZ_NAME.
        /// </summary>
        public static string KI_DLG_VOP_ERSATZ_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_ERSATZ_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_KOSTENART_ERL.
        /// </summary>
        public static string KI_DLG_VOP_KOSTENART_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_KOSTENART_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_KOSTENART_NAME.
        /// </summary>
        public static string KI_DLG_VOP_KOSTENART_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_KOSTENART_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_POSART_ERL.
        /// </summary>
        public static string KI_DLG_VOP_POSART_ERL
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_POSART_ERL", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_POSART_NAME.
        /// </summary>
        public static string KI_DLG_VOP_POSART_NAME
        {
            get
            {
                return ResourceManager.GetString("KI_DLG_VOP_POSART_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge zum Schlüssel KI_DLG_VOP_RESTWERT_ERL.
        /// </summary>
        public static string KI_DLG_VOP_RESTWERT_ERL
        {
            get
            {
                // KI_DLG_VOP_RESTWERT_ERL has no _NAME counterpart in this class, unlike most
                // other VOP keys. Callers that build paired keys from the field name will not find
                // one here.
                return ResourceManager.GetString("KI_DLG_VOP_RESTWERT_ERL", resourceCulture);
            }
        }
    }
}
