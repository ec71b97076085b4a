/*
 * Builds the description of one catalog for the catalog browser: Finde takes a catalog kind and an
 * optional translation function and returns the translated title, list column caption, help, basis
 * and calculation keys derived from a form name, a save flag, a no-selection message, a filter
 * profile and the ordered detail fields. A local helper appends each field to one shared list, so
 * the order of its calls is the display order: name, manufacturer and description first, then the
 * fields of the kind, then room need and emissions for boilers and CHP units, and service life and
 * device costs always last. IstKostenfeld lets callers pick out those two cost fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Profil eines Erzeugerkatalogs im Katalogbrowser: Titel, Hilfeschlüssel, Spaltenprofil
    /// der Liste und die Detailfelder eines Datensatzes (Schlüssel wie in
    /// <see cref="Geraeteprofil"/>). Die Texte sind Ressourcenschlüssel; die übergebene Funktion
    /// übersetzt sie (ohne sie gilt <see cref="KiDialogTexte.Profiltext"/>).
    /// </summary>
    public sealed class KatalogBrowserProfil
    {
        /// <summary>Ein Detailfeld: Schlüssel, Feldname, Einheit, Feldart und ob es bearbeitbar ist.</summary>
        public sealed record Detailfeld(string Schluessel, string Feldname, string Einheit, BrowserFeldArt Art, bool Editierbar);

        /// <summary>Die Schlüssel der Felder, die im Kostenteil des Datenblatts stehen.</summary>
        private static readonly HashSet<string> KOSTENFELDER =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "GERAETEKOSTEN", "NUTZUNGSDAUER" };

        /// <summary>
        /// Private, so profiles come only from Finde, which sets every property once in an object
        /// initializer.
        /// </summary>
        private KatalogBrowserProfil() { }

        public KatalogBrowserArt Art { get; private set; }
        public string Titel { get; private set; }
        /// <summary>Beschriftung der Namensspalte der Liste.</summary>
        public string SpalteName { get; private set; }
        public string HilfeSchluessel { get; private set; }
        /// <summary>Hilfeschlüssel der Grundlagen; leer, wenn der Katalog keine hat.</summary>
        public string GrundlagenSchluessel { get; private set; }
        public string BerechnungsSchluessel { get; private set; }
        public string BerechnungsKurztext { get; private set; }
        /// <summary>Ob Änderungen an einem Satz gespeichert werden können.</summary>
        public bool HatSpeicherweg { get; private set; }
        /// <summary>Meldung, wenn eine Handlung einen gewählten Satz verlangt; leer, wenn der Katalog keine eigene hat.</summary>
        public string MeldungOhneAuswahl { get; private set; }
        public Katalogfilterprofil Filterprofil { get; private set; }
        public IReadOnlyList<Detailfeld> Detailfelder { get; private set; }

        /// <summary>Ob das Feld in den Kostenteil gehört (Gerätekosten, Nutzungsdauer).</summary>
        public static bool IstKostenfeld(string schluessel) =>
            schluessel != null && KOSTENFELDER.Contains(schluessel);

        /// <summary>Das Profil des Katalogs der Art.</summary>
        public static KatalogBrowserProfil Finde(KatalogBrowserArt art, Func<string, string> text)
        {
            // Without a translation function the resource texts of KiDialogTexte.Profiltext are
            // used; the same function goes on to the filter profile below.
            var t = text ?? KiDialogTexte.Profiltext;
            // A key the translator returns null for is shown as the key itself, so a missing
            // resource appears as its key rather than as an empty label.
            Func<string, string> tx = s => t(s) ?? s;
            var felder = new List<Detailfeld>();
            // The label key defaults to "KBROW_LBL_" plus the field key (PTHERM gives
            // KBROW_LBL_PTHERM); an explicit textschluessel replaces it, as several fields reuse
            // the BHKWK_ labels. Fields are editable unless stated otherwise.
            void Feld(string schluessel, BrowserFeldArt feldart, string einheit = "", string textschluessel = null, bool editierbar = true) =>
                felder.Add(new Detailfeld(schluessel, tx(textschluessel ?? "KBROW_LBL_" + schluessel), einheit, feldart, editierbar));

            // titel, form and anlage are set in every case branch, and the default branch throws,
            // so all three are assigned after the switch; auswahl stays empty except for the CHP,
            // function catalog and solar kinds.
            string titel, form, auswahl = "", grundlagen;
            Anlagenart anlage;
            // Name, Hersteller und Beschreibung führen jeden Katalog an; der Name ist der Schlüssel des Satzes
            Feld("BEZEICHNER", BrowserFeldArt.Text, textschluessel: "KBROW_LBL_NAME", editierbar: false);
            Feld("FIRMA", BrowserFeldArt.Text, textschluessel: "KBROW_LBL_HERSTELLER");
            Feld("BESCHREIBUNG", BrowserFeldArt.Mehrzeilig);
            switch (art)
            {
                case KatalogBrowserArt.Heizkessel:
                    titel = "KBROW_TITEL_HEIZKESSEL"; form = "Form_Heizkessel_Stamm"; anlage = Anlagenart.Heizkessel;
                    Feld("PTHERM", BrowserFeldArt.Zahl, "kW");
                    Feld("BRENNSTOFF", BrowserFeldArt.Auswahl);
                    Feld("BRENNWERT", BrowserFeldArt.Schalter);
                    Feld("WIRKUNGSGRAD_GAS", BrowserFeldArt.Zahl);
                    Feld("WIRKUNGSGRAD_OEL", BrowserFeldArt.Zahl);
                    Feld("WIRKUNGSGRAD_TEILLAST30", BrowserFeldArt.Zahl);
                    Feld("KENNLINIE_BRENNWERT", BrowserFeldArt.Auswahl);
                    Feld("VORLAUF", BrowserFeldArt.Zahl, "°C");
                    Feld("RUECKLAUF", BrowserFeldArt.Zahl, "°C");
                    Feld("MINDESTLEISTUNG", BrowserFeldArt.Zahl, "kW");
                    Feld("ANFAHRVERLUST", BrowserFeldArt.Zahl, "kWh", "BHKWK_LBL_ANFAHRVERLUST");
                    Feld("MINDESTLAUFZEIT", BrowserFeldArt.Ganzzahl, "min", "BHKWK_LBL_MINDESTLAUFZEIT");
                    Feld("BBVERLUST", BrowserFeldArt.Zahl, "", "KBROW_LBL_VERLUSTE");
                    Feld("BBVERLUST_EINHEIT", BrowserFeldArt.Auswahl);
                    break;
                case KatalogBrowserArt.Bhkw:
                // Both kinds share title, fields and plant kind; only the form name differs, which
                // changes the help, basis and calculation keys built from it.
                case KatalogBrowserArt.Funktionskatalog:
                    // der Funktionskatalog führt die BHKW-Kenndaten (elektrischer, thermischer und Gesamtwirkungsgrad)
                    titel = "KBROW_TITEL_BHKW"; form = art == KatalogBrowserArt.Bhkw ? "Form_BHKW_Stamm" : "Form_Funktionskatalog";
                    anlage = Anlagenart.Bhkw; auswahl = "KBROW_MSG_AUSWAHL_BHKW";
                    Feld("PEL", BrowserFeldArt.Zahl, "kW");
                    Feld("PTHERM", BrowserFeldArt.Zahl, "kW");
                    Feld("GRENZLEISTUNG", BrowserFeldArt.Zahl, "%", "BHKWK_LBL_GRENZLEISTUNG");
                    Feld("VORLAUF", BrowserFeldArt.Zahl, "°C");
                    Feld("RUECKLAUF", BrowserFeldArt.Zahl, "°C");
                    Feld("RUECKLAUF_MAX", BrowserFeldArt.Zahl, "°C");
                    Feld("BRENNSTOFF", BrowserFeldArt.Auswahl);
                    Feld("WIRKUNGSGRAD_EL", BrowserFeldArt.Zahl, "", "BHKWK_LBL_WIRKUNGSGRAD_EL");
                    Feld("WIRKUNGSGRAD_TH", BrowserFeldArt.Zahl, "", "BHKWK_LBL_WIRKUNGSGRAD_TH");
                    // der Gesamtwirkungsgrad folgt aus den beiden Teilen
                    Feld("WIRKUNGSGRAD", BrowserFeldArt.Zahl, "", "BHKWK_LBL_WIRKUNGSGRAD", editierbar: false);
                    Feld("WIRKUNGSGRAD_EL_TEILLAST50", BrowserFeldArt.Zahl);
                    Feld("WIRKUNGSGRAD_TH_TEILLAST50", BrowserFeldArt.Zahl);
                    Feld("ANFAHRVERLUST", BrowserFeldArt.Zahl, "kWh", "BHKWK_LBL_ANFAHRVERLUST");
                    Feld("MINDESTLAUFZEIT", BrowserFeldArt.Ganzzahl, "min", "BHKWK_LBL_MINDESTLAUFZEIT");
                    Feld("MOTORTYP", BrowserFeldArt.Text, "", "BHKWK_LBL_MOTORTYP");
                    break;
                case KatalogBrowserArt.Solarkollektoren:
                    titel = "KBROW_TITEL_SOLAR"; form = "Form_Solarkollektoren_Stamm"; anlage = Anlagenart.Solarkollektoren;
                    auswahl = "KBROW_MSG_AUSWAHL_KOLLEKTOR";
                    Feld("KOLLEKTORTYP", BrowserFeldArt.Auswahl, "", "KBROW_LBL_KOLLEKTOR");
                    Feld("MODULFLAECHE", BrowserFeldArt.Zahl, "m²", "KBROW_LBL_KOLLEKTORFLAECHE");
                    Feld("APERTURFLAECHE", BrowserFeldArt.Zahl, "m²");
                    Feld("BEZUGSFLAECHE", BrowserFeldArt.Auswahl);
                    Feld("H0", BrowserFeldArt.Zahl, "");
                    Feld("K1", BrowserFeldArt.Zahl, "W/(m²·K)");
                    Feld("K2", BrowserFeldArt.Zahl, "W/(m²·K²)");
                    Feld("KDIR", BrowserFeldArt.Zahl, "");
                    Feld("KDIFF", BrowserFeldArt.Zahl, "");
                    break;
                case KatalogBrowserArt.Pufferspeicher:
                    titel = "KBROW_TITEL_PUFFERSP"; form = "Form_Pufferspeicher_Stamm"; anlage = Anlagenart.Pufferspeicher;
                    Feld("SPEICHERTYP", BrowserFeldArt.Auswahl);
                    Feld("VOLUMEN", BrowserFeldArt.Zahl, "l");
                    Feld("VERLUSTE", BrowserFeldArt.Zahl, "kWh/d");
                    break;
                // A kind without a branch has no profile and makes Finde throw.
                default:
                    throw new ArgumentOutOfRangeException(nameof(art), art, null);
            }
            // Raumbedarf und Emissionen haben die Feuerstätten (Kessel, BHKW), die Kostenfelder alle
            if (art != KatalogBrowserArt.Pufferspeicher && art != KatalogBrowserArt.Solarkollektoren)
            {
                // Reached for boilers, CHP and the function catalog only; the five emission fields
                // follow in this fixed order, each in mg/kWh with the default label key.
                Feld("RAUMBEDARF", BrowserFeldArt.Zahl, "m²", "BHKWK_LBL_RAUMBEDARF");
                foreach (var stoff in new[] { "CO2", "SO2", "NOX", "CO", "STAUB" })
                    Feld(stoff, BrowserFeldArt.Zahl, "mg/kWh");
            }
            // Appended for every kind and matching the KOSTENFELDER set, so IstKostenfeld
            // recognises exactly these two as the cost part.
            Feld("NUTZUNGSDAUER", BrowserFeldArt.Ganzzahl, "a", "BHKWK_LBL_NUTZUNGSDAUER");
            Feld("GERAETEKOSTEN", BrowserFeldArt.Zahl, "€");

            // The function catalog gets an empty basis key; every other kind gets form plus
            // ".Grundlagen", e.g. "Form_Pufferspeicher_Stamm.Grundlagen".
            grundlagen = art == KatalogBrowserArt.Funktionskatalog ? "" : form + ".Grundlagen";
            // Translated once and used both as the title and as the short text of the calculation.
            var titeltext = tx(titel);
            // Help and calculation keys also come from the form name, e.g. the CHP kind gives
            // "Form_BHKW_Stamm.btn_Help"; the filter profile receives the raw translator t, not
            // the key-fallback wrapper tx.
            return new KatalogBrowserProfil
            {
                Art = art,
                Titel = titeltext,
                SpalteName = tx("KBROW_SPALTE_NAME"),
                HilfeSchluessel = form + ".btn_Help",
                GrundlagenSchluessel = grundlagen,
                BerechnungsSchluessel = form + ".Berechnung",
                BerechnungsKurztext = titeltext,
                // der Funktionskatalog ist eine Auslieferung ohne eigenen Speicherweg
                HatSpeicherweg = art != KatalogBrowserArt.Funktionskatalog,
                MeldungOhneAuswahl = auswahl.Length == 0 ? "" : tx(auswahl),
                Filterprofil = Katalogfilterprofil.Finde(anlage, t),
                Detailfelder = felder.AsReadOnly(),
            };
        }
    }
}
