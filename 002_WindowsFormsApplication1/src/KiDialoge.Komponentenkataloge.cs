using KiKern;

namespace WindowsFormsApplication1
{
    // =========================================================================
    //  KI-Dialoge -- die parametrierten Admin-Masken der Kataloge.
    //  Jeder Katalog bearbeitet eine Tabelle des Arbeitsbuches.
    // =========================================================================
    public static partial class KiDialoge
    {

        // ------------------------------------------------------------------
        // BHKW-Katalog
        // ------------------------------------------------------------------
        private static KiDialog Bhkw() =>
          new KiDialog("Form_DBBHKW", KiDialogTexte.MaskeBhkwKatalog, new[]
          {
    new KiDialogFeld("name", "BhkwKatalogDaten.Bezeichner", KiDialogTexte.BhkkNameName, KiParameterTyp.Text,
        KiDialogTexte.BhkkNameErl, null, false, null, null, true, false, null, null, null),
    new KiDialogFeld("hersteller", "BhkwKatalogDaten.Firma", KiDialogTexte.BhkkFirmaName, KiParameterTyp.Text,
        KiDialogTexte.BhkkFirmaErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("motortyp", "BhkwKatalogDaten.Motortyp", KiDialogTexte.BhkkMotortypName, KiParameterTyp.Text,
        KiDialogTexte.BhkkMotortypErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("beschreibung", "BhkwKatalogDaten.Beschreibung", KiDialogTexte.BhkkBeschreibungName, KiParameterTyp.Text,
        KiDialogTexte.BhkkBeschreibungErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("th_leistung", "BhkwKatalogDaten.Ptherm", KiDialogTexte.BhkkPthermName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkPthermErl, "kW", true, null, null, false, false, null, null, null),
    new KiDialogFeld("el_leistung", "BhkwKatalogDaten.Pel", KiDialogTexte.BhkkPelName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkPelErl, "kW", true, null, null, false, false, null, null, null),
    new KiDialogFeld("wirkungsgrad_el", "BhkwKatalogDaten.WirkungsgradEl", KiDialogTexte.BhkkWgElName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkWgElErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("wirkungsgrad_th", "BhkwKatalogDaten.WirkungsgradTh", KiDialogTexte.BhkkWgThName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkWgThErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("wirkungsgrad_gesamt", "BhkwKatalogDaten.Wirkungsgrad", KiDialogTexte.BhkkWgGesamtName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkWgGesamtErl, null, true, null, null, true, false, null, null, null),
    new KiDialogFeld("grenzleistung", "BhkwKatalogDaten.Grenzleistung", KiDialogTexte.BhkkGrenzleistungName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkGrenzleistungErl, "%", true, null, null, false, false, null, null, null),
    new KiDialogFeld("energietraeger", "BhkwKatalogDaten.Brennstoff", KiDialogTexte.BhkkTraegerName, KiParameterTyp.Einfachwahl,
        KiDialogTexte.BhkkTraegerErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("vorlauf", "BhkwKatalogDaten.Vorlauf", KiDialogTexte.BhkkVorlaufName, KiParameterTyp.Ganzzahl,
        KiDialogTexte.BhkkVorlaufErl, "\u00b0C", true, null, null, false, false, null, null, null),
    new KiDialogFeld("ruecklauf", "BhkwKatalogDaten.Ruecklauf", KiDialogTexte.BhkkRuecklaufName, KiParameterTyp.Ganzzahl,
        KiDialogTexte.BhkkRuecklaufErl, "\u00b0C", true, null, null, false, false, null, null, null),
    new KiDialogFeld("ruecklauf_max", "BhkwKatalogDaten.RuecklaufMax", KiDialogTexte.BhkkRuecklaufMaxName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkRuecklaufMaxErl, "\u00b0C", true, null, null, false, false, null, null, null),
    new KiDialogFeld("wirkungsgrad_el_teillast50", "BhkwKatalogDaten.WirkungsgradEl50", KiDialogTexte.BhkkEtaEl50Name, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkEtaEl50Erl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("wirkungsgrad_th_teillast50", "BhkwKatalogDaten.WirkungsgradTh50", KiDialogTexte.BhkkEtaTh50Name, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkEtaTh50Erl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("anfahrverlust", "BhkwKatalogDaten.AnfahrverlustKwh", KiDialogTexte.BhkkAnfahrverlustName, KiParameterTyp.Zahl,
        KiDialogTexte.BhkkAnfahrverlustErl, "kWh", true, null, null, false, false, null, null, null),
    new KiDialogFeld("mindestlaufzeit", "BhkwKatalogDaten.MindestlaufzeitMin", KiDialogTexte.BhkkMindestlaufzeitName, KiParameterTyp.Ganzzahl,
        KiDialogTexte.BhkkMindestlaufzeitErl, "min", true, null, null, false, false, null, null, null),
          },
          new[]
          {
    new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
    new KiDialogKnopf("speichern_unter", "btn_Speichern_Unter", KiDialogTexte.KnopfSpeichernUnter),
    new KiDialogKnopf("ueberschreiben", "btn_Ueberschreiben", KiDialogTexte.KnopfUeberschreiben),
    new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
          });

        // ------------------------------------------------------------------
        // Solarkollektor-Katalog
        // ------------------------------------------------------------------
        private static KiDialog Solarkollektor() =>
          new KiDialog("Form_SolarDB", KiDialogTexte.MaskeSolarkollektorKatalog, new[]
          {
    new KiDialogFeld("name", "SolarkollektorKatalogDaten.Name", KiDialogTexte.SkkNameName, KiParameterTyp.Text,
        KiDialogTexte.SkkNameErl, null, false, null, null, true, false, null, null, null),
    new KiDialogFeld("hersteller", "SolarkollektorKatalogDaten.Firma", KiDialogTexte.SkkFirmaName, KiParameterTyp.Text,
        KiDialogTexte.SkkFirmaErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("beschreibung", "SolarkollektorKatalogDaten.Beschreibung", KiDialogTexte.SkkBeschreibungName, KiParameterTyp.Text,
        KiDialogTexte.SkkBeschreibungErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("kollektortyp", "SolarkollektorKatalogDaten.Kollektortyp", KiDialogTexte.SkkTypName, KiParameterTyp.Text,
        KiDialogTexte.SkkTypErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("modulflaeche", "SolarkollektorKatalogDaten.Modulflaeche", KiDialogTexte.SkkModulflaecheName, KiParameterTyp.Zahl,
        KiDialogTexte.SkkModulflaecheErl, "m\u00b2", false, null, null, false, false, null, null, null),
    new KiDialogFeld("aperturflaeche", "SolarkollektorKatalogDaten.Aperturflaeche", KiDialogTexte.SkkAperturflaecheName, KiParameterTyp.Zahl,
        KiDialogTexte.SkkAperturflaecheErl, "m\u00b2", false, null, null, false, false, null, null, null),
    new KiDialogFeld("h0", "SolarkollektorKatalogDaten.H0", KiDialogTexte.SkkH0Name, KiParameterTyp.Zahl,
        KiDialogTexte.SkkH0Erl, null, false, null, null, false, false, null, null, null),
    new KiDialogFeld("k1", "SolarkollektorKatalogDaten.K1", KiDialogTexte.SkkK1Name, KiParameterTyp.Zahl,
        KiDialogTexte.SkkK1Erl, "W/(m\u00b2\u00b7K)", false, null, null, false, false, null, null, null),
    new KiDialogFeld("k2", "SolarkollektorKatalogDaten.K2", KiDialogTexte.SkkK2Name, KiParameterTyp.Zahl,
        KiDialogTexte.SkkK2Erl, "W/(m\u00b2\u00b7K\u00b2)", false, null, null, false, false, null, null, null),
    new KiDialogFeld("kdir", "SolarkollektorKatalogDaten.Kdir", KiDialogTexte.SkkKdirName, KiParameterTyp.Zahl,
        KiDialogTexte.SkkKdirErl, null, false, null, null, false, false, null, null, null),
    new KiDialogFeld("kdiff", "SolarkollektorKatalogDaten.Kdiff", KiDialogTexte.SkkKdiffName, KiParameterTyp.Zahl,
        KiDialogTexte.SkkKdiffErl, null, false, null, null, false, false, null, null, null),
    new KiDialogFeld("bezugsflaeche", "SolarkollektorKatalogDaten.Bezugsflaeche", KiDialogTexte.SkkBezugsflaecheName, KiParameterTyp.Text,
        KiDialogTexte.SkkBezugsflaecheErl, null, false, null, null, false, false, null, null, null),
          },
          new[]
          {
    new KiDialogKnopf("speichern", "btn_Speichern", KiDialogTexte.KnopfSpeichern),
    new KiDialogKnopf("speichern_unter", "btn_Speichern_Unter", KiDialogTexte.KnopfSpeichernUnter),
    new KiDialogKnopf("ueberschreiben", "btn_Ueberschreiben", KiDialogTexte.KnopfUeberschreiben),
    new KiDialogKnopf("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
          });

        // ------------------------------------------------------------------
        // PV-Modulkatalog
        // ------------------------------------------------------------------
        private static KiDialog PvModulkatalog() =>
          new KiDialog("Form_AdminPV", KiDialogTexte.MaskePvModulkatalog, new[]
          {
    new KiDialogFeld("name", "ModulKatalogKiSicht.Bezeichner", KiDialogTexte.ModkPvBezeichnerName, KiParameterTyp.Text,
        KiDialogTexte.ModkPvBezeichnerErl, null, false, null, null, true, false, null, null, null),
    new KiDialogFeld("hersteller", "ModulKatalogKiSicht.Firma", KiDialogTexte.ModkFirmaName, KiParameterTyp.Text,
        KiDialogTexte.ModkFirmaErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("beschreibung", "ModulKatalogKiSicht.Beschreibung", KiDialogTexte.ModkBeschreibungName, KiParameterTyp.Text,
        KiDialogTexte.ModkBeschreibungErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("pmax", "ModulKatalogKiSicht.Leistung", KiDialogTexte.ModkPmaxName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkPmaxErl, "W", false, null, null, false, false, null, null, null),
    new KiDialogFeld("wirkungsgrad", "ModulKatalogKiSicht.Wirkungsgrad", KiDialogTexte.ModkWirkungsgradName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkWirkungsgradErl, "%", true, null, null, false, false, null, null, null),
    new KiDialogFeld("u_mpp", "ModulKatalogKiSicht.UMpp", KiDialogTexte.ModkUMppName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkUMppErl, "V", true, null, null, false, false, null, null, null),
    new KiDialogFeld("u_leerlauf", "ModulKatalogKiSicht.ULeerlauf", KiDialogTexte.ModkULeerlaufName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkULeerlaufErl, "V", true, null, null, false, false, null, null, null),
    new KiDialogFeld("i_mpp", "ModulKatalogKiSicht.IMpp", KiDialogTexte.ModkIMppName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkIMppErl, "A", true, null, null, false, false, null, null, null),
    new KiDialogFeld("i_kurzschluss", "ModulKatalogKiSicht.IKurzschluss", KiDialogTexte.ModkIKurzschlussName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkIKurzschlussErl, "A", true, null, null, false, false, null, null, null),
    new KiDialogFeld("gamma_pmp", "ModulKatalogKiSicht.GammaPmp", KiDialogTexte.ModkTempkoeffName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkTempkoeffErl, "%/K", true, null, null, false, false, null, null, null),
    new KiDialogFeld("laenge", "ModulKatalogKiSicht.Laenge", KiDialogTexte.ModkLaengeName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkLaengeErl, "m", true, null, null, false, false, null, null, null),
    new KiDialogFeld("breite", "ModulKatalogKiSicht.Breite", KiDialogTexte.ModkBreiteName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkBreiteErl, "m", true, null, null, false, false, null, null, null),
    new KiDialogFeld("kostensatz", "ModulKatalogKiSicht.Kostensatz", KiDialogTexte.ModkKostensatzName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkKostensatzErl, "\u20ac/kWp", true, null, null, true, false, null, null, null),
    new KiDialogFeld("t_noct", "ModulKatalogKiSicht.TNoct", KiDialogTexte.ModkTNoctName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkTNoctErl, "\u00b0C", true, null, null, false, false, null, null, null),
    new KiDialogFeld("technologie", "ModulKatalogKiSicht.Technologie", KiDialogTexte.ModkTechnologieName, KiParameterTyp.Einfachwahl,
        KiDialogTexte.ModkTechnologieErl, null, true, null, null, false, false, null, null, null),
          },
          Modulkatalogknoepfe());

        // ------------------------------------------------------------------
        // Stromspeicher-Katalog -- teilt die Modul-Tabelle.
        // ------------------------------------------------------------------
        private static KiDialog Stromspeicherkatalog() =>
          new KiDialog("Form_AdminStromspeicher", KiDialogTexte.MaskeStromspeicherkatalog, new[]
          {
    new KiDialogFeld("name", "ModulKatalogKiSicht.Bezeichner", KiDialogTexte.ModkBezeichnerName, KiParameterTyp.Text,
        KiDialogTexte.ModkBezeichnerErl, null, false, null, null, true, false, null, null, null),
    new KiDialogFeld("hersteller", "ModulKatalogKiSicht.Firma", KiDialogTexte.ModkFirmaName, KiParameterTyp.Text,
        KiDialogTexte.ModkFirmaErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("typ", "ModulKatalogKiSicht.Typ", KiDialogTexte.ModkTypName, KiParameterTyp.Text,
        KiDialogTexte.ModkTypErl, null, false, null, null, false, false, null, null, null),
    new KiDialogFeld("energie", "ModulKatalogKiSicht.Energie", KiDialogTexte.ModkEnergieName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkEnergieErl, "kWh", false, null, null, false, false, null, null, null),
    new KiDialogFeld("leistung", "ModulKatalogKiSicht.Leistung", KiDialogTexte.ModkLeistungName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkLeistungErl, "kW", false, null, null, false, false, null, null, null),
    new KiDialogFeld("ladezustand", "ModulKatalogKiSicht.Ladezustand", KiDialogTexte.ModkLadezustandName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkLadezustandErl, "%", false, null, null, false, false, null, null, null),
    new KiDialogFeld("degradation", "ModulKatalogKiSicht.Degradation", KiDialogTexte.ModkDegradationName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkDegradationErl, "%", false, null, null, false, false, null, null, null),
    new KiDialogFeld("kostensatz", "ModulKatalogKiSicht.Kostensatz", KiDialogTexte.ModkKostensatzName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkKostensatzErl, "\u20ac/kWh", true, null, null, true, false, null, null, null),
    new KiDialogFeld("wirkungsgrad_rt", "ModulKatalogKiSicht.WirkungsgradRt", KiDialogTexte.ModkWirkungsgradRtName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkWirkungsgradRtErl, "-", true, null, null, false, false, null, null, null),
    new KiDialogFeld("zyklen", "ModulKatalogKiSicht.Zyklen", KiDialogTexte.ModkZyklenName, KiParameterTyp.Ganzzahl,
        KiDialogTexte.ModkZyklenErl, null, true, null, null, false, false, null, null, null),
    new KiDialogFeld("standby", "ModulKatalogKiSicht.Standby", KiDialogTexte.ModkStandbyName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkStandbyErl, "W", true, null, null, false, false, null, 0, 1000),
    new KiDialogFeld("selbstentladung", "ModulKatalogKiSicht.Selbstentladung", KiDialogTexte.ModkSelbstentladungName, KiParameterTyp.Zahl,
        KiDialogTexte.ModkSelbstentladungErl, "%/Monat", true, null, null, false, false, null, 0, 20),
          },
          Modulkatalogknoepfe());
    }
}
