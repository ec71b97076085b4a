/*
 * Builds the input dialogs Ladeprofil and Zapfprofil as KiDialog descriptions: lists of
 * KiDialogFeld entries plus an OK and a cancel KiDialogKnopf. Each entry pairs a key with a dotted
 * path into LadeprofilKiSicht or ZapfprofilKiSicht, a label and an explanation from KiDialogTexte,
 * a KiParameterTyp and a row of positional arguments. Repeated argument patterns go through small
 * local or partial-class helpers, so call sites only supply what varies. Neither method keeps
 * state, so every call returns a new dialog with new field objects. Zapfprofil appends the lazily
 * yielded entries of ZapfprofilHoehereStufen to its fixed base fields.
 */
using System.Collections.Generic;
using System.Linq;
using KiKern;

namespace WindowsFormsApplication1;

public static partial class KiDialoge
{
    /// <summary>
    /// Builds a new Ladeprofil dialog on each call. Every field path starts with
    /// "LadeprofilKiSicht.", either written in full or prepended by one of the two local helpers
    /// below.
    /// </summary>
    private static KiDialog Ladeprofil()
    {
        // Prepends the view prefix, so "QuellePv" becomes "LadeprofilKiSicht.QuellePv". The type
        // is fixed to KiParameterTyp.Schalter, the unit is null and every later argument is false
        // or null. Call sites therefore pass only key, member name, label and explanation.
        KiDialogFeld Schalter(string name, string pfad, string anzeige, string erl)
        {
            return new KiDialogFeld(name, "LadeprofilKiSicht." + pfad, anzeige, KiParameterTyp.Schalter, erl,
                null, false, null, null, false, false, null, null, null);
        }

        // Builds the text entries of the Grenzfenster[] group. A suffix such as "TagVon" becomes
        // "LadeprofilKiSicht.Grenzfenster[].TagVon". All four entries share LadGrenzfensterErl,
        // WIRKUNGSKENNZEICHEN and true in the seventh and tenth positions. grenzfenster_grenze is
        // written out instead because it is a Zahl entry with unit "kW" and false in those
        // positions.
        KiDialogFeld Grenzfenster(string name, string pfad, string anzeige)
        {
            return new KiDialogFeld(name, "LadeprofilKiSicht.Grenzfenster[]." + pfad, anzeige, KiParameterTyp.Text,
                KiDialogTexte.LadGrenzfensterErl, null, true, null, WIRKUNGSKENNZEICHEN, true, false, null, null, null);
        }

        // Plain numeric entries go through LadeprofilZahlfeld with member name, label, explanation
        // and unit. Its final bool is true only for leistungsgrenze. wirkungsgrad and rang pass an
        // empty unit string, not null. Entries under Standzeiten[] and Grenzfenster[] carry
        // WIRKUNGSKENNZEICHEN in the ninth position. In both groups the Text entries pass true in
        // the seventh and tenth positions and the Zahl entries pass false, with units "km" and
        // "kW". jahressumme follows the same true/true pattern with unit "kWh/a". monatswerte is
        // the only Zahlenreihe entry here and takes its series from KiZahlenreihen.Monate().
        var felder = new KiDialogFeld[]
        {
            new KiDialogFeld("bezeichnung", "LadeprofilKiSicht.Bezeichnung", KiDialogTexte.LadBezeichnungName,
                KiParameterTyp.Text, KiDialogTexte.LadBezeichnungErl, null, true, null, null, false, false, null, null, null),
            LadeprofilZahlfeld("anzahl", "Anzahl", KiDialogTexte.LadAnzahlName, KiDialogTexte.LadAnzahlErl, "Stk.", false),
            LadeprofilZahlfeld("kapazitaet", "Kapazitaet", KiDialogTexte.LadKapazitaetName, KiDialogTexte.LadKapazitaetErl, "kWh", false),
            LadeprofilZahlfeld("verbrauch", "Verbrauch", KiDialogTexte.LadVerbrauchName, KiDialogTexte.LadVerbrauchErl, "kWh/100 km", false),
            LadeprofilZahlfeld("leistung_max", "LeistungMax", KiDialogTexte.LadLeistungMaxName, KiDialogTexte.LadLeistungMaxErl, "kW", false),
            LadeprofilZahlfeld("leistung_min", "LeistungMin", KiDialogTexte.LadLeistungMinName, KiDialogTexte.LadLeistungMinErl, "kW", false),
            LadeprofilZahlfeld("wirkungsgrad", "Wirkungsgrad", KiDialogTexte.LadWirkungsgradName, KiDialogTexte.LadWirkungsgradErl, "", false),
            LadeprofilZahlfeld("leistungsgrenze", "Leistungsgrenze", KiDialogTexte.LadLeistungsgrenzeName, KiDialogTexte.LadLeistungsgrenzeErl, "kW", true),
            new KiDialogFeld("lademodus", "LadeprofilKiSicht.Lademodus", KiDialogTexte.LadModusName,
                KiParameterTyp.Auswahl, KiDialogTexte.LadModusErl, null, false, null, null, false, false, null, null, null),
            LadeprofilZahlfeld("prognoseabschlag", "PrognoseAbschlag", KiDialogTexte.LadAbschlagName, KiDialogTexte.LadAbschlagErl, "%", false),
            LadeprofilZahlfeld("sicherheitszeit", "Sicherheitszeit", KiDialogTexte.LadSicherheitszeitName, KiDialogTexte.LadSicherheitszeitErl, "h", false),
            LadeprofilZahlfeld("reserve", "Reserve", KiDialogTexte.LadReserveName, KiDialogTexte.LadReserveErl, "%", false),
            LadeprofilZahlfeld("sofort", "Sofort", KiDialogTexte.LadSofortName, KiDialogTexte.LadSofortErl, "%", false),
            LadeprofilZahlfeld("ziel", "Ziel", KiDialogTexte.LadZielName, KiDialogTexte.LadZielErl, "%", false),
            LadeprofilZahlfeld("hoechst", "Hoechst", KiDialogTexte.LadHoechstName, KiDialogTexte.LadHoechstErl, "%", false),
            Schalter("quelle_pv", "QuellePv", KiDialogTexte.LadQuellePvName, KiDialogTexte.LadQuellePvErl),
            Schalter("quelle_bhkw", "QuelleBhkw", KiDialogTexte.LadQuelleBhkwName, KiDialogTexte.LadQuelleBhkwErl),
            Schalter("speicher_erlaubt", "SpeicherErlaubt", KiDialogTexte.LadSpeicherName, KiDialogTexte.LadSpeicherErl),
            LadeprofilZahlfeld("rang", "Rang", KiDialogTexte.LadRangName, KiDialogTexte.LadRangErl, "", false),
            new KiDialogFeld("monatswerte", "LadeprofilKiSicht.Monatswerte", KiDialogTexte.LadMonateName,
                KiParameterTyp.Zahlenreihe, KiDialogTexte.LadMonateErl, null, false, null, null, false, false,
                KiZahlenreihen.Monate(), null, null),
            new KiDialogFeld("jahressumme", "LadeprofilKiSicht.Jahressumme", KiDialogTexte.LadJahressummeName,
                KiParameterTyp.Text, KiDialogTexte.LadJahressummeErl, "kWh/a", true, null, null, true, false, null, null, null),
            new KiDialogFeld("standzeit_ankunft", "LadeprofilKiSicht.Standzeiten[].Ankunft", KiDialogTexte.LadAnkunftName,
                KiParameterTyp.Text, KiDialogTexte.LadStandzeitenErl, null, true, null, WIRKUNGSKENNZEICHEN, true, false, null, null, null),
            new KiDialogFeld("standzeit_abfahrt", "LadeprofilKiSicht.Standzeiten[].Abfahrt", KiDialogTexte.LadAbfahrtName,
                KiParameterTyp.Text, KiDialogTexte.LadStandzeitenErl, null, true, null, WIRKUNGSKENNZEICHEN, true, false, null, null, null),
            new KiDialogFeld("standzeit_fahrstrecke", "LadeprofilKiSicht.Standzeiten[].Fahrstrecke", KiDialogTexte.LadFahrstreckeName,
                KiParameterTyp.Zahl, KiDialogTexte.LadStandzeitenErl, "km", false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            Grenzfenster("grenzfenster_tag_von", "TagVon", KiDialogTexte.LadGrenzTagVonName),
            Grenzfenster("grenzfenster_tag_bis", "TagBis", KiDialogTexte.LadGrenzTagBisName),
            Grenzfenster("grenzfenster_stunde_von", "StundeVon", KiDialogTexte.LadGrenzStundeVonName),
            Grenzfenster("grenzfenster_stunde_bis", "StundeBis", KiDialogTexte.LadGrenzStundeBisName),
            new KiDialogFeld("grenzfenster_grenze", "LadeprofilKiSicht.Grenzfenster[].Grenze", KiDialogTexte.LadGrenzGrenzeName,
                KiParameterTyp.Zahl, KiDialogTexte.LadGrenzfensterErl, "kW", false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
        };

        // The same two buttons, keys "ok" and "abbrechen" mapped to "btn_OK" and "btn_Abbrechen",
        // are built again in Zapfprofil. A change to one pair is not carried over to the other.
        var knoepfe = new KiDialogKnopf[]
        {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        };

        // The dialog is keyed "Ladeprofil" with the MaskeLadeprofil title text. It takes the field
        // and button arrays in that order, with null as the last argument.
        return new KiDialog("Ladeprofil", KiDialogTexte.MaskeLadeprofil, felder, knoepfe, null);
    }

    /// <summary>
    /// Builds a new Zapfprofil dialog on each call. Its fields are the fixed base entries followed
    /// by the stage entries from ZapfprofilHoehereStufen.
    /// </summary>
    private static KiDialog Zapfprofil()
    {
        // Every base entry is written out in full. Paths with "Zonen[]" carry WIRKUNGSKENNZEICHEN
        // in the ninth position. zone is the only entry with true in the eleventh position.
        // jahresbedarf repeats the Text pattern of jahressumme in Ladeprofil (true in seventh and
        // tenth positions, here with unit "MWh/a"). messreihe, seed, realisierungen, typtagzone
        // and typtagart pass true in the seventh position, while stufe, zone, ansicht,
        // rechenweg_jahresreihe and typtageweg pass false. realisierungen takes its unit from the
        // text constant ZpgEinheitJahre rather than a literal.
        var grundfelder = new KiDialogFeld[]
        {
            new KiDialogFeld("stufe", "ZapfprofilKiSicht.Stufe", KiDialogTexte.ZpgStufeName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgStufeErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("zone", "ZapfprofilKiSicht.Zone", KiDialogTexte.ZpgZoneName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgZoneErl, null, false, null, null, false, true, null, null, null),
            new KiDialogFeld("zonenname", "ZapfprofilKiSicht.Zonen[].Zonenname", KiDialogTexte.ZpgZonennameName,
                KiParameterTyp.Text, KiDialogTexte.ZpgZonennameErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("nutzungsart", "ZapfprofilKiSicht.Zonen[].Nutzungsart", KiDialogTexte.ZpgNutzungsartName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgNutzungsartErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("bezugsmenge", "ZapfprofilKiSicht.Zonen[].Bezugsmenge", KiDialogTexte.ZpgBezugsmengeName,
                KiParameterTyp.Zahl, KiDialogTexte.ZpgBezugsmengeErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("niveau", "ZapfprofilKiSicht.Zonen[].Niveau", KiDialogTexte.ZpgNiveauName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgNiveauErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null),
            new KiDialogFeld("jahresbedarf", "ZapfprofilKiSicht.Zonen[].Jahresbedarf", KiDialogTexte.ZpgJahresbedarfName,
                KiParameterTyp.Text, KiDialogTexte.ZpgJahresbedarfErl, "MWh/a", true, null, WIRKUNGSKENNZEICHEN, true, false, null, null, null),
            new KiDialogFeld("ansicht", "ZapfprofilKiSicht.Ansicht", KiDialogTexte.ZpgAnsichtName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgAnsichtErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("rechenweg_jahresreihe", "ZapfprofilKiSicht.Rechenweg", KiDialogTexte.ZpgRechenwegName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgRechenwegErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("messreihe", "ZapfprofilKiSicht.Messreihe", KiDialogTexte.ZpgMessreiheName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgMessreiheErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("seed", "ZapfprofilKiSicht.Seed", KiDialogTexte.ZpgSeedName,
                KiParameterTyp.Ganzzahl, KiDialogTexte.ZpgSeedErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("realisierungen", "ZapfprofilKiSicht.Realisierungen", KiDialogTexte.ZpgRealisierungenName,
                KiParameterTyp.Ganzzahl, KiDialogTexte.ZpgRealisierungenErl, KiDialogTexte.ZpgEinheitJahre, true, null, null, false, false, null, null, null),
            new KiDialogFeld("typtageweg", "ZapfprofilKiSicht.Typtageweg", KiDialogTexte.ZpgTyptagewegName,
                KiParameterTyp.Schalter, KiDialogTexte.ZpgTyptagewegErl, null, false, null, null, false, false, null, null, null),
            new KiDialogFeld("typtagzone", "ZapfprofilKiSicht.Typtagzone", KiDialogTexte.ZpgTyptagzoneName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgTyptagzoneErl, null, true, null, null, false, false, null, null, null),
            new KiDialogFeld("typtagart", "ZapfprofilKiSicht.Typtagart", KiDialogTexte.ZpgTyptagartName,
                KiParameterTyp.Auswahl, KiDialogTexte.ZpgTyptagartErl, null, true, null, null, false, false, null, null, null),
        };

        // Built separately from the identical pair in Ladeprofil. Both arrays are needed because
        // each dialog receives its own button instances.
        var knoepfe = new KiDialogKnopf[]
        {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        };

        // Concat appends the lazily produced stage entries after the base entries. ToArray then
        // runs the iterator once, so each stage KiDialogFeld is created exactly once for this
        // dialog and keeps a fixed position. Enumerating the iterator again would create new
        // objects. The key here is "Form_Zapfprofil", with MaskeZapfprofil as the title.
        return new KiDialog("Form_Zapfprofil", KiDialogTexte.MaskeZapfprofil,
            grundfelder.Concat(ZapfprofilHoehereStufen()).ToArray(), knoepfe, null);
    }

    /// <summary>
    /// Yields the fields for higher input stages in display order. The numbers near the end of each
    /// ZapfprofilStufenZahlfeld call vary with the unit: 0d for non-negative quantities, 24d for values given per day in
    /// hours, and 2d for the holiday factor. Pass null to leave a value open, as the temperature
    /// fields do.
    /// </summary>
    private static IEnumerable<KiDialogFeld> ZapfprofilHoehereStufen()
    {
        // The Wohnungen[] entries are written out in full with WIRKUNGSKENNZEICHEN. wohnung_anzahl
        // is a Ganzzahl with false in the seventh position and 1d in the second-to-last position.
        // The following three pass true, with 0d for the Zahl entries and null for the Auswahl
        // entry.
        yield return new KiDialogFeld("wohnung_anzahl", "ZapfprofilKiSicht.Wohnungen[].Anzahl", KiDialogTexte.ZpgWohnungAnzahlName,
            KiParameterTyp.Ganzzahl, KiDialogTexte.ZpgWohnungAnzahlErl, null, false, null, WIRKUNGSKENNZEICHEN, false, false, null, 1d, null);
        // raumzahl and personen differ from anzahl in type (Zahl rather than Ganzzahl) as well as
        // in flag and number.
        yield return new KiDialogFeld("wohnung_raumzahl", "ZapfprofilKiSicht.Wohnungen[].Raumzahl", KiDialogTexte.ZpgWohnungRaumzahlName,
            KiParameterTyp.Zahl, KiDialogTexte.ZpgWohnungRaumzahlErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, 0d, null);
        yield return new KiDialogFeld("wohnung_personen", "ZapfprofilKiSicht.Wohnungen[].Personen", KiDialogTexte.ZpgWohnungPersonenName,
            KiParameterTyp.Zahl, KiDialogTexte.ZpgWohnungPersonenErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, 0d, null);
        // Auswahl entries here pass null for both trailing numbers, unlike the Zahl siblings
        // above.
        yield return new KiDialogFeld("wohnung_ausstattung", "ZapfprofilKiSicht.Wohnungen[].Ausstattung", KiDialogTexte.ZpgWohnungAusstattungName,
            KiParameterTyp.Auswahl, KiDialogTexte.ZpgWohnungAusstattungErl, null, true, null, WIRKUNGSKENNZEICHEN, false, false, null, null, null);
        // ZapfprofilStufenZahlfeld fields take a path suffix, label, explanation, unit and two trailing numbers. The
        // unit may be a text constant, a literal or null.
        yield return ZapfprofilStufenZahlfeld("personen_je_we", "PersonenJeWe", KiDialogTexte.ZpgPersonenJeWeName, KiDialogTexte.ZpgPersonenJeWeErl, KiDialogTexte.ZpgEinheitPersonenJeWe, 0d, null);
        // The unit is given as the literal "m²", while personen_je_we above uses a KiDialogTexte
        // constant.
        yield return ZapfprofilStufenZahlfeld("wohnflaeche_je_we", "WohnflaecheJeWe", KiDialogTexte.ZpgWohnflaecheJeWeName, KiDialogTexte.ZpgWohnflaecheJeWeErl, "m²", 0d, null);
        // ZapfprofilStufenAuswahlfeld fields take a suffix, label, explanation and a flag. Here the flag is false. Further
        // down, unit, limit, position and daily-pattern set pass true.
        yield return ZapfprofilStufenAuswahlfeld("topologie", "Topologie", KiDialogTexte.ZpgTopologieName, KiDialogTexte.ZpgTopologieErl, false);
        // zirkulation_vorhanden passes false for the helper flag, like topologie, kalender,
        // zirk_methode and zeitstruktur.
        yield return ZapfprofilStufenAuswahlfeld("zirkulation_vorhanden", "ZirkulationVorhanden", KiDialogTexte.ZpgZirkulationVorhandenName, KiDialogTexte.ZpgZirkulationVorhandenErl, false);
        yield return ZapfprofilStufenAuswahlfeld("kalender", "Kalender", KiDialogTexte.ZpgKalenderName, KiDialogTexte.ZpgKalenderErl, false);
        // The three holiday fields form one group through ZapfprofilFerienfeld. The first passes
        // EINHEITENKENNZEICHEN in the suffix position instead of a literal member name.
        yield return ZapfprofilFerienfeld("ferien_name", EINHEITENKENNZEICHEN, KiDialogTexte.ZpgFerienNameName);
        // The other two holiday entries pass literal member names, Von and Bis, in the suffix
        // position.
        yield return ZapfprofilFerienfeld("ferien_von", "Von", KiDialogTexte.ZpgFerienVonName);
        yield return ZapfprofilFerienfeld("ferien_bis", "Bis", KiDialogTexte.ZpgFerienBisName);
        // Passing null as the unit gives jahresmesswert no unit text of its own. bedarf_spez below
        // does the same.
        yield return ZapfprofilStufenZahlfeld("jahresmesswert", "Jahresmesswert", KiDialogTexte.ZpgJahresmesswertName, KiDialogTexte.ZpgJahresmesswertErl, null, 0d, null);
        // messwert_einheit and messwert_grenze both pass true for the helper flag.
        yield return ZapfprofilStufenAuswahlfeld("messwert_einheit", "MesswertEinheit", KiDialogTexte.ZpgMesswertEinheitName, KiDialogTexte.ZpgMesswertEinheitErl, true);
        yield return ZapfprofilStufenAuswahlfeld("messwert_grenze", "MesswertGrenze", KiDialogTexte.ZpgMesswertGrenzeName, KiDialogTexte.ZpgMesswertGrenzeErl, true);
        // speicherverlust is a yearly quantity in "kWh/a" with 0d and null as its trailing
        // numbers.
        yield return ZapfprofilStufenZahlfeld("speicherverlust", "Speicherverlust", KiDialogTexte.ZpgSpeicherverlustName, KiDialogTexte.ZpgSpeicherverlustErl, "kWh/a", 0d, null);
        // messwert_quelle and messwert_zeitraum are written out as Text entries directly under
        // ZapfprofilKiSicht, without a collection segment. Both pass true in the seventh position.
        yield return new KiDialogFeld("messwert_quelle", "ZapfprofilKiSicht.MesswertQuelle", KiDialogTexte.ZpgMesswertQuelleName,
            KiParameterTyp.Text, KiDialogTexte.ZpgMesswertQuelleErl, null, true, null, null, false, false, null, null, null);
        yield return new KiDialogFeld("messwert_zeitraum", "ZapfprofilKiSicht.MesswertZeitraum", KiDialogTexte.ZpgMesswertZeitraumName,
            KiParameterTyp.Text, KiDialogTexte.ZpgMesswertZeitraumErl, null, true, null, null, false, false, null, null, null);
        // The holiday factor is the only ZapfprofilStufenZahlfeld value here with 2d as its second number. All other
        // upper values are either 24d or null.
        yield return ZapfprofilStufenZahlfeld("ferienfaktor", "Ferienfaktor", KiDialogTexte.ZpgFerienfaktorName, KiDialogTexte.ZpgFerienfaktorErl, KiDialogTexte.ZpgFerienfaktorEinheit, 0d, 2d);
        // The manual daily demand and charging power both pass 0d and no second number.
        yield return ZapfprofilStufenZahlfeld("tagesbedarf_manuell", "TagesbedarfManuell", KiDialogTexte.ZpgTagesbedarfManuellName, KiDialogTexte.ZpgTagesbedarfManuellErl, "kWh/d", 0d, null);
        yield return ZapfprofilStufenZahlfeld("ladeleistung_manuell", "LadeleistungManuell", KiDialogTexte.ZpgLadeleistungManuellName, KiDialogTexte.ZpgLadeleistungManuellErl, "kW", 0d, null);
        // 24d is paired with unit "h/d" here and for zirk_laufzeit, but with unit "h" for
        // ladefenster_beginn on the next line.
        yield return ZapfprofilStufenZahlfeld("ladefenster", "Ladefenster", KiDialogTexte.ZpgLadefensterName, KiDialogTexte.ZpgLadefensterErl, "h/d", 0d, 24d);
        yield return ZapfprofilStufenZahlfeld("ladefenster_beginn", "LadefensterBeginn", KiDialogTexte.ZpgLadefensterBeginnName, KiDialogTexte.ZpgLadefensterBeginnErl, "h", 0d, 24d);
        // zirk_methode passes false for the helper flag, while zirk_lage further down passes true.
        yield return ZapfprofilStufenAuswahlfeld("zirk_methode", "ZirkMethode", KiDialogTexte.ZpgZirkMethodeName, KiDialogTexte.ZpgZirkMethodeErl, false);
        yield return ZapfprofilStufenZahlfeld("zirk_laenge", "ZirkLaenge", KiDialogTexte.ZpgZirkLaengeName, KiDialogTexte.ZpgZirkLaengeErl, "m", 0d, null);
        yield return ZapfprofilStufenZahlfeld("zirk_verlust", "ZirkVerlust", KiDialogTexte.ZpgZirkVerlustName, KiDialogTexte.ZpgZirkVerlustErl, "W/m", 0d, null);
        // zirk_anteil uses the literal "-" as its unit, not null.
        yield return ZapfprofilStufenZahlfeld("zirk_anteil", "ZirkAnteil", KiDialogTexte.ZpgZirkAnteilName, KiDialogTexte.ZpgZirkAnteilErl, "-", 0d, null);
        yield return ZapfprofilStufenAuswahlfeld("zirk_lage", "ZirkLage", KiDialogTexte.ZpgZirkLageName, KiDialogTexte.ZpgZirkLageErl, true);
        yield return ZapfprofilStufenZahlfeld("zirk_manuell", "ZirkManuell", KiDialogTexte.ZpgZirkManuellName, KiDialogTexte.ZpgZirkManuellErl, "kW", 0d, null);
        // leitungsinhalt is given in litres ("l"), with 0d and null as its trailing numbers.
        yield return ZapfprofilStufenZahlfeld("leitungsinhalt", "Leitungsinhalt", KiDialogTexte.ZpgLeitungsinhaltName, KiDialogTexte.ZpgLeitungsinhaltErl, "l", 0d, null);
        yield return ZapfprofilStufenZahlfeld("bedarf_spez", "BedarfSpez", KiDialogTexte.ZpgBedarfSpezName, KiDialogTexte.ZpgBedarfSpezErl, null, 0d, null);
        yield return ZapfprofilStufenZahlfeld("zapftemperatur", "Zapftemperatur", KiDialogTexte.ZpgZapftemperaturName, KiDialogTexte.ZpgZapftemperaturErl, "°C", null, null);
        yield return ZapfprofilStufenZahlfeld("kaltwasser_mittel", "KaltwasserMittel", KiDialogTexte.ZpgKaltwasserMittelName, KiDialogTexte.ZpgKaltwasserMittelErl, "°C", null, null);
        // The amplitude is in K and passes 0d, while the neighbouring °C temperature entries pass
        // null for both numbers.
        yield return ZapfprofilStufenZahlfeld("kaltwasser_amplitude", "KaltwasserAmplitude", KiDialogTexte.ZpgKaltwasserAmplitudeName, KiDialogTexte.ZpgKaltwasserAmplitudeErl, "K", 0d, null);
        // A Zahlenreihe built from KiZahlenreihen.Monate(). It uses 0d in the second-to-last
        // position, like the stage number fields, and true in the seventh position.
        yield return new KiDialogFeld("auslastungsgang", "ZapfprofilKiSicht.Auslastungsgang", KiDialogTexte.ZpgAuslastungsgangName,
            KiParameterTyp.Zahlenreihe, KiDialogTexte.ZpgAuslastungsgangErl, null, true, null, null, false, false,
            KiZahlenreihen.Monate(), 0d, null);
        // tagesgangsatz passes true for the helper flag.
        yield return ZapfprofilStufenAuswahlfeld("tagesgangsatz", "Tagesgangsatz", KiDialogTexte.ZpgTagesgangsatzName, KiDialogTexte.ZpgTagesgangsatzErl, true);
        // The weekly series takes its series from KiZahlenreihen.Wochentage() rather than the
        // months. Otherwise its arguments match auslastungsgang.
        yield return new KiDialogFeld("wochengang", "ZapfprofilKiSicht.Wochengang", KiDialogTexte.ZpgWochengangName,
            KiParameterTyp.Zahlenreihe, KiDialogTexte.ZpgWochengangErl, null, true, null, null, false, false,
            KiZahlenreihen.Wochentage(), 0d, null);
        // zeitstruktur passes false for the helper flag, like topologie and kalender.
        yield return ZapfprofilStufenAuswahlfeld("zeitstruktur", "Zeitstruktur", KiDialogTexte.ZpgZeitstrukturName, KiDialogTexte.ZpgZeitstrukturErl, false);
        // The design cold-water and storage temperatures pass null for both numbers, like the
        // other °C entries.
        yield return ZapfprofilStufenZahlfeld("kaltwasser_auslegung", "KaltwasserAuslegung", KiDialogTexte.ZpgKaltwasserAuslegungName, KiDialogTexte.ZpgKaltwasserAuslegungErl, "°C", null, null);
        yield return ZapfprofilStufenZahlfeld("speichertemperatur", "Speichertemperatur", KiDialogTexte.ZpgSpeichertemperaturName, KiDialogTexte.ZpgSpeichertemperaturErl, "°C", null, null);
        // zirk_kennwert combines with zirk_flaeche on the next line, in kWh/(m²·a) and m², both
        // with 0d and null.
        yield return ZapfprofilStufenZahlfeld("zirk_kennwert", "ZirkKennwert", KiDialogTexte.ZpgZirkKennwertName, KiDialogTexte.ZpgZirkKennwertErl, "kWh/(m²·a)", 0d, null);
        yield return ZapfprofilStufenZahlfeld("zirk_flaeche", "ZirkFlaeche", KiDialogTexte.ZpgZirkFlaecheName, KiDialogTexte.ZpgZirkFlaecheErl, "m²", 0d, null);
        yield return ZapfprofilStufenZahlfeld("zirk_laufzeit", "ZirkLaufzeit", KiDialogTexte.ZpgZirkLaufzeitName, KiDialogTexte.ZpgZirkLaufzeitErl, "h/d", 0d, 24d);
    }
}
