using System;
using System.Collections.Generic;
using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Dialogregister für <b>KiKern</b> – die festgelegte Erweiterungsstelle für neue
    /// Masken: je Maske ihre Felder und Knöpfe.
    /// </summary>
    public static partial class KiDialoge
    {
        /// <summary>Bildschirmsicht des Katalogbrowsers (= ki_id der Katalogbrowser-Maske).</summary>
        public const string KATALOGBROWSER_SICHT = "KatalogBrowserKiSicht";
        /// <summary>
        /// View name shared by the generator project masks.
        /// </summary>
        public const string ERZEUGER_PROJEKT_SICHT = "ErzeugerProjektKiSicht";
        /// <summary>Vorsilbe der Alle-Daten-Felder: Feldname <c>Katalog_&lt;Schlüssel&gt;</c>.</summary>
        public const string KATALOGFELD_VORSILBE = "Katalog_";
        private const string ZAPFPROFIL_SICHT = "ZapfprofilKiSicht";
        private const string LADEPROFIL_SICHT = "LadeprofilKiSicht";
        private const string AUSLEGUNG_SICHT = "ZapfprofilAuslegungKiSicht";
        private const string KONSTRUKTOR_SICHT = "BedarfstagKonstruktorKiSicht";
        private const string TAGESGANG_SICHT = "TagesgangEditorKiSicht";
        private const string KATEGORIEN_SICHT = "ZapfkategorienEditorKiSicht";
        private const string TWW_KATALOG_SICHT = "TwwNutzungsartAdminKiSicht";
        private const string TWW_TYPTAG_SICHT = "TwwTyptagImportKiSicht";
        private const string TWW_MESSREIHEN_SICHT = "TwwMessreihenKiSicht";
        private const string TWW_EDITOR_SICHT = "TwwNutzungsartEditorKiSicht";
        /// <summary>
        /// Prefix of properties fields in the main view. The sub-mask view uses
        /// EIGENSCHAFTEN_FELDVORSILBE instead.
        /// </summary>
        public const string EIGENSCHAFTEN_VORSILBE = "Eigenschaften_";
        /// <summary>Vorsilbe der Eigenschaften-Felder in der Untermaskensicht.</summary>
        public const string EIGENSCHAFTEN_FELDVORSILBE = "eig_";

        /// <summary>
        /// Identifier column for strand rows.
        /// </summary>
        private const string STRANGKENNZEICHEN = "Bezeichner";

        /// <summary>
        /// Identifier column for unit rows.
        /// </summary>
        private const string EINHEITENKENNZEICHEN = "Name";
        /// <summary>
        /// Identifier column for axis rows.
        /// </summary>
        private const string ACHSENKENNZEICHEN = "Achse";
        /// <summary>
        /// View name of the settings mask.
        /// </summary>
        public const string EINSTELLUNGEN_SICHT = "EinstellungenKiSicht";

        // Kataloge je Kulturkreis und Projektdatei-Freischaltung: beides gehört zum Schlüssel
        public static KiDialogKatalog Katalog => _kataloge.GetOrAdd(
            Kulturschluessel() + (Bereichsfreigabe.Frei("PROJEKTDATEI_KI") ? "|projektdatei" : ""),
            _ => Erzeuge());

        /// <summary>
        /// Gibt an, ob das Feld der Maske nur für Entwickler bestimmt ist – verglichen wird
        /// mit dem Feldnamen und mit seinem abweichenden Anzeigenamen.
        /// </summary>
        public static bool NurEntwickler(string maskenname, string feld)
        {
            // A null, empty or blank mask or field never counts as developer-only, so such input
            // is always offered in the register.
            if (string.IsNullOrWhiteSpace(maskenname) || string.IsNullOrWhiteSpace(feld))
                return false;
            string[] felder;
            // Masks without an entry in NUR_ENTWICKLER have no developer-only fields.
            if (!NUR_ENTWICKLER.TryGetValue(maskenname, out felder))
                return false;
            // Only the searched value is trimmed. The entries of NUR_ENTWICKLER are compared
            // exactly as written, apart from case.
            string gesucht = feld.Trim();
            // The field key is matched ordinally ignoring case. The display name is matched with
            // the current culture, because it is a translated UI text. Anzeigename is null for
            // most pairs, and string.Equals(null, gesucht) is false because gesucht is not null
            // here, so only the key comparison counts for those.
            foreach (var eintrag in felder)
                if (string.Equals(eintrag, gesucht, System.StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Anzeigename(maskenname, eintrag), gesucht, System.StringComparison.CurrentCultureIgnoreCase))
                    return true;
            // No entry matched by key or display name.
            return false;
        }

        /// <summary>
        /// Absagetext für ein nur-Entwickler-Feld; <c>null</c>, wenn die Projektdatei-KI
        /// freigeschaltet oder das Feld frei ist.
        /// </summary>
        public static string NurEntwicklerAbsage(string maskenname, string feld)
        {
            // With project-file mode on, developer-only fields are allowed too, so no refusal text
            // is returned even for fields listed as developer-only.
            if (Bereichsfreigabe.Frei("PROJEKTDATEI_KI") || !NurEntwickler(maskenname, feld))
                return null;
            return WindowsFormsApplication1.MyResource.Resource.KI_ABSAGE_NUR_ENTWICKLER;
        }

        /// <summary>
        /// Ob das Feld im Register angeboten wird.
        /// </summary>
        private static bool ImRegister(string maskenname, string feld) =>
            Bereichsfreigabe.Frei("PROJEKTDATEI_KI") || !NurEntwickler(maskenname, feld);

        /// <summary>
        /// Anzeigename eines Feldes, falls die Huelle einen abweichenden Namen verlangt
        /// (<c>null</c> sonst).
        /// </summary>
        private static string Anzeigename(string maskenname, string feld)
        {
            // This is the only mask and field pair whose display name differs. Every other field
            // is matched in NurEntwickler by its key alone.
            if (string.Equals(maskenname, "Form_GebaeudeImport", System.StringComparison.OrdinalIgnoreCase)
                && string.Equals(feld, "zonierung", System.StringComparison.OrdinalIgnoreCase))
                return KiDialogTexte.GimpZonierungName;
            // No different display name, so NurEntwickler compares by key only.
            return null;
        }

        /// <summary>Kulturkreis der Oberfläche</summary>
        private static string Kulturschluessel() =>
            (WindowsFormsApplication1.MyResource.Resource.Culture
                ?? System.Globalization.CultureInfo.CurrentUICulture).Name;

        /// <summary>
        /// Each call builds a fresh catalogue and calls every mask factory again. Callers that
        /// don't need a new instance should read Katalog, which caches one result per UI culture
        /// and per PROJEKTDATEI_KI state. Adding a mask here changes every cached catalogue from
        /// then on.
        /// </summary>
        public static KiDialogKatalog Erzeuge() => new KiDialogKatalog(new[]
        {
            Heizkessel(), Photovoltaik(),
            PvAnlagenwerte(), Pufferspeicher(),
            Waermepumpe(), Stromspeicherauslegung(), Simulation(), Kostenverwaltung(),
            HeizkesselProjekt(),
            BhkwProjekt(),
            PufferspeicherProjekt(),
            StromspeicherProjekt(),
            SolarkollektorenProjekt(),
            WaermepumpeAnlage(),
            QuelleErdreich(),
            QuellePufferspeicher(),
            Quellprofil(),
            Waermesenke(),
            Komponentenkonfiguration(),
            Gebaeude(),
            GebaeudeWohnflaeche(),
            GebaeudeKatalog(),
            GebaeudeVerwaltung(),
            GebaeudeBedarf(),
            Gebaeudetyp(),
            BaustoffKatalog(),
            KaeltemaschineKatalog(),
            Kaeltemittel(),
            Rueckkuehlwerk(),
            KaeltemaschineAnlage(),
            Bauteilaufbau(),
            Bauteil(),
            ZonenInspektor(),
            Luftaustausch(),
            GebaeudeExport(),
            KlimaExport(),
            Typprofil(),
            Typstamm(),
            Bedarfsprofile(),
            Zapfprofil(),
            Ladeprofil(),
            ZapfprofilAuslegung(),
            BedarfstagKonstruktor(),
            TagesgangEditor(),
            Zapfkategorien(),
            BrauchwasserNutzungsarten(),
            TwwNutzungsartEditor(),
            BrauchwasserTyptage(),
            BrauchwasserMessreihen(),
            BedarfAdmin("Form_Prozesswaerme_Admin", KiDialogTexte.MaskeProzesswaermeAdmin),
            BedarfAdmin("Form_Stromverbraucher_Admin", KiDialogTexte.MaskeStromverbraucherAdmin),
            BedarfAdmin("Form_Brauchwasser_Admin", KiDialogTexte.MaskeBrauchwasserAdmin),
            BedarfAdmin("Form_Kaeltebedarf_Admin", KiDialogTexte.MaskeKaeltebedarfAdmin),
            BedarfErgebnis(),
            WaermebedarfExtern(),
            Solarganglinie(),
            PvGanglinie(),
            Klimadaten(),
            Energietraeger(),
            EnergietraegerVariante(),
            Leistungspreisreihe(),
            Kostenprofil(),
            Kostenfaktorkatalog(),
            Emissionskatalog(),
            Nutzungsdauer(),
            Betriebskalender(),
            PufferAuslegung(),
            Vorlagenposition(),
            CaseEingabe(),
            WirtschaftlichkeitParameter(),
            BhkwWirtschaftlichkeit(),
        Tarifstruktur(),
            PhotovoltaikVerguetung(),
            Gesetzeskatalog(),
            GesetzeskatalogZeile(),
        Kostenseite(),
        Wirtschaftlichkeitsseite(),
            Bhkw(),
            Solarkollektor(),
            PvModulkatalog(),
            Stromspeicherkatalog(),
            Wechselrichterkatalog(),
            ErzeugerVerwaltung(KatalogBrowserArt.Heizkessel),
            ErzeugerVerwaltung(KatalogBrowserArt.Bhkw),
            ErzeugerVerwaltung(KatalogBrowserArt.Solarkollektoren),
            ErzeugerVerwaltung(KatalogBrowserArt.Pufferspeicher),
            PeakShaving(),
            Speicherzeitreihen(),
        SpeicherFlottenCsv(),
        GanglinieImportOptionen(),
        SpotpreisImport(),
        ImportKonflikte(),
        VorlagenUebernahme(),
            ProjektTransfer(),
            ProjektBrennstoffe(),
            KatalogDubletten(),
            GebaeudeImport(),
            StromganglinieAdmin(),
            BerichteUebersicht(),
            BerichteEnergie(),
            Berichtseite(),
            ProjektKopie(),
            ProjektVariante(),
            Kennlinien(),
            Projektkopf(),
            AssistentPuffer(),
            Startseite(),
            Einstellungen(),
        });

        /// <summary>
        /// Verwaltungsmaske einer Erzeugerart (Katalogbrowser): Datensatzwahl, alle
        /// Detailfelder des Profils und die Knöpfe Speichern/Verwerfen/Beenden.
        /// </summary>
        private static KiDialog ErzeugerVerwaltung(KatalogBrowserArt art)
        {
            // Detail fields and title come from the browser profile, so this mask always mirrors
            // the profile's field list and order.
            var profil = KatalogBrowserProfil.Finde(art, KiDialogTexte.Profiltext);
            // Capacity is the detail count plus one for the record selection field added in front
            // of them.
            var felder = new System.Collections.Generic.List<KiDialogFeld>(profil.Detailfelder.Count + 1);
            // The record selection comes first. It is not clearable and is neither read-only nor
            // among the profile's detail fields.
            felder.Add(new KiDialogFeld("satz", KATALOGBROWSER_SICHT + ".Satz", KiDialogTexte.KbrowSatzName,
                KiParameterTyp.Auswahl, KiDialogTexte.KbrowSatzErl, null, false, null, null, false, true));
            // The key is the lower-cased profile key, while the view path keeps the key's original
            // case. Only text and multi-line fields are clearable, and non-editable profile fields
            // become read-only.
            foreach (var f in profil.Detailfelder)
                felder.Add(new KiDialogFeld(f.Schluessel.ToLowerInvariant(),
                    KATALOGBROWSER_SICHT + "." + f.Schluessel, f.Feldname, Feldtyp(f.Art),
                    KiDialogTexte.KbrowErlaeuterung(art, f.Schluessel, f.Feldname), f.Einheit,
                    loeschbar: f.Art == BrowserFeldArt.Text || f.Art == BrowserFeldArt.Mehrzeilig, nurLesen: !f.Editierbar));

            // The mask name comes from KiMaskennamen per kind, so each of the four calls in
            // Erzeuge registers its own mask.
            return new KiDialog(KiMaskennamen.KatalogBrowser(art), profil.Titel, felder,
                new[]
                {
                    new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                    new KiDialogKnopf("verwerfen", "btn_Verwerfen", KiDialogTexte.KnopfVerwerfen),
                    new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden),
                });
        }

        /// <summary>Eingabeart eines Katalogbrowser-Feldes nach seiner Feldart.</summary>
        public static KiParameterTyp Feldtyp(BrowserFeldArt art)
        {
            // The mapping is shared by the catalogue browser masks and by all-data fields, so
            // changing it changes both.
            switch (art)
            {
                case BrowserFeldArt.Zahl:
                    return KiParameterTyp.Zahl;
                case BrowserFeldArt.Ganzzahl:
                    return KiParameterTyp.Ganzzahl;
                case BrowserFeldArt.Schalter:
                    return KiParameterTyp.Ja_Nein;
                // Selection, text, multi-line and any other kind fall back to Text, so only
                // number, integer and switch get a dedicated input type.
                default:
                    return KiParameterTyp.Text;
            }
        }

        /// <summary>
        /// Alle Felder eines Datensatzes eines Katalogbrowsers – Schlüssel und Name
        /// aus KatalogBrowserProfil. Die Feldart bestimmt die Eingabeart.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<KiDialogFeld> AlleDaten(
            KatalogBrowserArt art, string sicht)
        {
            // The lookup runs when the iterator is first enumerated, not when AlleDaten is called.
            var profil = KatalogBrowserProfil.Finde(art, KiDialogTexte.Profiltext);
            // Unlike the administration mask, this list carries no selection field. Every field
            // gets the Katalog_ prefix through AlleDatenFeld.
            foreach (var f in profil.Detailfelder)
                yield return AlleDatenFeld(sicht, f.Schluessel, f.Feldname, f.Einheit, f.Art, !f.Editierbar,
                    KiDialogTexte.KbrowErlaeuterung(art, f.Schluessel, f.Feldname));
        }

        /// <summary>
        /// Alle-Daten-Felder eines Moduls: Feldtext und Beschriftung geben die
        /// Modul-Modelle her (ModulKatalogProfil), die Erlaeuterung die Karte des Moduls.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<KiDialogFeld> AlleDaten(
            ModulKatalogArt art, KiDialog modulkatalog, string sicht)
        {
            // The lookup runs when the iterator is first enumerated, not when AlleDaten is called.
            var profil = ModulKatalogProfil.Finde(art, KiDialogTexte.Profiltext);
            foreach (var f in profil.Felder)
            {
                // die Erlaeuterung je Feld steht in der Karte des Moduls
                // (ModulKatalogProfil fuehrt sie nicht)
                string erlaeuterung = null;
                // Catalogue cards label fields like "Leistung:" while the module profile uses
                // "Leistung", so trailing blanks and colons are cut before an exact,
                // case-sensitive comparison. The first matching card field wins.
                foreach (var k in modulkatalog.Felder)
                    if (string.Equals(k.Anzeigename.TrimEnd(' ', ':'), f.Feldname, System.StringComparison.Ordinal))
                    {
                        erlaeuterung = k.Erlaeuterung;
                        break;
                    }
                // Selection fields are always read-only here, whatever Gesperrt says. Fields
                // without a matching card get the fallback explanation built from their name.
                yield return AlleDatenFeld(sicht, f.Schluessel, f.Feldname, f.Einheit,
                    f.Art, f.Gesperrt || f.Art == BrowserFeldArt.Auswahl,
                    erlaeuterung ?? KiDialogTexte.KbrowRueckfall(f.Feldname));
            }
        }

        /// <summary>Ein Alle-Daten-Feld mit dem Schlüssel <c>katalog_&lt;schlüssel&gt;</c>.</summary>
        private static KiDialogFeld AlleDatenFeld(string sicht, string schluessel, string feldname, string einheit,
            BrowserFeldArt art, bool nurLesen, string erlaeuterung) =>
            new KiDialogFeld((KATALOGFELD_VORSILBE + schluessel).ToLowerInvariant(),
                sicht + "." + KATALOGFELD_VORSILBE + schluessel, KiDialogTexte.AlleDatenName(feldname),
                Feldtyp(art), erlaeuterung, einheit,
                loeschbar: art == BrowserFeldArt.Text || art == BrowserFeldArt.Mehrzeilig || art == BrowserFeldArt.Auswahl,
                nurLesen: nurLesen);

        /// <summary>Die benannten Felder, gefolgt von den Alle-Daten-Feldern.</summary>
        private static System.Collections.Generic.List<KiDialogFeld> MitAlleDaten(
            System.Collections.Generic.IEnumerable<KiDialogFeld> benannt,
            System.Collections.Generic.IEnumerable<KiDialogFeld> alleDaten)
        {
            // The named fields keep their order and come first, and the all-data fields are
            // appended after them. Duplicates between the two lists are not removed.
            var felder = new System.Collections.Generic.List<KiDialogFeld>(benannt);
            // The all-data sequence is enumerated once, here. Any profile lookup inside a lazy
            // AlleDaten iterator happens only at this point.
            felder.AddRange(alleDaten);
            // The returned list is new and may be changed by the caller.
            return felder;
        }

        /// <summary>
        /// Zielfeld der KI-Dialogübernahme: zuerst aus den bekannten Verwaltungsfeldern,
        /// sonst der Feldname ohne die Katalog-Vorsilbe.
        /// </summary>
        public static string Zielfeldname(string maskenname, string feld)
        {
            System.Collections.Generic.Dictionary<string, string> felder;
            string ziel;
            // Entries in the known administration fields always win over the prefix rule, and
            // their target is lower-cased. A null mask name or field skips this lookup, and a null
            // field ends up returned as null at the bottom.
            if (maskenname != null && feld != null
                && VERWALTUNGSFELDER.TryGetValue(maskenname, out felder)
                && felder.TryGetValue(feld, out ziel))
                return ziel.ToLowerInvariant();

            // Der Katalog leitet sein Zielfeld aus der Vorsilbe ab – kleine Schlüssel in der Maske
            string vorsilbe = KATALOGFELD_VORSILBE.ToLowerInvariant();
            // Strips only the lower-case prefix, using an ordinal, case-sensitive match, so
            // "Katalog_Leistung" is returned unchanged. For example, "katalog_leistung" becomes
            // "leistung". The strict length test means a bare "katalog_" is returned as is, never
            // as an empty string.
            if (feld != null && feld.Length > vorsilbe.Length
                && feld.StartsWith(vorsilbe, System.StringComparison.Ordinal))
                return feld.Substring(vorsilbe.Length);
            // Neither an administration field nor a catalogue field, so the key is its own target.
            return feld;
        }

        /// <summary>
        /// Masken, deren Verwaltungsfelder die KI-Dialogübernahme kennt.
        /// </summary>
        public static System.Collections.Generic.IReadOnlyCollection<string> Katalogeditoren =>
            VERWALTUNGSFELDER.Keys;

        /// <summary>
        /// The comparison, simulation state and status fields are read-only outputs. Only the
        /// master project, variant and the two switches are inputs.
        /// </summary>
        private static KiDialog BerichteUebersicht() => new KiDialog(
                "Berichtsuebersicht", KiDialogTexte.MaskeBerichteUebersicht,
                new[]
                {
            new KiDialogFeld("stammprojekt", "UebersichtSeiteKiSicht.Stammprojekt", KiDialogTexte.BkuStammName,
                KiParameterTyp.Auswahl, KiDialogTexte.BkuStammErl, null, loeschbar: true),
            new KiDialogFeld("nur_staemme", "UebersichtSeiteKiSicht.NurStaemme", KiDialogTexte.BkuNurStaemmeName,
                KiParameterTyp.Ja_Nein, KiDialogTexte.BkuNurStaemmeErl, null),
            new KiDialogFeld("variante", "UebersichtSeiteKiSicht.Variante", KiDialogTexte.BkuVarianteName,
                KiParameterTyp.Auswahl, KiDialogTexte.BkuVarianteErl, null, loeschbar: true),
            new KiDialogFeld("nur_unterschiede", "UebersichtSeiteKiSicht.NurUnterschiede", KiDialogTexte.BkuNurUnterschiedeName,
                KiParameterTyp.Ja_Nein, KiDialogTexte.BkuNurUnterschiedeErl, null),
            new KiDialogFeld("komponenten", "UebersichtSeiteKiSicht.Komponentenvergleich", KiDialogTexte.BkuKomponentenName,
                KiParameterTyp.Text, KiDialogTexte.BkuKomponentenErl, null, loeschbar: true, nurLesen: true),
            new KiDialogFeld("simulationsstand", "UebersichtSeiteKiSicht.Simulationsstand", KiDialogTexte.BkuSimName,
                KiParameterTyp.Text, KiDialogTexte.BkuSimErl, null, loeschbar: true, nurLesen: true),
            new KiDialogFeld("statuszeile", "UebersichtSeiteKiSicht.Statuszeile", KiDialogTexte.KseStatusName,
                KiParameterTyp.Text, KiDialogTexte.KseStatusErl, null, loeschbar: true, nurLesen: true),
                });

        /// <summary>
        /// Reuses the overview's name text for the differences switch but has its own explanation,
        /// because the effect on this page differs.
        /// </summary>
        private static KiDialog BerichteEnergie() => new KiDialog(
                "Berichtsenergie", KiDialogTexte.MaskeBerichteEnergie,
                new[]
                {
            new KiDialogFeld("nur_unterschiede", "EnergieSeiteKiSicht.NurUnterschiede", KiDialogTexte.BkuNurUnterschiedeName,
                KiParameterTyp.Ja_Nein, KiDialogTexte.BkeNurUnterschiedeErl, null),
            new KiDialogFeld("zusammenfassung", "EnergieSeiteKiSicht.Zusammenfassung", KiDialogTexte.BkeZusammenfassungName,
                KiParameterTyp.Text, KiDialogTexte.BkeZusammenfassungErl, null, loeschbar: true, nurLesen: true),
            new KiDialogFeld("ergebnisse", "EnergieSeiteKiSicht.Ergebnisvergleich", KiDialogTexte.BkuErgebnisseName,
                KiParameterTyp.Text, KiDialogTexte.BkuErgebnisseErl, null, loeschbar: true, nurLesen: true),
                });

        /// <summary>
        /// The three template and search fields come from public factories, so other masks can
        /// build the same fields with identical keys and paths.
        /// </summary>
        private static KiDialog Berichtseite() => new KiDialog(
                "Berichtsseite", KiDialogTexte.MaskeBerichtseite,
                new[]
                {
            new KiDialogFeld("ausgabe", "BerichtSeiteKiSicht.Ausgabe", KiDialogTexte.BkbAusgabeName,
                KiParameterTyp.Auswahl, KiDialogTexte.BkbAusgabeErl, null),
            new KiDialogFeld("zielordner", "BerichtSeiteKiSicht.Zielordner", KiDialogTexte.BkbZielName,
                KiParameterTyp.Text, KiDialogTexte.BkbZielErl, null, loeschbar: true),
            new KiDialogFeld("szenario", "BerichtSeiteKiSicht.Szenario", KiDialogTexte.BkbSzenarioName,
                KiParameterTyp.Auswahl, KiDialogTexte.BkbSzenarioErl, null),
            BerichtVorlagenfeld(),
            BerichtExcelVorlagenfeld(),
            BerichtKatalogsuchfeld(),
            new KiDialogFeld("varianten", "BerichtSeiteKiSicht.Varianten", KiDialogTexte.BkbVariantenName,
                KiParameterTyp.Text, KiDialogTexte.BkbVariantenErl, null, loeschbar: true, nurLesen: true),
            new KiDialogFeld("bausteine", "BerichtSeiteKiSicht.Bausteine", KiDialogTexte.BkbBausteineName,
                KiParameterTyp.Text, KiDialogTexte.BkbBausteineErl, null, loeschbar: true, nurLesen: true),
            new KiDialogFeld("statuszeile", "BerichtSeiteKiSicht.Statuszeile", KiDialogTexte.KseStatusName,
                KiParameterTyp.Text, KiDialogTexte.KseStatusErl, null, loeschbar: true, nurLesen: true),
                });

        /// <summary>
        /// Auswahlfeld der gespeicherten Berichtsvorlage.
        /// </summary>
        public static KiDialogFeld BerichtVorlagenfeld() =>
            new KiDialogFeld("vorlage", "BerichtSeiteKiSicht.Vorlage", KiDialogTexte.BkbVorlageName,
                KiParameterTyp.Auswahl, KiDialogTexte.BkbVorlageErl, null, loeschbar: true);

        /// <summary>Excel-Vorlage des Berichts.</summary>
        public static KiDialogFeld BerichtExcelVorlagenfeld() =>
            new KiDialogFeld("excel_vorlage", "BerichtSeiteKiSicht.ExcelVorlage", KiDialogTexte.BkbExcelVorlageName,
                KiParameterTyp.Auswahl, KiDialogTexte.BkbExcelVorlageErl, null, loeschbar: true);

        /// <summary>
        /// Feld der Katalogsuche auf der Berichtsseite.
        /// </summary>
        public static KiDialogFeld BerichtKatalogsuchfeld() =>
            new KiDialogFeld("katalogsuche", "BerichtSeiteKiSicht.Katalogsuche", KiDialogTexte.BkbKatalogsucheName,
                KiParameterTyp.Text, KiDialogTexte.BkbKatalogsucheErl, null, loeschbar: true);

        /// <summary>
        /// <c>Auswahl</c>-Zeilen aus der gespeicherten Vorlagenliste: vorhandene Vorlagen und
        /// Standardvorlagen. Leer, wenn keine Liste vorliegt.
        /// </summary>
        public static IReadOnlyList<KiWahleintrag> BerichtVorlagenwahl(IEnumerable<Vorlageneintrag> liste)
        {
            // Entries are kept in list order. Duplicate ids are not filtered out.
            var arbeit = new List<KiWahleintrag>();
            // A missing list yields an empty selection rather than null, so callers can always
            // enumerate the result.
            if (liste == null) return arbeit;
            foreach (var eintrag in liste)
            {
                // Null entries in the list are skipped instead of failing.
                if (eintrag == null) continue;
                // die Standardvorlage gilt auch ohne eigene Datei
                if (eintrag.Vorhanden || eintrag.IstStandard)
                    arbeit.Add(new KiWahleintrag(eintrag.Id, eintrag.Name));
            }
            // Contains existing templates and standard templates, even when the standard one has
            // no file of its own.
            return arbeit;
        }

        #region Projektdateimenü

        /// <summary>Projekt speichern unter: Quelle, neuer Name, Beschreibung, Kunde, Bearbeiter</summary>
        private static KiDialog ProjektKopie() => new KiDialog(
                "Form_ProjektSpeichernUnter", KiDialogTexte.MaskeProjektKopie,
                new[]
                {
            new KiDialogFeld("quellprojekt", "ProjektKopieKiSicht.Quellprojekt", KiDialogTexte.PrkQuelleName,
                KiParameterTyp.Auswahl, KiDialogTexte.PrkQuelleErl, null, loeschbar: true),
            new KiDialogFeld("neuer_name", "ProjektKopieKiSicht.NeuerName", KiDialogTexte.PrkNameName,
                KiParameterTyp.Text, KiDialogTexte.PrkNameErl, null, loeschbar: true),
            new KiDialogFeld("beschreibung", "ProjektKopieKiSicht.Beschreibung", KiDialogTexte.PrkBeschreibungName,
                KiParameterTyp.Text, KiDialogTexte.PrkBeschreibungErl, null, loeschbar: true),
            new KiDialogFeld("kunde", "ProjektKopieKiSicht.Kunde", KiDialogTexte.PrkKundeName,
                KiParameterTyp.Text, KiDialogTexte.PrkKundeErl, null, loeschbar: true),
            new KiDialogFeld("bearbeiter", "ProjektKopieKiSicht.Bearbeiter", KiDialogTexte.PrkBearbeiterName,
                KiParameterTyp.Text, KiDialogTexte.PrkBearbeiterErl, null, loeschbar: true),
                });

        /// <summary>Projektvariante: Quelle, Bezeichner und daraus gebildeter Zielname</summary>
        private static KiDialog ProjektVariante() => new KiDialog(
                "Projektvariante", KiDialogTexte.MaskeProjektVariante,
                new[]
                {
            new KiDialogFeld("aus_quelle", "ProjektVarianteKiSicht.AusQuelle", KiDialogTexte.PrvHakenName,
                KiParameterTyp.Ja_Nein, KiDialogTexte.PrvHakenErl, null),
            new KiDialogFeld("quellprojekt", "ProjektVarianteKiSicht.Quellprojekt", KiDialogTexte.PrkQuelleName,
                KiParameterTyp.Auswahl, KiDialogTexte.PrvQuelleErl, null, loeschbar: true),
            new KiDialogFeld("bezeichner", "ProjektVarianteKiSicht.Bezeichner", KiDialogTexte.PrvBezeichnerName,
                KiParameterTyp.Text, KiDialogTexte.PrvBezeichnerErl, null, loeschbar: true),
            new KiDialogFeld("zielname", "ProjektVarianteKiSicht.Zielname", KiDialogTexte.PrvZielnameName,
                KiParameterTyp.Text, KiDialogTexte.PrvZielnameErl, null, loeschbar: true, nurLesen: true),
                });

        #endregion
    }
}
