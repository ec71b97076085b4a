/*
 * Defines two dialog descriptions for the partial class KiDialoge: one for Rueckkuehlwerk and one
 * for Kaeltemittel. Each private static method returns a new KiDialog made of a name, a title
 * taken from KiDialogTexte, and an ordered array of KiDialogFeld entries; Rueckkuehlwerk also
 * passes an array of KiDialogKnopf buttons. Each field pairs a lowercase key with a dotted path
 * that starts with the KiSicht class name for that mask, display and explanation texts, a
 * KiParameterTyp, and optional named limits and flags. Both methods are private, so only code
 * inside KiDialoge can reach them. No state is shared between the two methods.
 */
using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Sammlung der KiDialoge: Beschreibungen der Masken mit ihren Feldern
    /// und Knöpfen.
    /// </summary>
    public static partial class KiDialoge
    {
        // RÜCKKÜHLWERK
        private static KiDialog Rueckkuehlwerk()
        {
            // The field order is fixed by the array, and only the first field, "rueckkuehlwerk",
            // sets recordMarkierung. Limits are passed only where needed and sometimes on one side
            // only: annaeherung_nenn is bounded 0 to 30 in K, befeuchtung_ab -30 to 50 in °C, and
            // ventilator_drehzahl_min, befeuchtung_wirkungsgrad and drift_anteil 0 to 1.
            // ventilator_nenn sets only a lower bound of 0 and ventilator_stufen only 2, while
            // verdunstung_faktor sets only an upper bound of 3 and eindickung 20. kannLeer is set
            // to false for bezeichner, set to true for four fields, and left out for all others.
            // The last entry comes from Ladestandfeld, which gets the "RueckkuehlwerkKiSicht."
            // prefix with its trailing dot, matching the other paths. Save and close buttons are
            // bound to "btn_Speichern" and "btn_Beenden".
            return new KiDialog(
                name: "Rueckkuehlwerk",
                titel: KiDialogTexte.MaskeRueckkuehlwerk,
                felder: new KiDialogFeld[]
                {
                    new KiDialogFeld("rueckkuehlwerk",
                        "RueckkuehlwerkKiSicht.Rueckkuehlwerk",
                        KiDialogTexte.RkwSatzName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.RkwSatzErl,
                        recordMarkierung: true),
                    new KiDialogFeld("bezeichner",
                        "RueckkuehlwerkKiSicht.Bezeichner",
                        KiDialogTexte.RkwBezeichnerName, KiParameterTyp.Textzahl,
                        KiDialogTexte.RkwBezeichnerErl, kannLeer: false),
                    new KiDialogFeld("beschreibung",
                        "RueckkuehlwerkKiSicht.Beschreibung",
                        KiDialogTexte.RkwBeschreibungName, KiParameterTyp.Textzahl,
                        KiDialogTexte.RkwBeschreibungErl, kannLeer: true),
                    new KiDialogFeld("bauart",
                        "RueckkuehlwerkKiSicht.Bauart",
                        KiDialogTexte.RkwBauartName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.RkwBauartErl),
                    new KiDialogFeld("nennleistung",
                        "RueckkuehlwerkKiSicht.Nennleistung",
                        KiDialogTexte.RkwNennleistungName, KiParameterTyp.Zahl,
                        KiDialogTexte.RkwNennleistungErl, einheit: "kW"),
                    new KiDialogFeld("annaeherung_nenn",
                        "RueckkuehlwerkKiSicht.AnnaeherungNenn",
                        KiDialogTexte.RkwAnnaeherungNennName, KiParameterTyp.Zahl,
                        KiDialogTexte.RkwAnnaeherungNennErl,
                        einheit: "K", von: 0, bis: 30),
                    new KiDialogFeld("annaeherung_weg",
                        "RueckkuehlwerkKiSicht.AnnaeherungWeg",
                        KiDialogTexte.RkwAnnaeherungWegName,
                        KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.RkwAnnaeherungWegErl),
                    new KiDialogFeld("ventilator_nenn",
                        "RueckkuehlwerkKiSicht.VentilatorNenn",
                        KiDialogTexte.RkwVentilatorNennName, KiParameterTyp.Zahl,
                        KiDialogTexte.RkwVentilatorNennErl,
                        einheit: "kW", kannLeer: true, von: 0),
                    new KiDialogFeld("ventilator_regelung",
                        "RueckkuehlwerkKiSicht.VentilatorRegelung",
                        KiDialogTexte.RkwVentilatorRegelungName,
                        KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.RkwVentilatorRegelungErl),
                    new KiDialogFeld("ventilator_stufen",
                        "RueckkuehlwerkKiSicht.VentilatorStufen",
                        KiDialogTexte.RkwVentilatorStufenName,
                        KiParameterTyp.Sonderzahl,
                        KiDialogTexte.RkwVentilatorStufenErl,
                        kannLeer: true, von: 2),
                    new KiDialogFeld("ventilator_drehzahl_min",
                        "RueckkuehlwerkKiSicht.VentilatorDrehzahlMin",
                        KiDialogTexte.RkwVentilatorDrehzahlMinName,
                        KiParameterTyp.Zahl,
                        KiDialogTexte.RkwVentilatorDrehzahlMinErl,
                        von: 0, bis: 1),
                    new KiDialogFeld("befeuchtung_wirkungsgrad",
                        "RueckkuehlwerkKiSicht.BefeuchtungWirkungsgrad",
                        KiDialogTexte.RkwBefeuchtungWirkungsgradName,
                        KiParameterTyp.Zahl,
                        KiDialogTexte.RkwBefeuchtungWirkungsgradErl,
                        von: 0, bis: 1),
                    new KiDialogFeld("befeuchtung_ab",
                        "RueckkuehlwerkKiSicht.BefeuchtungAb",
                        KiDialogTexte.RkwBefeuchtungAbName, KiParameterTyp.Zahl,
                        KiDialogTexte.RkwBefeuchtungAbErl, einheit: "°C",
                        von: -30, bis: 50),
                    new KiDialogFeld("verdunstung_faktor",
                        "RueckkuehlwerkKiSicht.VerdunstungFaktor",
                        KiDialogTexte.RkwVerdunstungFaktorName,
                        KiParameterTyp.Zahl,
                        KiDialogTexte.RkwVerdunstungFaktorErl, bis: 3),
                    new KiDialogFeld("eindickung",
                        "RueckkuehlwerkKiSicht.Eindickung",
                        KiDialogTexte.RkwEindickungName, KiParameterTyp.Zahl,
                        KiDialogTexte.RkwEindickungErl, bis: 20),
                    new KiDialogFeld("drift_anteil",
                        "RueckkuehlwerkKiSicht.DriftAnteil",
                        KiDialogTexte.RkwDriftAnteilName, KiParameterTyp.Zahl,
                        KiDialogTexte.RkwDriftAnteilErl, von: 0, bis: 1),
                    new KiDialogFeld("freikuehlung_schaltung",
                        "RueckkuehlwerkKiSicht.FreikuehlungSchaltung",
                        KiDialogTexte.RkwFreikuehlungSchaltungName,
                        KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.RkwFreikuehlungSchaltungErl,
                        kannLeer: true),
                    Ladestandfeld("RueckkuehlwerkKiSicht.")
                },
                knoepfe: new[]
                {
                    new KiDialogKnopf("speichern", "btn_Speichern",
                        KiDialogTexte.KnopfSpeichern),
                    new KiDialogKnopf("beenden", "btn_Beenden",
                        KiDialogTexte.KnopfBeenden)
                });
        }

        // KÄLTEMITTEL
        private static KiDialog Kaeltemittel()
        {
            // Follows the same pattern as Rueckkuehlwerk with "KaeltemittelKiSicht." paths, but it
            // passes no knoepfe argument and adds no Ladestandfeld entry. The first field,
            // "kaeltemittel", again carries recordMarkierung, and "code" is the only field that
            // sets kannLeer to false. The only numeric limit in this mask is a lower bound of 0 on
            // gwp. The field sortierung uses KiParameterTyp.Sonderzahl with no limits. The
            // remaining fields use Zahlenreihe or Textzahl without extra flags.
            return new KiDialog(
                name: "Kaeltemittel",
                titel: KiDialogTexte.MaskeKaeltemittel,
                felder: new KiDialogFeld[]
                {
                    new KiDialogFeld("kaeltemittel",
                        "KaeltemittelKiSicht.Kaeltemittel",
                        KiDialogTexte.KmtSatzName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.KmtSatzErl, recordMarkierung: true),
                    new KiDialogFeld("code",
                        "KaeltemittelKiSicht.Code",
                        KiDialogTexte.KmtCodeName, KiParameterTyp.Textzahl,
                        KiDialogTexte.KmtCodeErl, kannLeer: false),
                    new KiDialogFeld("bezeichnung",
                        "KaeltemittelKiSicht.Bezeichnung",
                        KiDialogTexte.KmtBezeichnungName, KiParameterTyp.Textzahl,
                        KiDialogTexte.KmtBezeichnungErl),
                    new KiDialogFeld("gruppe",
                        "KaeltemittelKiSicht.Gruppe",
                        KiDialogTexte.KmtGruppeName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.KmtGruppeErl),
                    new KiDialogFeld("gwp",
                        "KaeltemittelKiSicht.Gwp",
                        KiDialogTexte.KmtGwpName, KiParameterTyp.Zahl,
                        KiDialogTexte.KmtGwpErl, von: 0),
                    new KiDialogFeld("gwp_quelle",
                        "KaeltemittelKiSicht.GwpQuelle",
                        KiDialogTexte.KmtGwpQuelleName, KiParameterTyp.Textzahl,
                        KiDialogTexte.KmtGwpQuelleErl),
                    new KiDialogFeld("f_gas",
                        "KaeltemittelKiSicht.FGas",
                        KiDialogTexte.KmtFGasName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.KmtFGasErl),
                    new KiDialogFeld("natuerlich",
                        "KaeltemittelKiSicht.Natuerlich",
                        KiDialogTexte.KmtNatuerlichName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.KmtNatuerlichErl),
                    new KiDialogFeld("sicherheitsgruppe",
                        "KaeltemittelKiSicht.Sicherheitsgruppe",
                        KiDialogTexte.KmtSicherheitName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.KmtSicherheitErl),
                    new KiDialogFeld("pfas_status",
                        "KaeltemittelKiSicht.Pfas",
                        KiDialogTexte.KmtPfasName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.KmtPfasErl),
                    new KiDialogFeld("status",
                        "KaeltemittelKiSicht.Status",
                        KiDialogTexte.KmtStatusName, KiParameterTyp.Zahlenreihe,
                        KiDialogTexte.KmtStatusErl),
                    new KiDialogFeld("quelle",
                        "KaeltemittelKiSicht.Quelle",
                        KiDialogTexte.KmtQuelleName, KiParameterTyp.Textzahl,
                        KiDialogTexte.KmtQuelleErl),
                    new KiDialogFeld("sortierung",
                        "KaeltemittelKiSicht.Sortierung",
                        KiDialogTexte.KmtSortierungName, KiParameterTyp.Sonderzahl,
                        KiDialogTexte.KmtSortierungErl)
                });
        }

    }
}
