/*
 * Describes the dialog for the refrigeration-machine catalog as data rather than designer code.
 * The result is a KiDialog holding: an identifier; a mask title from KiDialogTexte; an ordered
 * array of field definitions, covering base data, part-load curve values, characteristic points,
 * sorption data, R744 data and free-cooling data; and two buttons. Each field pairs a short key
 * with a dotted path into KaeltemaschineKatalogKiSicht, a label text, a parameter type and an
 * explanation text. A field may also carry a unit, an optional flag, the distinguishing key
 * "Nummer" for paths containing "[]", and numeric minimum and maximum bounds.
 */
using KiKern;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Dialog-Definitionen (Best-Practice: deklarativ statt Form1.Designer.cs).
    /// Mehrsprachigkeit: Bezeichnungen ueber <see cref="KiDialogTexte"/> an einer Stelle.
    /// </summary>
    public static partial class KiDialoge
    {
        /// <summary>
        /// Expression-bodied and private, so every call builds a fresh KiDialog and its arrays.
        /// Bounds are written as literals. For example, "mindestteillast" in "%" spans 0 to 100,
        /// "teillastkurve_lastgrad_min" and "taktverlustfaktor_cd" span 0 to 1, and
        /// "r744_ejektor_wirkungsgrad" spans 0.05 to 0.5. Several fields share one explanation
        /// text, such as R744FeldErl, SokGrenzeErl and SokSpreizungErl. These fields do not pass
        /// istOptional: true: "bezeichner", the two required characteristic-point temperatures, and
        /// both R744 boolean fields. The first field sets its flags positionally instead. The
        /// buttons tie the keys "speichern" and "beenden" to the control names "btn_Speichern" and
        /// "btn_Beenden".
        /// </summary>
        private static KiDialog KaeltemaschineKatalog() =>
            new KiDialog(
                "KaeltemaschineKatalog",
                KiDialogTexte.MaskeKaeltemaschineKatalog,
                new KiDialogFeld[]
                {
                    new KiDialogFeld("kaeltemaschine", "KaeltemaschineKatalogKiSicht.Kaeltemaschine", KiDialogTexte.KmGeraetName, KiParameterTyp.DProzess, KiDialogTexte.KmGeraetErl, null, true, null, null, false, true),
                    new KiDialogFeld("bezeichner", "KaeltemaschineKatalogKiSicht.Bezeichner", KiDialogTexte.KmBezeichnerName, KiParameterTyp.DString, KiDialogTexte.KmBezeichnerErl),
                    new KiDialogFeld("firma", "KaeltemaschineKatalogKiSicht.Firma", KiDialogTexte.KmFirmaName, KiParameterTyp.DString, KiDialogTexte.KmFirmaErl, istOptional: true),
                    new KiDialogFeld("typ", "KaeltemaschineKatalogKiSicht.Typ", KiDialogTexte.KmTypName, KiParameterTyp.DString, KiDialogTexte.KmTypErl, istOptional: true),
                    new KiDialogFeld("beschreibung", "KaeltemaschineKatalogKiSicht.Beschreibung", KiDialogTexte.KmBeschreibungName, KiParameterTyp.DString, KiDialogTexte.KmBeschreibungErl, istOptional: true),
                    new KiDialogFeld("nennkaelteleistung", "KaeltemaschineKatalogKiSicht.Nennkaelteleistung", KiDialogTexte.KmNennkaelteleistungName, KiParameterTyp.DDouble, KiDialogTexte.KmNennkaelteleistungErl, "kW", istOptional: true, minimum: 0),
                    new KiDialogFeld("nenn_eer", "KaeltemaschineKatalogKiSicht.NennEer", KiDialogTexte.KmNennEerName, KiParameterTyp.DDouble, KiDialogTexte.KmNennEerErl, istOptional: true, minimum: 0),
                    new KiDialogFeld("kaeltemittel", "KaeltemaschineKatalogKiSicht.Kaeltemittel", KiDialogTexte.KmKaeltemittelName, KiParameterTyp.DProzess, KiDialogTexte.KmKaeltemittelErl, istOptional: true),
                    new KiDialogFeld("rueckkuehlart", "KaeltemaschineKatalogKiSicht.Rueckkuehlart", KiDialogTexte.KmRueckkuehlartName, KiParameterTyp.DProzess, KiDialogTexte.KmRueckkuehlartErl, istOptional: true),
                    new KiDialogFeld("mindestteillast", "KaeltemaschineKatalogKiSicht.Mindestteillast", KiDialogTexte.KmMindestteillastName, KiParameterTyp.DDouble, KiDialogTexte.KmMindestteillastErl, "%", istOptional: true, minimum: 0, maximum: 100),
                    new KiDialogFeld("hilfsstrom", "KaeltemaschineKatalogKiSicht.Hilfsstrom", KiDialogTexte.KmHilfsstromName, KiParameterTyp.DDouble, KiDialogTexte.KmHilfsstromErl, "kW", istOptional: true, minimum: 0),
                    new KiDialogFeld("kaltwasser_min", "KaeltemaschineKatalogKiSicht.KaltwasserMin", KiDialogTexte.KmKaltwasserMinName, KiParameterTyp.DDouble, KiDialogTexte.KmKaltwasserMinErl, "°C", istOptional: true),
                    new KiDialogFeld("geraeteart", "KaeltemaschineKatalogKiSicht.Geraeteart", KiDialogTexte.KmGeraeteartName, KiParameterTyp.DProzess, KiDialogTexte.KmGeraeteartErl, istOptional: true),
                    new KiDialogFeld("kaeltemittel_gwp", "KaeltemaschineKatalogKiSicht.Gwp", KiDialogTexte.KmGwpName, KiParameterTyp.DDouble, KiDialogTexte.KmGwpErl, istOptional: true, minimum: 0, maximum: 30000),
                    new KiDialogFeld("kaeltemittel_fuellmenge", "KaeltemaschineKatalogKiSicht.Fuellmenge", KiDialogTexte.KmFuellmengeName, KiParameterTyp.DDouble, KiDialogTexte.KmFuellmengeErl, istOptional: true, minimum: 0, maximum: 10000),
                    new KiDialogFeld("saisonkennzahl_art", "KaeltemaschineKatalogKiSicht.SaisonArt", KiDialogTexte.KmSaisonArtName, KiParameterTyp.DProzess, KiDialogTexte.KmSaisonArtErl, istOptional: true),
                    new KiDialogFeld("saisonkennzahl", "KaeltemaschineKatalogKiSicht.Saisonkennzahl", KiDialogTexte.KmSaisonkennzahlName, KiParameterTyp.DDouble, KiDialogTexte.KmSaisonkennzahlErl, istOptional: true, minimum: 0),
                    new KiDialogFeld("teillast_weg", "KaeltemaschineKatalogKiSicht.TeillastWeg", KiDialogTexte.KmTeillastWegName, KiParameterTyp.DProzess, KiDialogTexte.KmTeillastWegErl, istOptional: true),
                    new KiDialogFeld("verdichterregelung", "KaeltemaschineKatalogKiSicht.Verdichterregelung", KiDialogTexte.KmVerdichterregelungName, KiParameterTyp.DProzess, KiDialogTexte.KmVerdichterregelungErl, istOptional: true),
                    new KiDialogFeld("teillastkurve_a", "KaeltemaschineKatalogKiSicht.KurveA", KiDialogTexte.KmKurveAName, KiParameterTyp.DDouble, KiDialogTexte.KmKurveAErl, istOptional: true, minimum: -1, maximum: 2),
                    new KiDialogFeld("teillastkurve_b", "KaeltemaschineKatalogKiSicht.KurveB", KiDialogTexte.KmKurveBName, KiParameterTyp.DDouble, KiDialogTexte.KmKurveBErl, istOptional: true, minimum: -2, maximum: 3),
                    new KiDialogFeld("teillastkurve_c", "KaeltemaschineKatalogKiSicht.KurveC", KiDialogTexte.KmKurveCName, KiParameterTyp.DDouble, KiDialogTexte.KmKurveCErl, istOptional: true, minimum: -2, maximum: 3),
                    new KiDialogFeld("teillastkurve_lastgrad_min", "KaeltemaschineKatalogKiSicht.KurveLastgradMin", KiDialogTexte.KmKurveLastgradMinName, KiParameterTyp.DDouble, KiDialogTexte.KmKurveLastgradMinErl, istOptional: true, minimum: 0, maximum: 1),
                    new KiDialogFeld("taktverlustfaktor_cd", "KaeltemaschineKatalogKiSicht.Cd", KiDialogTexte.KmCdName, KiParameterTyp.DDouble, KiDialogTexte.KmCdErl, istOptional: true, minimum: 0, maximum: 1),
                    new KiDialogFeld("kennfeld_randweg", "KaeltemaschineKatalogKiSicht.Kennfeldrand", KiDialogTexte.KmKennfeldrandName, KiParameterTyp.DProzess, KiDialogTexte.KmKennfeldrandErl, istOptional: true),
                    new KiDialogFeld("punkt_rueckkuehltemperatur", "KaeltemaschineKatalogKiSicht.Kennlinie[].Rueckkuehltemperatur", KiDialogTexte.KmPunktRueckkuehltemperaturName, KiParameterTyp.DDouble, KiDialogTexte.KmPunktRueckkuehltemperaturErl, "°C", unterscheider: "Nummer"),
                    new KiDialogFeld("punkt_kaltwassertemperatur", "KaeltemaschineKatalogKiSicht.Kennlinie[].Kaltwassertemperatur", KiDialogTexte.KmPunktKaltwassertemperaturName, KiParameterTyp.DDouble, KiDialogTexte.KmPunktKaltwassertemperaturErl, "°C", unterscheider: "Nummer"),
                    new KiDialogFeld("punkt_eer", "KaeltemaschineKatalogKiSicht.Kennlinie[].Eer", KiDialogTexte.KmPunktEerName, KiParameterTyp.DDouble, KiDialogTexte.KmPunktEerErl, istOptional: true, unterscheider: "Nummer", minimum: 0),
                    new KiDialogFeld("punkt_kaelteleistung", "KaeltemaschineKatalogKiSicht.Kennlinie[].Kaelteleistung", KiDialogTexte.KmPunktKaelteleistungName, KiParameterTyp.DDouble, KiDialogTexte.KmPunktKaelteleistungErl, "kW", istOptional: true, unterscheider: "Nummer", minimum: 0),
                    new KiDialogFeld("sorption_bauart", "KaeltemaschineKatalogKiSicht.SorptionBauart", KiDialogTexte.SokBauartName, KiParameterTyp.DProzess, KiDialogTexte.SokBauartErl, istOptional: true),
                    new KiDialogFeld("sorption_medium", "KaeltemaschineKatalogKiSicht.SorptionMedium", KiDialogTexte.SokMediumName, KiParameterTyp.DProzess, KiDialogTexte.SokMediumErl, istOptional: true),
                    new KiDialogFeld("sorption_nenn_zeta", "KaeltemaschineKatalogKiSicht.SorptionNennZeta", KiDialogTexte.SokZetaName, KiParameterTyp.DDouble, KiDialogTexte.SokZetaErl, istOptional: true, minimum: 0),
                    new KiDialogFeld("sorption_nenn_antrieb", "KaeltemaschineKatalogKiSicht.SorptionNennAntrieb", KiDialogTexte.SokNennAntriebName, KiParameterTyp.DDouble, KiDialogTexte.SokNennAntriebErl, "°C", istOptional: true),
                    new KiDialogFeld("sorption_nenn_antrieb_spreizung", "KaeltemaschineKatalogKiSicht.SorptionNennAntriebSpreizung", KiDialogTexte.SokNennAntriebSpreizungName, KiParameterTyp.DDouble, KiDialogTexte.SokSpreizungErl, "K", istOptional: true),
                    new KiDialogFeld("sorption_nenn_kuehlwasser", "KaeltemaschineKatalogKiSicht.SorptionNennKuehlwasser", KiDialogTexte.SokNennKuehlwasserName, KiParameterTyp.DDouble, KiDialogTexte.SokNennKuehlwasserErl, "°C", istOptional: true),
                    new KiDialogFeld("sorption_nenn_kuehlwasser_spreizung", "KaeltemaschineKatalogKiSicht.SorptionNennKuehlwasserSpreizung", KiDialogTexte.SokNennKuehlwasserSpreizungName, KiParameterTyp.DDouble, KiDialogTexte.SokSpreizungErl, "K", istOptional: true),
                    new KiDialogFeld("sorption_nenn_kaltwasser", "KaeltemaschineKatalogKiSicht.SorptionNennKaltwasser", KiDialogTexte.SokNennKaltwasserName, KiParameterTyp.DDouble, KiDialogTexte.SokNennKaltwasserErl, "°C", istOptional: true),
                    new KiDialogFeld("sorption_nenn_kaltwasser_spreizung", "KaeltemaschineKatalogKiSicht.SorptionNennKaltwasserSpreizung", KiDialogTexte.SokNennKaltwasserSpreizungName, KiParameterTyp.DDouble, KiDialogTexte.SokSpreizungErl, "K", istOptional: true),
                    new KiDialogFeld("sorption_antrieb_min", "KaeltemaschineKatalogKiSicht.SorptionAntriebMin", KiDialogTexte.SokAntriebMinName, KiParameterTyp.DDouble, KiDialogTexte.SokGrenzeErl, "°C", istOptional: true),
                    new KiDialogFeld("sorption_antrieb_max", "KaeltemaschineKatalogKiSicht.SorptionAntriebMax", KiDialogTexte.SokAntriebMaxName, KiParameterTyp.DDouble, KiDialogTexte.SokGrenzeErl, "°C", istOptional: true),
                    new KiDialogFeld("sorption_kuehlwasser_min", "KaeltemaschineKatalogKiSicht.SorptionKuehlwasserMin", KiDialogTexte.SokKuehlwasserMinName, KiParameterTyp.DDouble, KiDialogTexte.SokGrenzeErl, "°C", istOptional: true),
                    new KiDialogFeld("sorption_kuehlwasser_max", "KaeltemaschineKatalogKiSicht.SorptionKuehlwasserMax", KiDialogTexte.SokKuehlwasserMaxName, KiParameterTyp.DDouble, KiDialogTexte.SokGrenzeErl, "°C", istOptional: true),
                    new KiDialogFeld("sorption_hilfsstrom", "KaeltemaschineKatalogKiSicht.SorptionHilfsstrom", KiDialogTexte.SokHilfsstromName, KiParameterTyp.DDouble, KiDialogTexte.SokHilfsstromErl, "kW", istOptional: true),
                    new KiDialogFeld("sorption_brenner_wirkungsgrad", "KaeltemaschineKatalogKiSicht.SorptionBrennerWirkungsgrad", KiDialogTexte.SokBrennerName, KiParameterTyp.DDouble, KiDialogTexte.SokBrennerErl, istOptional: true, minimum: 0, maximum: 1),
                    new KiDialogFeld("sorption_anfahrverlust", "KaeltemaschineKatalogKiSicht.SorptionAnfahrverlust", KiDialogTexte.SokAnfahrverlustName, KiParameterTyp.DDouble, KiDialogTexte.SokAnfahrverlustErl, "kWh", istOptional: true),
                    new KiDialogFeld("sorption_mindestlaufzeit", "KaeltemaschineKatalogKiSicht.SorptionMindestlaufzeit", KiDialogTexte.SokMindestlaufzeitName, KiParameterTyp.DZeit, KiDialogTexte.SokMindestlaufzeitErl, "min", istOptional: true, minimum: 0),
                    new KiDialogFeld("sorption_herkunft", "KaeltemaschineKatalogKiSicht.SorptionHerkunft", KiDialogTexte.SokHerkunftName, KiParameterTyp.DProzess, KiDialogTexte.SokHerkunftErl, istOptional: true),
                    new KiDialogFeld("sorption_punkt_antrieb", "KaeltemaschineKatalogKiSicht.SorptionPunkte[].Antrieb", KiDialogTexte.SokPunktAntriebName, KiParameterTyp.DDouble, KiDialogTexte.SokPunktTempErl, "°C", istOptional: true, unterscheider: "Nummer"),
                    new KiDialogFeld("sorption_punkt_kuehlwasser", "KaeltemaschineKatalogKiSicht.SorptionPunkte[].Kuehlwasser", KiDialogTexte.SokPunktKuehlwasserName, KiParameterTyp.DDouble, KiDialogTexte.SokPunktTempErl, "°C", istOptional: true, unterscheider: "Nummer"),
                    new KiDialogFeld("sorption_punkt_kaltwasser", "KaeltemaschineKatalogKiSicht.SorptionPunkte[].Kaltwasser", KiDialogTexte.SokPunktKaltwasserName, KiParameterTyp.DDouble, KiDialogTexte.SokPunktSoleErl, "°C", istOptional: true, unterscheider: "Nummer"),
                    new KiDialogFeld("sorption_punkt_kaelte", "KaeltemaschineKatalogKiSicht.SorptionPunkte[].Kaelte", KiDialogTexte.SokPunktKaelteName, KiParameterTyp.DDouble, KiDialogTexte.SokPunktKaelteErl, "kW", istOptional: true, unterscheider: "Nummer"),
                    new KiDialogFeld("sorption_punkt_antriebswaerme", "KaeltemaschineKatalogKiSicht.SorptionPunkte[].Antriebswaerme", KiDialogTexte.SokPunktWaermeName, KiParameterTyp.DDouble, KiDialogTexte.SokPunktWaermeErl, "kW", istOptional: true, unterscheider: "Nummer"),
                    new KiDialogFeld("r744_kreisprozess", "KaeltemaschineKatalogKiSicht.R744Kreisprozess", KiDialogTexte.R744KreisprozessName, KiParameterTyp.BBoolean, KiDialogTexte.R744KreisprozessErl),
                    new KiDialogFeld("r744_approach", "KaeltemaschineKatalogKiSicht.R744Approach", KiDialogTexte.R744ApproachName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "K", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_graedigkeit", "KaeltemaschineKatalogKiSicht.R744Graedigkeit", KiDialogTexte.R744GraedigkeitName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "K", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_verfluessigung_min", "KaeltemaschineKatalogKiSicht.R744VerfluessigungMin", KiDialogTexte.R744VerfluessigungMinName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "°C", istOptional: true),
                    new KiDialogFeld("r744_unterkuehlung", "KaeltemaschineKatalogKiSicht.R744Unterkuehlung", KiDialogTexte.R744UnterkuehlungName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "K", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_umschalt", "KaeltemaschineKatalogKiSicht.R744Umschalt", KiDialogTexte.R744UmschaltName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "°C", istOptional: true),
                    new KiDialogFeld("r744_verdampfer_graedigkeit", "KaeltemaschineKatalogKiSicht.R744VerdampferGraedigkeit", KiDialogTexte.R744VerdampferName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "K", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_ueberhitzung", "KaeltemaschineKatalogKiSicht.R744Ueberhitzung", KiDialogTexte.R744UeberhitzungName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "K", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_hochdruck_max", "KaeltemaschineKatalogKiSicht.R744HochdruckMax", KiDialogTexte.R744HochdruckName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, "bar", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_etais_a", "KaeltemaschineKatalogKiSicht.R744EtaIsA", KiDialogTexte.R744EtaIsAName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_etais_b", "KaeltemaschineKatalogKiSicht.R744EtaIsB", KiDialogTexte.R744EtaIsBName, KiParameterTyp.DDouble, KiDialogTexte.R744FeldErl, istOptional: true),
                    new KiDialogFeld("r744_systemvariante", "KaeltemaschineKatalogKiSicht.R744Systemvariante", KiDialogTexte.R744SystemvarianteName, KiParameterTyp.DProzess, KiDialogTexte.R744SystemvarianteErl, istOptional: true),
                    new KiDialogFeld("r744_variantenfaktor", "KaeltemaschineKatalogKiSicht.R744Variantenfaktor", KiDialogTexte.R744VariantenfaktorName, KiParameterTyp.DDouble, KiDialogTexte.R744VariantenfaktorErl, istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_ejektor_wirkungsgrad", "KaeltemaschineKatalogKiSicht.R744EjektorWirkungsgrad", KiDialogTexte.R744EjektorName, KiParameterTyp.DDouble, KiDialogTexte.R744EjektorErl, istOptional: true, minimum: 0.05, maximum: 0.5),
                    new KiDialogFeld("r744_mitteldruck", "KaeltemaschineKatalogKiSicht.R744MitteldruckBar", KiDialogTexte.R744MitteldruckName, KiParameterTyp.DDouble, KiDialogTexte.R744MitteldruckErl, "bar", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_mitteldruck_max", "KaeltemaschineKatalogKiSicht.R744MitteldruckMaxBar", KiDialogTexte.R744MitteldruckMaxName, KiParameterTyp.DDouble, KiDialogTexte.R744MitteldruckMaxErl, "bar", istOptional: true, minimum: 0),
                    new KiDialogFeld("r744_ejektor_nur_transkritisch", "KaeltemaschineKatalogKiSicht.R744EjektorNurTranskritisch", KiDialogTexte.R744EjektorNurTkName, KiParameterTyp.BBoolean, KiDialogTexte.R744EjektorNurTkErl),
                    new KiDialogFeld("freikuehlung_leistung", "KaeltemaschineKatalogKiSicht.FkLeistung", KiDialogTexte.KmFkLeistungName, KiParameterTyp.DDouble, KiDialogTexte.KmFkLeistungErl, "kW", istOptional: true, minimum: 0),
                    new KiDialogFeld("freikuehlung_aussen", "KaeltemaschineKatalogKiSicht.FkAussen", KiDialogTexte.KmFkAussenName, KiParameterTyp.DDouble, KiDialogTexte.KmFkAussenErl, "°C", istOptional: true, minimum: -40, maximum: 30),
                    new KiDialogFeld("freikuehlung_ruecklauf", "KaeltemaschineKatalogKiSicht.FkRuecklauf", KiDialogTexte.KmFkRuecklaufName, KiParameterTyp.DDouble, KiDialogTexte.KmFkRuecklaufErl, "°C", istOptional: true, minimum: -20, maximum: 40),
                    new KiDialogFeld("freikuehlung_hilfsstrom", "KaeltemaschineKatalogKiSicht.FkHilfsstrom", KiDialogTexte.KmFkHilfsstromName, KiParameterTyp.DDouble, KiDialogTexte.KmFkHilfsstromErl, "kW", istOptional: true, minimum: 0),
                },
                new KiDialogKnopf[]
                {
                    new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                    new KiDialogKnopf("beenden", "btn_Beenden", KiDialogTexte.KnopfBeenden),
                });
    }
}
