/*
 * Builds the KiDialog descriptions for the generator project forms, the cost management form and
 * the boiler catalog editor. Each description pairs a form name and mask text with KiDialogFeld
 * entries, which bind a field name to a property path, and with KiDialogKnopf entries, which map
 * an action name to a control name. The project dialogs pass their field list through
 * MitAlleDaten, together with the AlleDaten result for a catalog kind and the view name their
 * paths use. The boiler and CHP project dialogs append the shared operating-time fields, and the
 * buffer dialog appends fields rebuilt from PufferEigenschaftenGrundfelder.
 */
using System.Collections.Generic;
using System.Linq;
using KiKern;

namespace WindowsFormsApplication1
{
    public static partial class KiDialoge
    {
        /// <summary>
        /// Binds to "SolarkollektorenKiSicht" instead of ERZEUGER_PROJEKT_SICHT, and passes the
        /// same view name to AlleDaten so the field paths and the catalog data refer to one view.
        /// The sixth and seventh positional arguments are the unit and LeerErlaubt, as the copy in
        /// PufferEigenschaftenFelder shows. So the yes/no field "arbeitstemperatur_aus_speicher"
        /// has no unit and may not be left empty. This is the only project dialog here with an
        /// apply button besides OK and cancel.
        /// </summary>
        private static KiDialog SolarkollektorenProjekt() => new KiDialog(
            "Form_SolarKollektoren", KiDialogTexte.MaskeSolarkollektoren,
            MitAlleDaten(new[]
            {
                new KiDialogFeld("anzahl_module", "SolarkollektorenKiSicht.Anzahl", KiDialogTexte.SkAnzahlName, KiParameterTyp.Zahl, KiDialogTexte.SkAnzahlErl),
                new KiDialogFeld("neigung", "SolarkollektorenKiSicht.Neigung", KiDialogTexte.SkNeigungName, KiParameterTyp.Zahl, KiDialogTexte.SkNeigungErl, "°"),
                new KiDialogFeld("azimut", "SolarkollektorenKiSicht.Azimut", KiDialogTexte.SkAzimutName, KiParameterTyp.Zahl, KiDialogTexte.SkAzimutErl, "°"),
                new KiDialogFeld("pumpenleistung", "SolarkollektorenKiSicht.PumpenleistungW", KiDialogTexte.SkPumpeName, KiParameterTyp.Ganzzahl, KiDialogTexte.SkPumpeErl),
                new KiDialogFeld("solarkreisverluste", "SolarkollektorenKiSicht.VerlusteProzent", KiDialogTexte.SkVerlusteName, KiParameterTyp.Ganzzahl, KiDialogTexte.SkVerlusteErl, "%"),
                new KiDialogFeld("arbeitstemperatur_aus_speicher", "SolarkollektorenKiSicht.ArbeitstemperaturAusSpeicher", KiDialogTexte.SkArbeitstemperaturName, KiParameterTyp.Ja_Nein, KiDialogTexte.SkArbeitstemperaturErl, null, false),
                new KiDialogFeld("graedigkeit", "SolarkollektorenKiSicht.GraedigkeitK", KiDialogTexte.SkGraedigkeitName, KiParameterTyp.Ganzzahl, KiDialogTexte.SkGraedigkeitErl),
                new KiDialogFeld("spreizung", "SolarkollektorenKiSicht.SpreizungK", KiDialogTexte.SkSpreizungName, KiParameterTyp.Ganzzahl, KiDialogTexte.SkSpreizungErl),
                new KiDialogFeld("albedo", "SolarkollektorenKiSicht.Albedo", KiDialogTexte.AlbedoName, KiParameterTyp.Ganzzahl, KiDialogTexte.AlbedoErl)
            }, AlleDaten(KatalogBrowserArt.Solarkollektoren, "SolarkollektorenKiSicht")),
            new[]
            {
                new KiDialogKnopf("uebernehmen", "btn_Uebernehmen", KiDialogTexte.KnopfUebernehmen),
                new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
            });

