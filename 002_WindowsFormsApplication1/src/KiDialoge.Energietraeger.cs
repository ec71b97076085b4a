/*
 * Describes five form dialogs as data. Each private factory returns a new KiDialog built from four
 * parts: a form name string, a mask text, an array of KiDialogFeld entries and an array of
 * KiDialogKnopf entries. A field pairs a snake_case key with a dotted path whose left part names a
 * KiSicht class. It also carries a display name and an explanation from KiDialogTexte, a
 * KiParameterTyp, and optional named settings such as Einheit, Abwahl, KannFehlen, Zahlenreihe,
 * Minimum and Maximum. A button pairs a key with a control name such as btn_OK and a caption. The
 * factories share no state, and every call rebuilds its arrays, so each caller gets its own
 * KiDialog instance.
 */
namespace WindowsFormsApplication1;

using KiKern;

public static partial class KiDialoge
{
    /// <summary>
    /// Builds the dialog for "Form_CaseEingabe" with ten fields and the buttons ok and abbrechen.
    /// best_case and worst_case are Doubles marked Abwahl with no unit. The two Nutzungsdauer
    /// fields take their unit from KiDialogTexte.EinheitJahre rather than from a literal string
    /// like the other dialogs. startjahr is the only Int field here. groesse, erwartet and einheit
    /// are marked KannFehlen, and erwartet is the only field that is marked both Abwahl and
    /// KannFehlen. The key einheit recurs in Leistungspreisreihe and Kostenprofil, each time with a
    /// path into that dialog's own KiSicht class.
    /// </summary>
    private static KiDialog CaseEingabe() => new(
        "Form_CaseEingabe",
        KiDialogTexte.MaskeCaseEingabe,
        new[]
        {
            new KiDialogFeld("prozentmodus", "CaseEingabeKiSicht.Prozentmodus",
                KiDialogTexte.CseModusName, KiParameterTyp.Bool, KiDialogTexte.CseModusErl),
            new KiDialogFeld("best_case", "CaseEingabeKiSicht.BestCase",
                KiDialogTexte.CseBestName, KiParameterTyp.Double,
                KiDialogTexte.CseBestErl, Abwahl: true),
            new KiDialogFeld("worst_case", "CaseEingabeKiSicht.WorstCase",
                KiDialogTexte.CseWorstName, KiParameterTyp.Double,
                KiDialogTexte.CseWorstErl, Abwahl: true),
            new KiDialogFeld("best_nutzungsdauer", "CaseEingabeKiSicht.BestNutzungsdauer",
                KiDialogTexte.CseBestDauerName, KiParameterTyp.Double,
                KiDialogTexte.CseBestDauerErl, Einheit: KiDialogTexte.EinheitJahre),
            new KiDialogFeld("worst_nutzungsdauer", "CaseEingabeKiSicht.WorstNutzungsdauer",
                KiDialogTexte.CseWorstDauerName, KiParameterTyp.Double,
                KiDialogTexte.CseWorstDauerErl, Einheit: KiDialogTexte.EinheitJahre),
            new KiDialogFeld("startjahr", "CaseEingabeKiSicht.Startjahr",
                KiDialogTexte.CseJahrName, KiParameterTyp.Int, KiDialogTexte.CseJahrErl),
            new KiDialogFeld("ist_zuschuss", "CaseEingabeKiSicht.IstZuschuss",
                KiDialogTexte.CseZuschussName, KiParameterTyp.Bool, KiDialogTexte.CseZuschussErl),
            new KiDialogFeld("groesse", "CaseEingabeKiSicht.Groesse",
                KiDialogTexte.CseGroesseName, KiParameterTyp.String,
                KiDialogTexte.CseGroesseErl, KannFehlen: true),
            new KiDialogFeld("erwartet", "CaseEingabeKiSicht.Erwartet",
                KiDialogTexte.CseErwartetName, KiParameterTyp.Double,
                KiDialogTexte.CseErwartetErl, Abwahl: true, KannFehlen: true),
            new KiDialogFeld("einheit", "CaseEingabeKiSicht.Einheit",
                KiDialogTexte.CseEinheitName, KiParameterTyp.String,
                KiDialogTexte.CseEinheitErl, KannFehlen: true),
        },
        new[]
        {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });

