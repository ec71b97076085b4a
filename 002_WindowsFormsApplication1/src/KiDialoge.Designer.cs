using KiKern;

namespace WindowsFormsApplication1
{
    public static partial class KiDialoge
    {
        private static KiDialog Waermepumpe()
        {
            return new KiDialog(
                formName: "Form_WP",
                text: KiDialogTexte.MaskeWp,
                felder: new[]
                {
                    new KiDialogFeld("name", "WaermepumpeStammDaten.Name", KiDialogTexte.WpNameName, KiParameterTyp.String, KiDialogTexte.WpNameErl),
                    new KiDialogFeld("hersteller", "WaermepumpeStammDaten.Firma", KiDialogTexte.WpaFirmaName, KiParameterTyp.String, KiDialogTexte.WpaFirmaErl, liste: true),
                    new KiDialogFeld("beschreibung", "WaermepumpeStammDaten.Beschreibung", KiDialogTexte.WpaBeschreibungName, KiParameterTyp.String, KiDialogTexte.WpaBeschreibungErl, liste: true),
                    new KiDialogFeld("typ", "WaermepumpeStammDaten.Typ", KiDialogTexte.WpaTypName, KiParameterTyp.Katalog, KiDialogTexte.WpaTypErl, liste: true),
                    new KiDialogFeld("leistungsstufen", "WaermepumpeStammDaten.Regelung", KiDialogTexte.WpaRegelungName, KiParameterTyp.Katalog, KiDialogTexte.WpaRegelungErl, liste: true),
                    new KiDialogFeld("aufstellung", "WaermepumpeStammDaten.Aufstellung", KiDialogTexte.WpaAufstellungName, KiParameterTyp.Katalog, KiDialogTexte.WpaAufstellungErl, liste: true),
                    new KiDialogFeld("baujahr", "WaermepumpeStammDaten.Baujahr", KiDialogTexte.WpaBaujahrName, KiParameterTyp.Katalog, KiDialogTexte.WpaBaujahrErl, liste: true),
                    new KiDialogFeld("nennleistung", "WaermepumpeStammDaten.Nennleistung", KiDialogTexte.WpaNennleistungName, KiParameterTyp.Zahl, KiDialogTexte.WpaNennleistungErl, einheit: "kW", liste: true),
                    new KiDialogFeld("heizstab_leistung", "WaermepumpeStammDaten.Heizstab", KiDialogTexte.WpaHeizstabLeistungName, KiParameterTyp.Zahl, KiDialogTexte.WpaHeizstabLeistungErl, einheit: "kW", liste: true),
                    new KiDialogFeld("kuehlleistung", "WaermepumpeStammDaten.Kuehlleistung", KiDialogTexte.WpKuehlleistungName, KiParameterTyp.Wert, KiDialogTexte.WpKuehlleistungErl, einheit: "kW", kachel: true),
                    new KiDialogFeld("mindestleistung", "WaermepumpeStammDaten.MindestleistungKw", KiDialogTexte.WpMindestleistungName, KiParameterTyp.Wert, KiDialogTexte.WpMindestleistungErl, einheit: "kW", liste: true),
                    new KiDialogFeld("taktverlust_cd", "WaermepumpeStammDaten.TaktverlustfaktorCd", KiDialogTexte.WpTaktverlustCdName, KiParameterTyp.Wert, KiDialogTexte.WpTaktverlustCdErl, liste: true),
                    new KiDialogFeld("mehrleiter", "WaermepumpeStammDaten.Mehrleiter", KiDialogTexte.WpMehrleiterName, KiParameterTyp.Bool, KiDialogTexte.WpMehrleiterErl),
                    new KiDialogFeld("kaeltemittel", "WaermepumpeStammDaten.Kaeltemittel", KiDialogTexte.WpKaeltemittelName, KiParameterTyp.Katalog, KiDialogTexte.WpKaeltemittelErl, liste: true),
                    new KiDialogFeld("spreizung_auslegung", "WaermepumpeStammDaten.SpreizungAuslegungK", KiDialogTexte.WpSpreizungAuslegungName, KiParameterTyp.Wert, KiDialogTexte.WpSpreizungAuslegungErl, einheit: "K", liste: true),
                    new KiDialogFeld("spreizung_max", "WaermepumpeStammDaten.SpreizungMaxK", KiDialogTexte.WpSpreizungMaxName, KiParameterTyp.Wert, KiDialogTexte.WpSpreizungMaxErl, einheit: "K", liste: true),
                    new KiDialogFeld("spreizung_min", "WaermepumpeStammDaten.SpreizungMinK", KiDialogTexte.WpSpreizungMinName, KiParameterTyp.Wert, KiDialogTexte.WpSpreizungMinErl, einheit: "K", liste: true),
                    new KiDialogFeld("mindestvolumenstrom", "WaermepumpeStammDaten.MindestvolumenstromProzent", KiDialogTexte.WpMindestvolumenstromName, KiParameterTyp.Wert, KiDialogTexte.WpMindestvolumenstromErl, einheit: "%", liste: true),
                    new KiDialogFeld("ruecklauf_max", "WaermepumpeStammDaten.RuecklaufMaxC", KiDialogTexte.WpRuecklaufMaxName, KiParameterTyp.Wert, KiDialogTexte.WpRuecklaufMaxErl, einheit: "°C", liste: true),
                    new KiDialogFeld("ruecklauf_bezug", "WaermepumpeStammDaten.RuecklaufBezugC", KiDialogTexte.WpRuecklaufBezugName, KiParameterTyp.Wert, KiDialogTexte.WpRuecklaufBezugErl, einheit: "°C", liste: true),
                    new KiDialogFeld("ruecklauf_abwertung", "WaermepumpeStammDaten.RuecklaufAbwertungProzentJeK", KiDialogTexte.WpRuecklaufAbwertungName, KiParameterTyp.Wert, KiDialogTexte.WpRuecklaufAbwertungErl, einheit: "%/K", liste: true),

                    // R744 / CO₂-Wärmepumpe
                    new KiDialogFeld("r744_kreisprozess", "WaermepumpeStammDaten.R744Kreisprozess", KiDialogTexte.R744WpKreisprozessName, KiParameterTyp.Bool, KiDialogTexte.R744WpKreisprozessErl),
                    new KiDialogFeld("r744_approach", "WaermepumpeStammDaten.R744Approach", KiDialogTexte.R744ApproachName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "K", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_pinch", "WaermepumpeStammDaten.R744Pinch", KiDialogTexte.R744WpPinchName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "K", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_verdampfer_graedigkeit", "WaermepumpeStammDaten.R744VerdampferGraedigkeit", KiDialogTexte.R744VerdampferName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "K", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_ueberhitzung", "WaermepumpeStammDaten.R744Ueberhitzung", KiDialogTexte.R744UeberhitzungName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "K", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_unterkuehlung", "WaermepumpeStammDaten.R744Unterkuehlung", KiDialogTexte.R744UnterkuehlungName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "K", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_hochdruck_max", "WaermepumpeStammDaten.R744HochdruckMax", KiDialogTexte.R744HochdruckName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "bar", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_etais_a", "WaermepumpeStammDaten.R744EtaIsA", KiDialogTexte.R744EtaIsAName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, liste: true, unter: 0.0),
                    new KiDialogFeld("r744_etais_b", "WaermepumpeStammDaten.R744EtaIsB", KiDialogTexte.R744EtaIsBName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, liste: true),
                    new KiDialogFeld("r744_druckverhaeltnis_max", "WaermepumpeStammDaten.R744DruckverhaeltnisMax", KiDialogTexte.R744WpDruckverhaeltnisName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, liste: true, unter: 0.0),
                    new KiDialogFeld("r744_nenn_quelle", "WaermepumpeStammDaten.R744NennQuelle", KiDialogTexte.R744WpNennQuelleName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "°C", liste: true),
                    new KiDialogFeld("r744_nenn_vorlauf", "WaermepumpeStammDaten.R744NennVorlauf", KiDialogTexte.R744WpNennVorlaufName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "°C", liste: true),
                    new KiDialogFeld("r744_nenn_ruecklauf", "WaermepumpeStammDaten.R744NennRuecklauf", KiDialogTexte.R744WpNennRuecklaufName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, einheit: "°C", liste: true),
                    new KiDialogFeld("r744_guetegrad_max", "WaermepumpeStammDaten.R744GuetegradMax", KiDialogTexte.R744WpGuetegradName, KiParameterTyp.Wert, KiDialogTexte.R744WpFeldErl, liste: true, unter: 0.0, ueber: 1.0),
                    new KiDialogFeld("r744_systemvariante", "WaermepumpeStammDaten.R744Systemvariante", KiDialogTexte.R744SystemvarianteName, KiParameterTyp.Katalog, KiDialogTexte.R744WpSystemvarianteErl, liste: true),
                    new KiDialogFeld("r744_variantenfaktor", "WaermepumpeStammDaten.R744Variantenfaktor", KiDialogTexte.R744VariantenfaktorName, KiParameterTyp.Wert, KiDialogTexte.R744WpVariantenfaktorErl, liste: true, unter: 0.0),
                    new KiDialogFeld("r744_ejektor_wirkungsgrad", "WaermepumpeStammDaten.R744EjektorWirkungsgrad", KiDialogTexte.R744EjektorName, KiParameterTyp.Wert, KiDialogTexte.R744EjektorErl, liste: true, unter: 0.05, ueber: 0.5),
                    new KiDialogFeld("r744_mitteldruck", "WaermepumpeStammDaten.R744MitteldruckBar", KiDialogTexte.R744MitteldruckName, KiParameterTyp.Wert, KiDialogTexte.R744MitteldruckErl, einheit: "bar", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_mitteldruck_max", "WaermepumpeStammDaten.R744MitteldruckMaxBar", KiDialogTexte.R744MitteldruckMaxName, KiParameterTyp.Wert, KiDialogTexte.R744MitteldruckMaxErl, einheit: "bar", liste: true, unter: 0.0),
                    new KiDialogFeld("r744_ejektor_nur_transkritisch", "WaermepumpeStammDaten.R744EjektorNurTranskritisch", KiDialogTexte.R744EjektorNurTkName, KiParameterTyp.Bool, KiDialogTexte.R744EjektorNurTkErl)
                },
                knoepfe: new[]
                {
                    new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
                    new KiDialogKnopf("ok", "btn_Beenden", KiDialogTexte.KnopfOk)
                });
        }
    }
}
