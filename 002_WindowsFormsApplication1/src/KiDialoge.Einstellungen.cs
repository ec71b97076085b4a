/*
 * Builds self-describing dialog descriptions (KiDialog), mostly one private static factory per
 * screen: inverter catalog, characteristic curves, project header, buffer wizard, start page and
 * settings. Each pairs a form name and a mask text with its field list and, for most screens, a
 * button list. Every field ties a short key to a dotted path into a view object, a display text, a
 * parameter type and an explanation, plus an optional unit and named flags. Each factory builds
 * new objects on every call. The settings dialog also appends one field per chart colour role, and
 * the static tables at the end hold a per-mask catalog cache, developer-only fields, column
 * mappings and month keys.
 */
using KiKern;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Alle Dialoge der Fachkomponenten – jeder Dialog beschreibt sich selbst
    /// (<see cref="KiDialog"/> aus KiKern).
    /// </summary>
    public static partial class KiDialoge
    {
        /// <summary>
        /// Row marker passed as locZeilenkennzeichen to all three fields of the buffer wizard, so
        /// the visible row fields and the Puffer[] field share one marker string.
        /// </summary>
        private const string ZEILENKENNZEICHEN = "Bezeichnung";
        /// <summary>
        /// Prefix for the key of every colour field generated in Einstellungen: a role named X
        /// yields the key "farbe_x", so a key with this prefix marks a field built from a colour
        /// role rather than one listed by hand.
        /// </summary>
        public const string FARBFELD_VORSILBE = "farbe_";

        /// <summary>
        /// Inverter catalog screen whose fields all bind to ModulKatalogKiSicht. Every field except
        /// name and p_ac_nenn carries istEigenschaft. Only name, kostensatz and herkunft carry
        /// locDauerhaft. Counts (anzahl_mppt, straenge_je_mppt) use Ganzzahl, other measures use
        /// Zahl with a unit, and the eta efficiency fields use "-" as their unit.
        /// </summary>
        private static KiDialog Wechselrichterkatalog()
        {
            // The array order below is the order in which the fields are handed to KiDialog, so
            // inserting a field changes its position in the description. The kostensatz field
            // reuses the ModkKostensatz texts rather than Wrk texts.
            return new KiDialog("Form_AdminWechselrichter", KiDialogTexte.MaskeWechselrichterkatalog,
                new[]
                {
                    new KiDialogFeld("name", "ModulKatalogKiSicht.Bezeichner",
                        KiDialogTexte.WrkBezeichnerName, KiParameterTyp.Text, KiDialogTexte.WrkBezeichnerErl, locDauerhaft: true),
                    new KiDialogFeld("hersteller", "ModulKatalogKiSicht.Firma",
                        KiDialogTexte.WrkFirmaName, KiParameterTyp.Text, KiDialogTexte.WrkFirmaErl, istEigenschaft: true),
                    new KiDialogFeld("beschreibung", "ModulKatalogKiSicht.Beschreibung",
                        KiDialogTexte.WrkBeschreibungName, KiParameterTyp.Text, KiDialogTexte.WrkBeschreibungErl, istEigenschaft: true),
                    new KiDialogFeld("p_ac_nenn", "ModulKatalogKiSicht.PAcNenn",
                        KiDialogTexte.WrkPAcNennName, KiParameterTyp.Zahl, KiDialogTexte.WrkPAcNennErl, "kW"),
                    new KiDialogFeld("s_ac_max", "ModulKatalogKiSicht.SAcMax",
                        KiDialogTexte.WrkSAcMaxName, KiParameterTyp.Zahl, KiDialogTexte.WrkSAcMaxErl, "kVA", istEigenschaft: true),
                    new KiDialogFeld("p_dc_max", "ModulKatalogKiSicht.PDcMax",
                        KiDialogTexte.WrkPDcMaxName, KiParameterTyp.Zahl, KiDialogTexte.WrkPDcMaxErl, "kW", istEigenschaft: true),
                    new KiDialogFeld("kostensatz", "ModulKatalogKiSicht.Kostensatz",
                        KiDialogTexte.ModkKostensatzName, KiParameterTyp.Zahl, KiDialogTexte.ModkKostensatzErl, "€/kW", istEigenschaft: true,
                        locDauerhaft: true),
                    new KiDialogFeld("herkunft", "ModulKatalogKiSicht.Herkunft",
                        KiDialogTexte.WrkHerkunftName, KiParameterTyp.Text, KiDialogTexte.WrkHerkunftErl, istEigenschaft: true, locDauerhaft: true),
                    new KiDialogFeld("u_mpp_min", "ModulKatalogKiSicht.UMppMin",
                        KiDialogTexte.WrkUMppMinName, KiParameterTyp.Zahl, KiDialogTexte.WrkUMppMinErl, "V", istEigenschaft: true),
                    new KiDialogFeld("u_mpp_max", "ModulKatalogKiSicht.UMppMax",
                        KiDialogTexte.WrkUMppMaxName, KiParameterTyp.Zahl, KiDialogTexte.WrkUMppMaxErl, "V", istEigenschaft: true),
                    new KiDialogFeld("u_dc_max", "ModulKatalogKiSicht.UDcMax",
                        KiDialogTexte.WrkUDcMaxName, KiParameterTyp.Zahl, KiDialogTexte.WrkUDcMaxErl, "V", istEigenschaft: true),
                    new KiDialogFeld("u_start", "ModulKatalogKiSicht.UStart",
                        KiDialogTexte.WrkUStartName, KiParameterTyp.Zahl, KiDialogTexte.WrkUStartErl, "V", istEigenschaft: true),
                    new KiDialogFeld("i_dc_max", "ModulKatalogKiSicht.IDcMax",
                        KiDialogTexte.WrkIDcMaxName, KiParameterTyp.Zahl, KiDialogTexte.WrkIDcMaxErl, "A", istEigenschaft: true),
                    new KiDialogFeld("i_sc_max", "ModulKatalogKiSicht.IScMax",
                        KiDialogTexte.WrkIScMaxName, KiParameterTyp.Zahl, KiDialogTexte.WrkIScMaxErl, "A", istEigenschaft: true),
                    new KiDialogFeld("anzahl_mppt", "ModulKatalogKiSicht.AnzahlMppt",
                        KiDialogTexte.WrkAnzahlMpptName, KiParameterTyp.Ganzzahl, KiDialogTexte.WrkAnzahlMpptErl, istEigenschaft: true),
                    new KiDialogFeld("straenge_je_mppt", "ModulKatalogKiSicht.StraengeJeMppt",
                        KiDialogTexte.WrkStraengeJeMpptName, KiParameterTyp.Ganzzahl, KiDialogTexte.WrkStraengeJeMpptErl,
                        istEigenschaft: true),
                    new KiDialogFeld("eta05", "ModulKatalogKiSicht.Eta05",
                        KiDialogTexte.WrkEta05Name, KiParameterTyp.Zahl, KiDialogTexte.WrkEta05Erl, "-", istEigenschaft: true),
                    new KiDialogFeld("eta10", "ModulKatalogKiSicht.Eta10",
                        KiDialogTexte.WrkEta10Name, KiParameterTyp.Zahl, KiDialogTexte.WrkEta10Erl, "-", istEigenschaft: true),
                    new KiDialogFeld("eta20", "ModulKatalogKiSicht.Eta20",
                        KiDialogTexte.WrkEta20Name, KiParameterTyp.Zahl, KiDialogTexte.WrkEta20Erl, "-", istEigenschaft: true),
                    new KiDialogFeld("eta30", "ModulKatalogKiSicht.Eta30",
                        KiDialogTexte.WrkEta30Name, KiParameterTyp.Zahl, KiDialogTexte.WrkEta30Erl, "-", istEigenschaft: true),
                    new KiDialogFeld("eta50", "ModulKatalogKiSicht.Eta50",
                        KiDialogTexte.WrkEta50Name, KiParameterTyp.Zahl, KiDialogTexte.WrkEta50Erl, "-", istEigenschaft: true),
                    new KiDialogFeld("eta100", "ModulKatalogKiSicht.Eta100",
                        KiDialogTexte.WrkEta100Name, KiParameterTyp.Zahl, KiDialogTexte.WrkEta100Erl, "-", istEigenschaft: true),
                    new KiDialogFeld("eta_euro", "ModulKatalogKiSicht.EtaEuro",
                        KiDialogTexte.WrkEtaEuroName, KiParameterTyp.Zahl, KiDialogTexte.WrkEtaEuroErl, "-", istEigenschaft: true),
                    new KiDialogFeld("eta_max", "ModulKatalogKiSicht.EtaMax",
                        KiDialogTexte.WrkEtaMaxName, KiParameterTyp.Zahl, KiDialogTexte.WrkEtaMaxErl, "-", istEigenschaft: true),
                    new KiDialogFeld("p_standby", "ModulKatalogKiSicht.PStandby",
                        KiDialogTexte.WrkPStandbyName, KiParameterTyp.Zahl, KiDialogTexte.WrkPStandbyErl, "W", istEigenschaft: true),
                    new KiDialogFeld("p_nacht", "ModulKatalogKiSicht.PNacht",
                        KiDialogTexte.WrkPNachtName, KiParameterTyp.Zahl, KiDialogTexte.WrkPNachtErl, "W", istEigenschaft: true),
                },
                Modulkatalogknoepfe());
        }

        /// <summary>
        /// Button set for the inverter catalog, returned as a fresh three-element array per call.
        /// Each button pairs a short key with a control name: "speichern"/btn_Speichern,
        /// "neu"/btn_Neu and "beenden"/btn_Beenden, the last labelled with the KnopfOk text.
        /// </summary>
        private static KiDialogKnopf[] Modulkatalogknoepfe()
        {
            return new[]
            {
                new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                new KiDialogKnopf("neu", "btn_Neu", KiDialogTexte.KnopfNeu),
                new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfOk),
            };
        }

        /// <summary>
        /// Characteristic-curve screen bound to KennlinienKiSicht. Only vorlauf is an Auswahl
        /// field, and only it sets locTabelle. The temperatur, cop and ptherm fields use Zeilen[]
        /// paths with the row marker WIRKUNGSKENNZEICHEN, so they describe one value per row. Their
        /// neu_* counterparts and neuer_vorlauf bind to top-level properties instead.
        /// </summary>
        private static KiDialog Kennlinien()
        {
            // Only two buttons are listed, ok and abbrechen, each a key plus control name plus
            // label text.
            return new KiDialog("Kenndaten", KiDialogTexte.MaskeKennlinien,
                new[]
                {
                    new KiDialogFeld("vorlauf", "KennlinienKiSicht.Vorlauf", KiDialogTexte.WpklVorlaufName,
                        KiParameterTyp.Auswahl, KiDialogTexte.WpklVorlaufErl, "°C", istEigenschaft: true,
                        locTabelle: true),
                    new KiDialogFeld("neuer_vorlauf", "KennlinienKiSicht.NeuerVorlauf",
                        KiDialogTexte.WpklNeuerVorlaufName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpklNeuerVorlaufErl, "°C", istEigenschaft: true),
                    new KiDialogFeld("temperatur", "KennlinienKiSicht.Zeilen[].Temperatur", KiDialogTexte.WpklTemperaturName,
                        KiParameterTyp.Ganzzahl, KiDialogTexte.WpklTemperaturErl, "°C", istEigenschaft: true, locZeilenkennzeichen: WIRKUNGSKENNZEICHEN),
                    new KiDialogFeld("cop", "KennlinienKiSicht.Zeilen[].Cop", KiDialogTexte.WpklCopName,
                        KiParameterTyp.Zahl, KiDialogTexte.WpklCopErl, istEigenschaft: true, locZeilenkennzeichen: WIRKUNGSKENNZEICHEN),
                    new KiDialogFeld("ptherm", "KennlinienKiSicht.Zeilen[].Ptherm", KiDialogTexte.WpklPthermName,
                        KiParameterTyp.Zahl, KiDialogTexte.WpklPthermErl, "kW", istEigenschaft: true, locZeilenkennzeichen: WIRKUNGSKENNZEICHEN),
                    new KiDialogFeld("neu_temperatur", "KennlinienKiSicht.NeuTemperatur",
                        KiDialogTexte.WpklNeuTemperaturName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpklNeuTemperaturErl, "°C", istEigenschaft: true),
                    new KiDialogFeld("neu_cop", "KennlinienKiSicht.NeuCop",
                        KiDialogTexte.WpklNeuCopName, KiParameterTyp.Zahl, KiDialogTexte.WpklNeuCopErl, istEigenschaft: true),
                    new KiDialogFeld("neu_ptherm", "KennlinienKiSicht.NeuPtherm",
                        KiDialogTexte.WpklNeuPthermName, KiParameterTyp.Zahl, KiDialogTexte.WpklNeuPthermErl, "kW", istEigenschaft: true),
                },
                new[]
                {
                    new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                    new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
                });
        }

        /// <summary>
        /// Project header step of the wizard. Name and klimaregion are the only fields without
        /// istEigenschaft. The single "weiter" button is the only action listed for this step.
        /// </summary>
        private static KiDialog Projektkopf()
        {
            // Klimaregion is an Auswahl field, while the other four fields are free Text.
            return new KiDialog("Wizard_Projekt", KiDialogTexte.MaskeProjektkopf,
                new[]
                {
                    new KiDialogFeld("name", "ProjektKopfKiSicht.Name", KiDialogTexte.PkopfNameName,
                        KiParameterTyp.Text, KiDialogTexte.PkopfNameErl),
                    new KiDialogFeld("klimaregion", "ProjektKopfKiSicht.Klimaregion", KiDialogTexte.PkopfKlimaName,
                        KiParameterTyp.Auswahl, KiDialogTexte.PkopfKlimaErl),
                    new KiDialogFeld("kunde", "ProjektKopfKiSicht.Kunde", KiDialogTexte.PkopfKundeName,
                        KiParameterTyp.Text, KiDialogTexte.PkopfKundeErl, istEigenschaft: true),
                    new KiDialogFeld("bearbeiter", "ProjektKopfKiSicht.Bearbeiter", KiDialogTexte.PkopfBearbeiterName,
                        KiParameterTyp.Text, KiDialogTexte.PkopfBearbeiterErl, istEigenschaft: true),
                    new KiDialogFeld("beschreibung", "ProjektKopfKiSicht.Beschreibung", KiDialogTexte.PkopfBeschreibungName,
                        KiParameterTyp.Text, KiDialogTexte.PkopfBeschreibungErl, istEigenschaft: true),
                },
                new[] { new KiDialogKnopf("weiter", "btn_Weiter", KiDialogTexte.KnopfWeiter) });
        }

        /// <summary>
        /// Buffer wizard step, built with the KiDialog constructor overload that takes no button
        /// array. Verbunden and kanal address per-row members under Zeilen[], while verwendung
        /// addresses Puffer[]. All three are given the same ZEILENKENNZEICHEN marker.
        /// </summary>
        private static KiDialog AssistentPuffer()
        {
            // Only kanal sets istEigenschaft. Verbunden is the one Kreuz field, and kanal and
            // verwendung are Auswahl fields.
            return new KiDialog("Wizard_Puffer", KiDialogTexte.MaskeAssistentPuffer,
                new[]
                {
                    new KiDialogFeld("verbunden", "AssistentPufferKiSicht.Zeilen[].Verbunden", KiDialogTexte.WizpVerbundenName,
                        KiParameterTyp.Kreuz, KiDialogTexte.WizpVerbundenErl, locZeilenkennzeichen: ZEILENKENNZEICHEN),
                    new KiDialogFeld("kanal", "AssistentPufferKiSicht.Zeilen[].Kanal", KiDialogTexte.WizpKanalName,
                        KiParameterTyp.Auswahl, KiDialogTexte.WizpKanalErl, istEigenschaft: true, locZeilenkennzeichen: ZEILENKENNZEICHEN),
                    new KiDialogFeld("verwendung", "AssistentPufferKiSicht.Puffer[].Verwendung", KiDialogTexte.WizpVerwendungName,
                        KiParameterTyp.Auswahl, KiDialogTexte.WizpVerwendungErl, locZeilenkennzeichen: ZEILENKENNZEICHEN),
                });
        }

        /// <summary>
        /// Start page with two Auswahl fields and one save button. Klimaregion sets istEigenschaft
        /// here, whereas the project header's klimaregion field does not, even though both share
        /// the key.
        /// </summary>
        private static KiDialog Startseite()
        {
            return new KiDialog("Form_Start", KiDialogTexte.MaskeStartseite,
                new[]
                {
                    new KiDialogFeld("klimaregion", "StartseiteKiSicht.Klimaregion", KiDialogTexte.StartKlimaName,
                        KiParameterTyp.Auswahl, KiDialogTexte.StartKlimaErl, istEigenschaft: true),
                    new KiDialogFeld("solarart", "StartseiteKiSicht.Solarart", KiDialogTexte.StartSolarartName,
                        KiParameterTyp.Auswahl, KiDialogTexte.StartSolarartErl),
                },
                new[] { new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern) });
        }

        /// <summary>
        /// Settings screen. Unlike the other factories, its field list is assembled at run time:
        /// the fixed fields come first, followed by one field per colour role in
        /// Zeichnung.Diagrammfarben. Adding a role there therefore adds a field here without any
        /// change to this method.
        /// </summary>
        private static KiDialog Einstellungen()
        {
            // A List rather than an array, because the colour-role fields are appended after this
            // initialiser. The two Kreuz fields are the only fixed ones without istEigenschaft.
            // Only neue_projekte_vorheiz_wert passes a standard value, given as the double literal
            // 0d to match its Zahl type.
            var felder = new List<KiDialogFeld>
            {
                new KiDialogFeld("wiki_url", "EinstellungenKiSicht.WikiUrl", KiDialogTexte.AdmsetWikiName, KiParameterTyp.Text, KiDialogTexte.AdmsetWikiErl, istEigenschaft: true),
                new KiDialogFeld("geokodierung_url", "EinstellungenKiSicht.GeokodierungUrl", KiDialogTexte.AdmsetGeokodierungName, KiParameterTyp.Text, KiDialogTexte.AdmsetGeokodierungErl, istEigenschaft: true),
                new KiDialogFeld("pvgis_url", "EinstellungenKiSicht.PvgisUrl", KiDialogTexte.AdmsetPvgisName, KiParameterTyp.Text, KiDialogTexte.AdmsetPvgisErl, istEigenschaft: true),
                new KiDialogFeld("try_portal_url", "EinstellungenKiSicht.TryPortalUrl", KiDialogTexte.AdmsetTryPortalName, KiParameterTyp.Text, KiDialogTexte.AdmsetTryPortalErl, istEigenschaft: true),
                new KiDialogFeld("try_regional_url", "EinstellungenKiSicht.TryRegionalUrl", KiDialogTexte.AdmsetTryRegionalName, KiParameterTyp.Text, KiDialogTexte.AdmsetTryRegionalErl, istEigenschaft: true),
                new KiDialogFeld("neue_projekte_kuehlung", "EinstellungenKiSicht.NeueProjekteMitKuehlung", KiDialogTexte.AdmsetKuehlungName, KiParameterTyp.Kreuz, KiDialogTexte.AdmsetKuehlungErl),
                new KiDialogFeld("gebaeudeimport_aufbauwahl_immer", "EinstellungenKiSicht.AufbauwahlImmerNaechster", KiDialogTexte.AdmsetAufbauwahlName, KiParameterTyp.Kreuz, KiDialogTexte.AdmsetAufbauwahlErl),
                new KiDialogFeld("neue_projekte_vorheiz_art", "EinstellungenKiSicht.NeueProjekteVorheizToleranzArt", KiDialogTexte.AdmsetVorheizArtName, KiParameterTyp.Auswahl, KiDialogTexte.AdmsetVorheizArtErl, istEigenschaft: true),
                new KiDialogFeld("neue_projekte_vorheiz_wert", "EinstellungenKiSicht.NeueProjekteVorheizToleranz", KiDialogTexte.AdmsetVorheizWertName, KiParameterTyp.Zahl, KiDialogTexte.AdmsetVorheizWertErl, istEigenschaft: true, standard: 0d),
                new KiDialogFeld("bericht_firma", "EinstellungenKiSicht.BerichtFirma", KiDialogTexte.AdmsetBerichtFirmaName, KiParameterTyp.Text, KiDialogTexte.AdmsetBerichtFirmaErl, istEigenschaft: true),
                new KiDialogFeld("bericht_vorlagenordner", "EinstellungenKiSicht.BerichtVorlagenordner", KiDialogTexte.AdmsetBerichtOrdnerName, KiParameterTyp.Text, KiDialogTexte.AdmsetBerichtOrdnerErl, istEigenschaft: true),
                new KiDialogFeld("bericht_logo", "EinstellungenKiSicht.BerichtLogo", KiDialogTexte.AdmsetBerichtLogoName, KiParameterTyp.Text, KiDialogTexte.AdmsetBerichtLogoErl, istEigenschaft: true),
                new KiDialogFeld("bericht_vorgabe_word", "EinstellungenKiSicht.BerichtVorgabeWord", KiDialogTexte.AdmsetBerichtVorgabeWordName, KiParameterTyp.Auswahl, KiDialogTexte.AdmsetBerichtVorgabeWordErl, istEigenschaft: true),
                new KiDialogFeld("bericht_vorgabe_excel", "EinstellungenKiSicht.BerichtVorgabeExcel", KiDialogTexte.AdmsetBerichtVorgabeExcelName, KiParameterTyp.Auswahl, KiDialogTexte.AdmsetBerichtVorgabeExcelErl, istEigenschaft: true),
            };

            // Nested walk over groups and then roles, so the colour fields appear in group order
            // and, within a group, in role order. With no groups, or groups without roles, the
            // dialog contains only the fixed fields. Roles with equal names in different groups
            // each add a field, and both fields get the same key.
            foreach (var gruppe in Zeichnung.Diagrammfarben.Gruppen)
                foreach (var rolle in gruppe.Rollen)
                {
                    // Display name is fetched once and used twice: as the field label and inside
                    // the explanation text.
                    var anzeigename = Zeichnung.Diagrammfarben.Anzeigename(rolle);
                    // Key, path and explanation come from the role. For a role named "Heizlast" in
                    // a group titled "Wärme", the key is "farbe_heizlast" (lower-cased with the
                    // invariant culture), the path is "EinstellungenKiSicht.Heizlast" (name
                    // unchanged), and the explanation is AdmsetFarbeErl(anzeigename, "Wärme").
                    // Colour values are typed as Text.
                    felder.Add(new KiDialogFeld(FARBFELD_VORSILBE + rolle.Name.ToLowerInvariant(),
                        "EinstellungenKiSicht." + rolle.Name, anzeigename, KiParameterTyp.Text,
                        KiDialogTexte.AdmsetFarbeErl(anzeigename, gruppe.Titel)));
                }

            // The assembled list is passed as the field collection together with the ok/abbrechen
            // buttons, the same pair the curve screen uses.
            return new KiDialog("Form_AdminSettings", KiDialogTexte.MaskeEinstellungen, felder,
                new[]
                {
                    new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                    new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
                });
        }

        /// <summary>Zwischengespeicherte Dialogkataloge je Maske.</summary>
        private static readonly ConcurrentDictionary<string, KiDialogKatalog> _kataloge =
            new ConcurrentDictionary<string, KiDialogKatalog>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Felder je Maske, die nur im Entwicklermenü gezeigt werden.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string[]> NUR_ENTWICKLER =
            new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
            {
                ["Form_GebaeudeImport"] = new[] { "zonierung" },
            };

        /// <summary>
        /// Zuordnung der Dialogfelder zu den Spalten der Verwaltungsdaten je Maske.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> VERWALTUNGSFELDER =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.Ordinal)
            {
                ["Form_Heizkessel_Bearbeiten"] = new Dictionary<string, string>(StringComparer.Ordinal)
                {
                    ["name"] = "BEZEICHNER", ["hersteller"] = "FIRMA", ["energietraeger"] = "BRENNSTOFF",
                    ["th_leistung"] = "PTHERM", ["bereitschaftsverlust"] = "BBVERLUST",
                    ["bereitschaftsverlust_prozent"] = "BBVERLUST_EINHEIT"
                },
                ["Form_DBBHKW"] = new Dictionary<string, string>(StringComparer.Ordinal)
                {
                    ["name"] = "BEZEICHNER", ["hersteller"] = "FIRMA", ["energietraeger"] = "BRENNSTOFF",
                    ["th_leistung"] = "PTHERM", ["el_leistung"] = "PEL",
                    ["wirkungsgrad_gesamt"] = "WIRKUNGSGRAD"
                },
                ["Form_SolarDB"] = new Dictionary<string, string>(StringComparer.Ordinal)
                {
                    ["name"] = "BEZEICHNER", ["hersteller"] = "FIRMA"
                },
                ["Form_PufferSp_Bearbeiten"] = new Dictionary<string, string>(StringComparer.Ordinal)
                {
                    ["name"] = "BEZEICHNER", ["hersteller"] = "FIRMA", ["gesamtvolumen"] = "VOLUMEN",
                    ["bereitschaftsverluste"] = "VERLUSTE"
                }
            };

        /// <summary>
        /// Twelve lower-case month keys in calendar order, index 0 being January. Umlauts are
        /// written out, so March is "maerz". This list is public, unlike its capitalised
        /// counterpart below.
        /// </summary>
        public static readonly IReadOnlyList<string> MONATSFELDER =
            new[] { "januar", "februar", "maerz", "april", "mai", "juni", "juli", "august", "september",
                    "oktober", "november", "dezember" };

        /// <summary>
        /// Capitalised month names in the same order as MONATSFELDER, so a shared index refers to
        /// the same month in both lists: index 2 gives "maerz" there and "Maerz" here. Both lists
        /// must keep twelve entries in identical order whenever one of them is edited.
        /// </summary>
        private static readonly string[] MONATSEIGENSCHAFTEN =
            { "Januar", "Februar", "Maerz", "April", "Mai", "Juni", "Juli", "August", "September",
              "Oktober", "November", "Dezember" };
    }
}