    /// <summary>
    /// Builds the largest dialog, "Form_Energietraeger", with three buttons, speichern ahead of ok
    /// and abbrechen. It opens with the selection fields suche, energietraeger, stammname and
    /// stammgruppe, all marked Abwahl, and then the price, heating-value and emission fields, with
    /// co2, so2 and nox in g/kWh. Thirteen ct/kWh Doubles follow, each directly followed by a Bool
    /// whose key adds _aktiv and which all share the EtAnteilAktivErl text. strom_umlagen_einzeln
    /// is a lone Bool between them. Keys do not mirror paths, for example
    /// leistungspreis_staffel_unten maps to StaffelPreis1, so a rename on one side must be matched
    /// by hand.
    /// </summary>
    private static KiDialog Energietraeger() => new(
        "Form_Energietraeger",
        KiDialogTexte.MaskeEnergietraeger,
        new[]
        {
            new KiDialogFeld("suche", "EnergietraegerKiSicht.Suche",
                KiDialogTexte.EtSucheName, KiParameterTyp.String,
                KiDialogTexte.EtSucheErl, Abwahl: true),
            new KiDialogFeld("energietraeger", "EnergietraegerKiSicht.Energietraeger",
                KiDialogTexte.EtTraegerName, KiParameterTyp.Choice,
                KiDialogTexte.EtTraegerErl, Abwahl: true),
            new KiDialogFeld("stammname", "EnergietraegerKiSicht.Stammname",
                KiDialogTexte.EtStammnameName, KiParameterTyp.String,
                KiDialogTexte.EtStammnameErl, Abwahl: true),
            new KiDialogFeld("stammgruppe", "EnergietraegerKiSicht.Stammgruppe",
                KiDialogTexte.EtStammgruppeName, KiParameterTyp.Choice,
                KiDialogTexte.EtStammgruppeErl, Abwahl: true),
            new KiDialogFeld("arbeitspreis", "EnergietraegerKiSicht.Arbeitspreis",
                KiDialogTexte.EtArbeitspreisName, KiParameterTyp.Double,
                KiDialogTexte.EtArbeitspreisErl),
            new KiDialogFeld("grundpreis", "EnergietraegerKiSicht.Grundpreis",
                KiDialogTexte.EtGrundpreisName, KiParameterTyp.Double,
                KiDialogTexte.EtGrundpreisErl, Einheit: "€/a"),
            new KiDialogFeld("leistungspreis", "EnergietraegerKiSicht.Leistungspreis",
                KiDialogTexte.EtLeistungspreisName, KiParameterTyp.Double,
                KiDialogTexte.EtLeistungspreisErl),
            new KiDialogFeld("leistungspreis_monatlich", "EnergietraegerKiSicht.LeistungspreisMonatlich",
                KiDialogTexte.EtLpModusName, KiParameterTyp.Bool,
                KiDialogTexte.EtLpModusErl),
            new KiDialogFeld("leistungspreis_staffelgrenze", "EnergietraegerKiSicht.StaffelGrenze",
                KiDialogTexte.EtStaffelGrenzeName, KiParameterTyp.Double,
                KiDialogTexte.EtStaffelGrenzeErl, Einheit: "kW",
                Abwahl: true),
            new KiDialogFeld("leistungspreis_staffel_unten", "EnergietraegerKiSicht.StaffelPreis1",
                KiDialogTexte.EtStaffelPreis1Name, KiParameterTyp.Double,
                KiDialogTexte.EtStaffelPreis1Erl, Einheit: "€/(kW·a)",
                Abwahl: true),
            new KiDialogFeld("leistungspreis_staffel_oben", "EnergietraegerKiSicht.StaffelPreis2",
                KiDialogTexte.EtStaffelPreis2Name, KiParameterTyp.Double,
                KiDialogTexte.EtStaffelPreis2Erl, Einheit: "€/(kW·a)",
                Abwahl: true),
            new KiDialogFeld("heizwert", "EnergietraegerKiSicht.Heizwert",
                KiDialogTexte.EtHeizwertName, KiParameterTyp.Double,
                KiDialogTexte.EtHeizwertErl),
            new KiDialogFeld("brennwert", "EnergietraegerKiSicht.Brennwert",
                KiDialogTexte.EtBrennwertName, KiParameterTyp.Double,
                KiDialogTexte.EtBrennwertErl),
            new KiDialogFeld("preisbasis", "EnergietraegerKiSicht.Preisbasis",
                KiDialogTexte.EtPreisbasisName, KiParameterTyp.Choice,
                KiDialogTexte.EtPreisbasisErl, Abwahl: true),
            new KiDialogFeld("basiseinheit", "EnergietraegerKiSicht.Basiseinheit",
                KiDialogTexte.EtBasiseinheitName, KiParameterTyp.String,
                KiDialogTexte.EtBasiseinheitErl, Abwahl: true, KannFehlen: true),
            new KiDialogFeld("effektivpreis", "EnergietraegerKiSicht.Effektivpreis",
                KiDialogTexte.EtEffektivName, KiParameterTyp.String,
                KiDialogTexte.EtEffektivErl, Abwahl: true, KannFehlen: true),
            new KiDialogFeld("gueltig_ab", "EnergietraegerKiSicht.GueltigAb",
                KiDialogTexte.EtGueltigAbName, KiParameterTyp.String,
                KiDialogTexte.EtGueltigAbErl, Abwahl: true),
            new KiDialogFeld("emissionen_als_co2e", "EnergietraegerKiSicht.EmissionenAlsCo2e",
                KiDialogTexte.EtModusName, KiParameterTyp.Bool, KiDialogTexte.EtModusErl),
            new KiDialogFeld("co2", "EnergietraegerKiSicht.Co2",
                KiDialogTexte.EtCo2Name, KiParameterTyp.Double,
                KiDialogTexte.EtCo2Erl, Einheit: "g/kWh"),
            new KiDialogFeld("so2", "EnergietraegerKiSicht.So2",
                KiDialogTexte.EtSo2Name, KiParameterTyp.Double,
                KiDialogTexte.EtSo2Erl, Einheit: "g/kWh"),
            new KiDialogFeld("nox", "EnergietraegerKiSicht.Nox",
                KiDialogTexte.EtNoxName, KiParameterTyp.Double,
                KiDialogTexte.EtNoxErl, Einheit: "g/kWh"),
            new KiDialogFeld("strom_beschaffung", "EnergietraegerKiSicht.StromBeschaffung",
                KiDialogTexte.EtStromBeschaffungName, KiParameterTyp.Double,
                KiDialogTexte.EtStromBeschaffungErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_beschaffung_aktiv", "EnergietraegerKiSicht.StromBeschaffungAktiv",
                KiDialogTexte.EtStromBeschaffungAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("strom_vertrieb", "EnergietraegerKiSicht.StromVertrieb",
                KiDialogTexte.EtStromVertriebName, KiParameterTyp.Double,
                KiDialogTexte.EtStromVertriebErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_vertrieb_aktiv", "EnergietraegerKiSicht.StromVertriebAktiv",
                KiDialogTexte.EtStromVertriebAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("strom_netzentgelt", "EnergietraegerKiSicht.StromNetzentgelt",
                KiDialogTexte.EtStromNetzName, KiParameterTyp.Double,
                KiDialogTexte.EtStromNetzErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_netzentgelt_aktiv", "EnergietraegerKiSicht.StromNetzentgeltAktiv",
                KiDialogTexte.EtStromNetzAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("stromsteuer", "EnergietraegerKiSicht.Stromsteuer",
                KiDialogTexte.EtStromsteuerName, KiParameterTyp.Double,
                KiDialogTexte.EtStromsteuerErl, Einheit: "ct/kWh"),
            new KiDialogFeld("stromsteuer_aktiv", "EnergietraegerKiSicht.StromsteuerAktiv",
                KiDialogTexte.EtStromsteuerAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("strom_konzession", "EnergietraegerKiSicht.StromKonzession",
                KiDialogTexte.EtStromKonzessionName, KiParameterTyp.Double,
                KiDialogTexte.EtStromKonzessionErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_konzession_aktiv", "EnergietraegerKiSicht.StromKonzessionAktiv",
                KiDialogTexte.EtStromKonzessionAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("strom_umlagen", "EnergietraegerKiSicht.StromUmlagen",
                KiDialogTexte.EtStromUmlagenName, KiParameterTyp.Double,
                KiDialogTexte.EtStromUmlagenErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_umlagen_aktiv", "EnergietraegerKiSicht.StromUmlagenAktiv",
                KiDialogTexte.EtStromUmlagenAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("strom_umlagen_einzeln", "EnergietraegerKiSicht.StromUmlagenEinzeln",
                KiDialogTexte.EtStromEinzelnName, KiParameterTyp.Bool,
                KiDialogTexte.EtStromEinzelnErl),
            new KiDialogFeld("strom_umlage_kwkg", "EnergietraegerKiSicht.StromUmlageKwkg",
                KiDialogTexte.EtStromKwkgName, KiParameterTyp.Double,
                KiDialogTexte.EtStromKwkgErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_umlage_kwkg_aktiv", "EnergietraegerKiSicht.StromUmlageKwkgAktiv",
                KiDialogTexte.EtStromKwkgAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("strom_umlage_offshore", "EnergietraegerKiSicht.StromUmlageOffshore",
                KiDialogTexte.EtStromOffshoreName, KiParameterTyp.Double,
                KiDialogTexte.EtStromOffshoreErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_umlage_offshore_aktiv", "EnergietraegerKiSicht.StromUmlageOffshoreAktiv",
                KiDialogTexte.EtStromOffshoreAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("strom_umlage_stromnev", "EnergietraegerKiSicht.StromUmlageStromNev",
                KiDialogTexte.EtStromNevName, KiParameterTyp.Double,
                KiDialogTexte.EtStromNevErl, Einheit: "ct/kWh"),
            new KiDialogFeld("strom_umlage_stromnev_aktiv", "EnergietraegerKiSicht.StromUmlageStromNevAktiv",
                KiDialogTexte.EtStromNevAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("brennstoff_energiesteuer", "EnergietraegerKiSicht.BrennstoffEnergiesteuer",
                KiDialogTexte.EtBsEnergiesteuerName, KiParameterTyp.Double,
                KiDialogTexte.EtBsEnergiesteuerErl, Einheit: "ct/kWh"),
            new KiDialogFeld("brennstoff_energiesteuer_aktiv", "EnergietraegerKiSicht.BrennstoffEnergiesteuerAktiv",
                KiDialogTexte.EtBsEnergiesteuerAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("brennstoff_co2", "EnergietraegerKiSicht.BrennstoffCo2",
                KiDialogTexte.EtBsCo2Name, KiParameterTyp.Double,
                KiDialogTexte.EtBsCo2Erl, Einheit: "ct/kWh"),
            new KiDialogFeld("brennstoff_co2_aktiv", "EnergietraegerKiSicht.BrennstoffCo2Aktiv",
                KiDialogTexte.EtBsCo2AktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("brennstoff_netzentgelt", "EnergietraegerKiSicht.BrennstoffNetzentgelt",
                KiDialogTexte.EtBsNetzName, KiParameterTyp.Double,
                KiDialogTexte.EtBsNetzErl, Einheit: "ct/kWh"),
            new KiDialogFeld("brennstoff_netzentgelt_aktiv", "EnergietraegerKiSicht.BrennstoffNetzentgeltAktiv",
                KiDialogTexte.EtBsNetzAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
            new KiDialogFeld("brennstoff_vertrieb", "EnergietraegerKiSicht.BrennstoffVertrieb",
                KiDialogTexte.EtBsVertriebName, KiParameterTyp.Double,
                KiDialogTexte.EtBsVertriebErl, Einheit: "ct/kWh"),
            new KiDialogFeld("brennstoff_vertrieb_aktiv", "EnergietraegerKiSicht.BrennstoffVertriebAktiv",
                KiDialogTexte.EtBsVertriebAktivName, KiParameterTyp.Bool,
                KiDialogTexte.EtAnteilAktivErl),
        },
        new[]
        {
            new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });

    /// <summary>
    /// Builds the variant dialog under the form name "Form_Kosten_Auswahl", which does not follow
    /// the Form_ plus method name pattern of the other factories, so the form must be looked up by
    /// that string. It has two fields, both marked Abwahl: a Choice named energietraeger and a
    /// String named variantenname. The energietraeger key is the same as in the Energietraeger
    /// dialog, but its path points into EnergietraegerVarianteKiSicht, so the two entries stay
    /// separate. The buttons are the usual ok and abbrechen.
    /// </summary>
    private static KiDialog EnergietraegerVariante() => new(
        "Form_Kosten_Auswahl",
        KiDialogTexte.MaskeEnergietraegerVariante,
        new[]
        {
            new KiDialogFeld("energietraeger", "EnergietraegerVarianteKiSicht.Energietraeger",
                KiDialogTexte.EtvTraegerName, KiParameterTyp.Choice,
                KiDialogTexte.EtvTraegerErl, Abwahl: true),
            new KiDialogFeld("variantenname", "EnergietraegerVarianteKiSicht.Variantenname",
                KiDialogTexte.EtvNameName, KiParameterTyp.String,
                KiDialogTexte.EtvNameErl, Abwahl: true),
        },
        new[]
        {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });

    /// <summary>
    /// Builds "Form_LeistungspreisReihe", whose confirm button is uebernehmen with btn_Uebernehmen
    /// rather than ok. monatssaetze is a DoubleSequence laid out by KiZahlenreihen.Monate(). It is
    /// the only field in this document that sets Minimum and Maximum, to 0 and 100000. Its unit is
    /// €/(kW·Monat), a monthly rate, while the Energietraeger staffel prices use the yearly
    /// €/(kW·a). jahr is an Int marked Abwahl. einheit and kontext are Strings marked both Abwahl
    /// and KannFehlen.
    /// </summary>
    private static KiDialog Leistungspreisreihe() => new(
        "Form_LeistungspreisReihe",
        KiDialogTexte.MaskeLeistungspreisreihe,
        new[]
        {
            new KiDialogFeld("jahr", "LeistungspreisReiheKiSicht.Jahr",
                KiDialogTexte.LprJahrName, KiParameterTyp.Int,
                KiDialogTexte.LprJahrErl, Abwahl: true),
            new KiDialogFeld("einheit", "LeistungspreisReiheKiSicht.Einheit",
                KiDialogTexte.LprEinheitName, KiParameterTyp.String,
                KiDialogTexte.LprEinheitErl,
                Abwahl: true, KannFehlen: true),
            new KiDialogFeld("kontext", "LeistungspreisReiheKiSicht.Kontext",
                KiDialogTexte.LprKontextName, KiParameterTyp.String,
                KiDialogTexte.LprKontextErl, Abwahl: true, KannFehlen: true),
            new KiDialogFeld("monatssaetze", "LeistungspreisReiheKiSicht.Monatssaetze",
                KiDialogTexte.LprMonatssaetzeName, KiParameterTyp.DoubleSequence,
                KiDialogTexte.LprMonatssaetzeErl, Einheit: "€/(kW·Monat)",
                Zahlenreihe: KiZahlenreihen.Monate(), Minimum: 0,
                Maximum: 100000),
        },
        new[]
        {
            new KiDialogKnopf("uebernehmen", "btn_Uebernehmen", KiDialogTexte.KnopfUebernehmen),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });

    /// <summary>
    /// Builds "Form_Kostenprofil" with two DoubleSequence fields, both in ct/kWh. monatswerte uses
    /// KiZahlenreihen.Monate() and wochenwerte uses KiZahlenreihen.Wochenstunden(). Unlike
    /// monatssaetze in Leistungspreisreihe, neither sequence sets Minimum or Maximum. bezeichner
    /// (String), wochentag (Choice) and einheit (String) are all marked Abwahl, and only einheit is
    /// also marked KannFehlen. The buttons are ok and abbrechen with the same control names as in
    /// CaseEingabe.
    /// </summary>
    private static KiDialog Kostenprofil() => new(
        "Form_Kostenprofil",
        KiDialogTexte.MaskeKostenprofil,
        new[]
        {
            new KiDialogFeld("bezeichner", "KostenprofilKiSicht.Bezeichner",
                KiDialogTexte.KprBezeichnerName, KiParameterTyp.String,
                KiDialogTexte.KprBezeichnerErl, Abwahl: true),
            new KiDialogFeld("wochentag", "KostenprofilKiSicht.Wochentag",
                KiDialogTexte.KprWochentagName, KiParameterTyp.Choice,
                KiDialogTexte.KprWochentagErl, Abwahl: true),
            new KiDialogFeld("einheit", "KostenprofilKiSicht.Einheit",
                KiDialogTexte.KprEinheitName, KiParameterTyp.String,
                KiDialogTexte.KprEinheitErl,
                Abwahl: true, KannFehlen: true),
            new KiDialogFeld("monatswerte", "KostenprofilKiSicht.Monatswerte",
                KiDialogTexte.KprMonatswerteName, KiParameterTyp.DoubleSequence,
                KiDialogTexte.KprMonatswerteErl, Einheit: "ct/kWh",
                Zahlenreihe: KiZahlenreihen.Monate()),
            new KiDialogFeld("wochenwerte", "KostenprofilKiSicht.Wochenwerte",
                KiDialogTexte.KprWochenwerteName, KiParameterTyp.DoubleSequence,
                KiDialogTexte.KprWochenwerteErl, Einheit: "ct/kWh",
                Zahlenreihe: KiZahlenreihen.Wochenstunden()),
        },
        new[]
        {
            new KiDialogKnopf("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });
}