        /// <summary>
        /// The leading "anlage" field shows the project's Bezeichner read-only. The editable
        /// properties come only from PufferEigenschaftenFelder, concatenated after it, so "anlage"
        /// stays first in the field order.
        /// </summary>
        private static KiDialog PufferspeicherProjekt() => new KiDialog(
            "Form_PufferSp", KiDialogTexte.MaskePufferSpProjekt,
            MitAlleDaten(new[]
            {
                new KiDialogFeld("anlage", ERZEUGER_PROJEKT_SICHT + ".Bezeichner", KiDialogTexte.PspAnlageName, KiParameterTyp.Text, KiDialogTexte.PspAnlageErl, nurLesen: true)
            }.Concat(PufferEigenschaftenFelder()), AlleDaten(KatalogBrowserArt.Pufferspeicher, ERZEUGER_PROJEKT_SICHT)),
            new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

        /// <summary>
        /// Die Selbstfelder der Puffer-Eigenschaftsmaske: je ein Feld pro Grundfeld,
        /// gebunden an die entsprechende Eigenschaft der Erzeuger-Projektsicht.
        /// </summary>
        private static IEnumerable<KiDialogFeld> PufferEigenschaftenFelder()
        {
            // Each base field produces exactly one derived field, in the same order. Because this
            // is an iterator, PufferEigenschaftenGrundfelder is called again every time the
            // sequence is enumerated.
            foreach (KiDialogFeld feld in PufferEigenschaftenGrundfelder())
            {
                // Keeps everything after the first dot of the base path. A path such as
                // "X.Volumen" becomes "Volumen", and a nested "X.A.B" becomes "A.B". A path
                // without a dot gives IndexOf -1, so Substring(0) keeps the whole path.
                string eigenschaft = feld.Eigenschaftspfad.Substring(feld.Eigenschaftspfad.IndexOf('.') + 1);
                // The name gets EIGENSCHAFTEN_FELDVORSILBE so it cannot collide with the dialog's
                // own "anlage" field. The path is rebuilt on the literal "ErzeugerProjektKiSicht"
                // view, not on ERZEUGER_PROJEKT_SICHT. For example, "Volumen" becomes
                // "ErzeugerProjektKiSicht.Eigenschaften_Volumen". Display text, type, unit,
                // LeerErlaubt, help slug, read-only flag, row and min/max are copied unchanged.
                yield return new KiDialogFeld(
                    EIGENSCHAFTEN_FELDVORSILBE + feld.Name,
                    "ErzeugerProjektKiSicht.Eigenschaften_" + eigenschaft,
                    feld.Anzeigename, feld.Typ, feld.Erlaeuterung, feld.Einheit,
                    feld.LeerErlaubt, feld.HilfeSlug, nurLesen: feld.NurLesen, reihe: feld.Reihe, min: feld.Min, max: feld.Max);
            }
        }

        /// <summary>
        /// Unlike the other project dialogs, this one uses the AlleDaten overload that takes a
        /// ModulKatalogArt and the list from Stromspeicherkatalog() instead of a KatalogBrowserArt.
        /// Only the read-only designation and the energy carrier are listed here; the carrier may
        /// not be empty.
        /// </summary>
        private static KiDialog StromspeicherProjekt() => new KiDialog(
            "Form_Stromspeicher", KiDialogTexte.MaskeStromspeicherProjekt,
            MitAlleDaten(new[]
            {
                new KiDialogFeld("anlage", ERZEUGER_PROJEKT_SICHT + ".Bezeichner", KiDialogTexte.StspAnlageName, KiParameterTyp.Text, KiDialogTexte.StspAnlageErl, nurLesen: true),
                new KiDialogFeld("energietraeger", ERZEUGER_PROJEKT_SICHT + ".CarrierId", KiDialogTexte.StspTraegerName, KiParameterTyp.EtCarrier, KiDialogTexte.StspTraegerErl, null, false)
            }, AlleDaten(ModulKatalogArt.Stromspeicher, Stromspeicherkatalog(), ERZEUGER_PROJEKT_SICHT)),
            new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

        /// <summary>
        /// Supply and return temperatures are in °C, and the energy carrier may not be empty. The
        /// operating-time fields are appended after the four own fields, so they always follow the
        /// return temperature in the field order.
        /// </summary>
        private static KiDialog HeizkesselProjekt() => new KiDialog(
            "Form_Heizkessel", KiDialogTexte.MaskeHeizkesselProjekt,
            MitAlleDaten(new[]
            {
                new KiDialogFeld("anlage", ERZEUGER_PROJEKT_SICHT + ".Bezeichner", KiDialogTexte.HkpAnlageName, KiParameterTyp.Text, KiDialogTexte.HkpAnlageErl, nurLesen: true),
                new KiDialogFeld("vorlauf", ERZEUGER_PROJEKT_SICHT + ".Vorlauf", KiDialogTexte.HkpVorlaufName, KiParameterTyp.Zahl, KiDialogTexte.HkpVorlaufErl, "°C"),
                new KiDialogFeld("energietraeger", ERZEUGER_PROJEKT_SICHT + ".CarrierId", KiDialogTexte.HkpTraegerName, KiParameterTyp.EtCarrier, KiDialogTexte.HkpTraegerErl, null, false),
                new KiDialogFeld("ruecklauf", ERZEUGER_PROJEKT_SICHT + ".Ruecklauf", KiDialogTexte.HkpRuecklaufName, KiParameterTyp.Zahl, KiDialogTexte.HkpRuecklaufErl, "°C")
            }.Concat(ErzeugerBetriebszeitenFelder()), AlleDaten(KatalogBrowserArt.Heizkessel, ERZEUGER_PROJEKT_SICHT)),
            new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

        /// <summary>
        /// Shared by HeizkesselProjekt and BhkwProjekt, and returns a new array on every call. All
        /// paths use ERZEUGER_PROJEKT_SICHT, so they resolve against the same view as the fields of
        /// both callers. The names start with "vorlauf_max" and "sperr…" so they do not clash with
        /// either caller's "vorlauf" field. The on/off flag "sperrzeit" may not be empty. The
        /// from/to times are numbers in "h/Tag", and "sperrfenster" is free text.
        /// </summary>
        private static KiDialogFeld[] ErzeugerBetriebszeitenFelder() => new[]
        {
            new KiDialogFeld("vorlauf_max", ERZEUGER_PROJEKT_SICHT + ".VorlaufMax", KiDialogTexte.WpaVorlaufMaxName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpaVorlaufMaxErl, "°C"),
            new KiDialogFeld("sperrzeit", ERZEUGER_PROJEKT_SICHT + ".Sperrung", KiDialogTexte.WpaSperrungName, KiParameterTyp.Ja_Nein, KiDialogTexte.ErzSperrungErl, null, false),
            new KiDialogFeld("sperrzeit_von", ERZEUGER_PROJEKT_SICHT + ".SperrzeitVon", KiDialogTexte.WpaSperrzeitVonName, KiParameterTyp.Zahl, KiDialogTexte.WpaSperrzeitVonErl, "h/Tag"),
            new KiDialogFeld("sperrzeit_bis", ERZEUGER_PROJEKT_SICHT + ".SperrzeitBis", KiDialogTexte.WpaSperrzeitBisName, KiParameterTyp.Zahl, KiDialogTexte.WpaSperrzeitBisErl, "h/Tag"),
            new KiDialogFeld("sperrfenster", ERZEUGER_PROJEKT_SICHT + ".Sperrfenster", KiDialogTexte.WpaSperrfensterName, KiParameterTyp.Text, KiDialogTexte.ErzSperrfensterErl)
        };

        /// <summary>
        /// Same layout as the boiler project dialog, with an extra "grenzleistung" field in percent
        /// placed before the temperatures. It appends the same operating-time fields and uses
        /// KatalogBrowserArt.Bhkw for the catalog data.
        /// </summary>
        private static KiDialog BhkwProjekt() => new KiDialog(
            "Form_BHKWEing", KiDialogTexte.MaskeBhkwProjekt,
            MitAlleDaten(new[]
            {
                new KiDialogFeld("anlage", ERZEUGER_PROJEKT_SICHT + ".Bezeichner", KiDialogTexte.BhkwAnlageName, KiParameterTyp.Text, KiDialogTexte.BhkwAnlageErl, nurLesen: true),
                new KiDialogFeld("grenzleistung", ERZEUGER_PROJEKT_SICHT + ".Grenzleistung", KiDialogTexte.BhkwGrenzleistungName, KiParameterTyp.Ganzzahl, KiDialogTexte.BhkwGrenzleistungErl, "%"),
                new KiDialogFeld("vorlauf", ERZEUGER_PROJEKT_SICHT + ".Vorlauf", KiDialogTexte.BhkwVorlaufName, KiParameterTyp.Zahl, KiDialogTexte.BhkwVorlaufErl, "°C"),
                new KiDialogFeld("energietraeger", ERZEUGER_PROJEKT_SICHT + ".CarrierId", KiDialogTexte.BhkwTraegerName, KiParameterTyp.EtCarrier, KiDialogTexte.BhkwTraegerErl, null, false),
                new KiDialogFeld("ruecklauf", ERZEUGER_PROJEKT_SICHT + ".Ruecklauf", KiDialogTexte.BhkwRuecklaufName, KiParameterTyp.Zahl, KiDialogTexte.BhkwRuecklaufErl, "°C")
            }.Concat(ErzeugerBetriebszeitenFelder()), AlleDaten(KatalogBrowserArt.Bhkw, ERZEUGER_PROJEKT_SICHT)),
            new[] { new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk), new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen) });

        /// <summary>
        /// Binds to "KostenKomponenteKiSicht". Unlike the project dialogs, the fields are not
        /// wrapped in MitAlleDaten and no button array is passed. The fields from "komponente" to
        /// "pv_verguetung" are read-only, so "pv_projekt" is the only editable field outside the
        /// rows. Paths containing "Zeilen[]" address each cost row and carry ZEILENKENNZEICHEN.
        /// Among the row fields, "betrag" is read-only text in €, and "position" may not be empty.
        /// </summary>
        private static KiDialog Kostenverwaltung() => new KiDialog(
            "Kostenverwaltung", KiDialogTexte.MaskeKostenverwaltung,
            new[]
            {
                new KiDialogFeld("komponente", "KostenKomponenteKiSicht.Titel", KiDialogTexte.KvTitelName, KiParameterTyp.Text, KiDialogTexte.KvTitelErl, nurLesen: true),
                new KiDialogFeld("bezug", "KostenKomponenteKiSicht.Untertitel", KiDialogTexte.KvUntertitelName, KiParameterTyp.Text, KiDialogTexte.KvUntertitelErl, nurLesen: true),
                new KiDialogFeld("auslieferungsvorlage", "KostenKomponenteKiSicht.NurLesen", KiDialogTexte.KvNurLesenName, KiParameterTyp.Ja_Nein, KiDialogTexte.KvNurLesenErl, null, false, nurLesen: true),
                new KiDialogFeld("komponentenwahl", "KostenKomponenteKiSicht.Komponentenwahl", KiDialogTexte.KvKomponenteName, KiParameterTyp.EtCarrier, KiDialogTexte.KvKomponenteErl, nurLesen: true),
                new KiDialogFeld("variante", "KostenKomponenteKiSicht.VarianteId", KiDialogTexte.KvVarianteName, KiParameterTyp.EtCarrier, KiDialogTexte.KvVarianteErl, nurLesen: true),
                new KiDialogFeld("pv_verguetung", "KostenKomponenteKiSicht.PvVerguetung", KiDialogTexte.KvPvWahlName, KiParameterTyp.EtCarrier, KiDialogTexte.KvPvWahlErl, nurLesen: true),
                new KiDialogFeld("pv_projekt", "KostenKomponenteKiSicht.PvProjekt", KiDialogTexte.KvPvProjektName, KiParameterTyp.EtCarrier, KiDialogTexte.KvPvProjektErl),
                new KiDialogFeld("position", "KostenKomponenteKiSicht.Zeilen[].Bezeichnung", KiDialogTexte.KvPositionName, KiParameterTyp.Text, KiDialogTexte.KvPositionErl, null, false, kennzeichen: ZEILENKENNZEICHEN),
                new KiDialogFeld("bemessung", "KostenKomponenteKiSicht.Zeilen[].BemessungId", KiDialogTexte.KvBemessungName, KiParameterTyp.EtCarrier, KiDialogTexte.KvBemessungErl, kennzeichen: ZEILENKENNZEICHEN),
                new KiDialogFeld("satz", "KostenKomponenteKiSicht.Zeilen[].Satz", KiDialogTexte.KvSatzName, KiParameterTyp.Ganzzahl, KiDialogTexte.KvSatzErl, kennzeichen: ZEILENKENNZEICHEN),
                new KiDialogFeld("nutzungsdauer", "KostenKomponenteKiSicht.Zeilen[].Nutzungsdauer", KiDialogTexte.KvNutzungsdauerName, KiParameterTyp.Ganzzahl, KiDialogTexte.KvNutzungsdauerErl, KiDialogTexte.EinheitJahre, kennzeichen: ZEILENKENNZEICHEN),
                new KiDialogFeld("betrag", "KostenKomponenteKiSicht.Zeilen[].BetragText", KiDialogTexte.KvBetragName, KiParameterTyp.Text, KiDialogTexte.KvBetragErl, "€", kennzeichen: ZEILENKENNZEICHEN, nurLesen: true)
            });

        /// <summary>
        /// Edits catalog data through "HeizkesselKatalogDaten" rather than a project view, so no
        /// AlleDaten merge is applied. The yes/no fields and "name" may not be left empty. Power
        /// values are in kW, the start-up loss is in kWh and the minimum run time is in minutes.
        /// The buttons offer save, save as, overwrite and cancel instead of OK, so the four button
        /// names must match those controls.
        /// </summary>
        private static KiDialog Heizkessel() => new KiDialog(
            "Form_Heizkessel_Bearbeiten", KiDialogTexte.MaskeHeizkessel,
            new[]
            {
                new KiDialogFeld("th_leistung", "HeizkesselKatalogDaten.Ptherm", KiDialogTexte.HkLeistungName, KiParameterTyp.Ganzzahl, KiDialogTexte.HkLeistungErl, "kW"),
                new KiDialogFeld("wirkungsgrad_gas", "HeizkesselKatalogDaten.Wirkungsgrad_Gas", KiDialogTexte.HkWgGasName, KiParameterTyp.Ganzzahl, KiDialogTexte.HkWgGasErl),
                new KiDialogFeld("wirkungsgrad_oel", "HeizkesselKatalogDaten.Wirkungsgrad_Oel", KiDialogTexte.HkWgOelName, KiParameterTyp.Ganzzahl, KiDialogTexte.HkWgOelErl),
                new KiDialogFeld("bereitschaftsverlust", "HeizkesselKatalogDaten.Betriebsbereitschaftverlust", KiDialogTexte.HkBbVerlustName, KiParameterTyp.Ganzzahl, KiDialogTexte.HkBbVerlustErl),
                new KiDialogFeld("bereitschaftsverlust_prozent", "HeizkesselKatalogDaten.BereitschaftProzent", KiDialogTexte.HkBbProzentName, KiParameterTyp.Ja_Nein, KiDialogTexte.HkBbProzentErl, null, false),
                new KiDialogFeld("vorlauf", "HeizkesselKatalogDaten.Vorlauf", KiDialogTexte.HkVorlaufName, KiParameterTyp.Zahl, KiDialogTexte.HkVorlaufErl, "°C"),
                new KiDialogFeld("ruecklauf", "HeizkesselKatalogDaten.Ruecklauf", KiDialogTexte.HkRuecklaufName, KiParameterTyp.Zahl, KiDialogTexte.HkRuecklaufErl, "°C"),
                new KiDialogFeld("name", "HeizkesselKatalogDaten.Name", KiDialogTexte.HkNameName, KiParameterTyp.Text, KiDialogTexte.HkNameErl, null, false),
                new KiDialogFeld("hersteller", "HeizkesselKatalogDaten.Firma", KiDialogTexte.HkFirmaName, KiParameterTyp.Text, KiDialogTexte.HkFirmaErl),
                new KiDialogFeld("beschreibung", "HeizkesselKatalogDaten.Beschreibung", KiDialogTexte.HkBeschreibungName, KiParameterTyp.Text, KiDialogTexte.HkBeschreibungErl),
                new KiDialogFeld("energietraeger", "HeizkesselKatalogDaten.Brennstoff", KiDialogTexte.HkTraegerName, KiParameterTyp.EtCarrier, KiDialogTexte.HkTraegerErl),
                new KiDialogFeld("brennwert", "HeizkesselKatalogDaten.Brennwert", KiDialogTexte.HkBrennwertName, KiParameterTyp.Ja_Nein, KiDialogTexte.HkBrennwertErl, null, false),
                new KiDialogFeld("wirkungsgrad_teillast30", "HeizkesselKatalogDaten.Wirkungsgrad_Teillast30", KiDialogTexte.HkTeillast30Name, KiParameterTyp.Ganzzahl, KiDialogTexte.HkTeillast30Erl),
                new KiDialogFeld("kennlinie_brennwert", "HeizkesselKatalogDaten.Kennlinie_Brennwert", KiDialogTexte.HkKennlinieBrennwertName, KiParameterTyp.Ja_Nein, KiDialogTexte.HkKennlinieBrennwertErl, null, false),
                new KiDialogFeld("mindestleistung", "HeizkesselKatalogDaten.Mindestleistung", KiDialogTexte.HkMindestleistungName, KiParameterTyp.Ganzzahl, KiDialogTexte.HkMindestleistungErl, "kW"),
                new KiDialogFeld("anfahrverlust", "HeizkesselKatalogDaten.Anfahrverlust_kWh", KiDialogTexte.HkAnfahrverlustName, KiParameterTyp.Ganzzahl, KiDialogTexte.HkAnfahrverlustErl, "kWh"),
                new KiDialogFeld("mindestlaufzeit", "HeizkesselKatalogDaten.Mindestlaufzeit_min", KiDialogTexte.HkMindestlaufzeitName, KiParameterTyp.Zahl, KiDialogTexte.HkMindestlaufzeitErl, "min")
            },
            new[]
            {
                new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                new KiDialogKnopf("speichern_unter", "btn_Speichern_Unter", KiDialogTexte.KnopfSpeichernUnter),
                new KiDialogKnopf("ueberschreiben", "btn_Ueberschreiben", KiDialogTexte.KnopfUeberschreiben),
                new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen)
            });
    }
}
