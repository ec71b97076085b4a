/*
 * Declares, as plain data, the dialog fields for buffer-storage properties and the complete field
 * and button description of the heat-pump installation form "Form_WP_Anlage". Each field ties a
 * short snake_case key to a dotted path of the form "ViewType.Property", a display name and
 * explanation from KiDialogTexte, a KiParameterTyp and, where given, a unit string such as "°C",
 * "kW" or "%". Keys and property names are set separately and sometimes differ: "sperrzeit" binds
 * Sperrung, "energietraeger" binds CarrierId, "bivalenztemperatur" binds Abschaltpunkt,
 * "geraetegrenzen" binds Lesewerte and "hersteller" binds Firma. Renaming one side therefore does
 * not change the other. Because both members are expression-bodied and build new arrays, every
 * call returns a fresh set of field objects, so a caller that changes one set does not affect
 * later calls.
 */
using KiKern;

namespace WindowsFormsApplication1;

public static partial class KiDialoge
{
    /// <summary>
    /// Returns 28 fields, every one bound to a property of PufferSpProjektKiSicht. Only the
    /// identifier and the Boolean switches use the short five-argument form. All the others also
    /// pass a unit, or null, followed by true. Percentage thresholds and fill level are typed
    /// Dezimal, while volume, flow and return temperatures and the layer count are Ganzzahl.
    /// "zonenanteile" is a free Zeichen value, not a number. Changing the type of an entry changes
    /// what the dialog layer accepts for that key.
    /// </summary>
    private static KiDialogFeld[] PufferEigenschaftenGrundfelder() => new KiDialogFeld[]
    {
        new("bezeichner", "PufferSpProjektKiSicht.Bezeichner", KiDialogTexte.PspvBezeichnerName, KiParameterTyp.Zeichen, KiDialogTexte.PspvBezeichnerErl),
        new("volumen", "PufferSpProjektKiSicht.Volumen", KiDialogTexte.PspvVolumenName, KiParameterTyp.Ganzzahl, KiDialogTexte.PspvVolumenErl, "l", true),
        new("bereitschaftsverluste", "PufferSpProjektKiSicht.Bereitschaftsverluste", KiDialogTexte.PspvVerlusteName, KiParameterTyp.Dezimal, KiDialogTexte.PspvVerlusteErl, "kWh/24h", true),
        new("vorlauf", "PufferSpProjektKiSicht.Vorlauf", KiDialogTexte.PspvVorlaufName, KiParameterTyp.Ganzzahl, KiDialogTexte.PspvVorlaufErl, "°C", true),
        new("ruecklauf", "PufferSpProjektKiSicht.Ruecklauf", KiDialogTexte.PspvRuecklaufName, KiParameterTyp.Ganzzahl, KiDialogTexte.PspvRuecklaufErl, "°C", true),
        new("einschaltschwelle", "PufferSpProjektKiSicht.Einschaltschwelle", KiDialogTexte.PspvSchwelleEinName, KiParameterTyp.Dezimal, KiDialogTexte.PspvSchwelleEinErl, "%", true),
        new("abschaltschwelle", "PufferSpProjektKiSicht.Abschaltschwelle", KiDialogTexte.PspvSchwelleAusName, KiParameterTyp.Dezimal, KiDialogTexte.PspvSchwelleAusErl, "%", true),
        new("schwelle_nachrangig", "PufferSpProjektKiSicht.SchwelleNachrangig", KiDialogTexte.PspvSchwelleNachrangName, KiParameterTyp.Dezimal, KiDialogTexte.PspvSchwelleNachrangErl, "%", true),
        new("mindestfuellstand", "PufferSpProjektKiSicht.Mindestfuellstand", KiDialogTexte.PspvMindestfuellstandName, KiParameterTyp.Dezimal, KiDialogTexte.PspvMindestfuellstandErl, "%", true),
        new("schichten", "PufferSpProjektKiSicht.Schichten", KiDialogTexte.PspvSchichtenName, KiParameterTyp.Ganzzahl, KiDialogTexte.PspvSchichtenErl, null, true),
        new("hoehe", "PufferSpProjektKiSicht.Hoehe", KiDialogTexte.PspvHoeheName, KiParameterTyp.Dezimal, KiDialogTexte.PspvHoeheErl, "m", true),
        new("lambda", "PufferSpProjektKiSicht.Lambda", KiDialogTexte.PspvLambdaName, KiParameterTyp.Dezimal, KiDialogTexte.PspvLambdaErl, "W/(m·K)", true),
        new("nutztemperatur_bw", "PufferSpProjektKiSicht.NutztemperaturBw", KiDialogTexte.PspvNutztemperaturName, KiParameterTyp.Dezimal, KiDialogTexte.PspvNutztemperaturErl, "°C", true),
        new("ladeleistung", "PufferSpProjektKiSicht.Ladeleistung", KiDialogTexte.PspvLadeleistungName, KiParameterTyp.Dezimal, KiDialogTexte.PspvLadeleistungErl, "kW", true),
        new("entladeleistung", "PufferSpProjektKiSicht.Entladeleistung", KiDialogTexte.PspvEntladeleistungName, KiParameterTyp.Dezimal, KiDialogTexte.PspvEntladeleistungErl, "kW", true),
        new("entladeprioritaet", "PufferSpProjektKiSicht.Entladeprioritaet", KiDialogTexte.PspvEntladeprioName, KiParameterTyp.Auswahl, KiDialogTexte.PspvEntladeprioErl, null, true),
        new("nutzung_heizung", "PufferSpProjektKiSicht.NutzungHeizung", KiDialogTexte.PspvNutzungHeizungName, KiParameterTyp.Boolean, KiDialogTexte.PspvNutzungHeizungErl),
        new("nutzung_brauchwasser", "PufferSpProjektKiSicht.NutzungBrauchwasser", KiDialogTexte.PspvNutzungBwName, KiParameterTyp.Boolean, KiDialogTexte.PspvNutzungBwErl),
        new("nutzung_prozess", "PufferSpProjektKiSicht.NutzungProzess", KiDialogTexte.PspvNutzungProzessName, KiParameterTyp.Boolean, KiDialogTexte.PspvNutzungProzessErl),
        new("nutzung_kaelte", "PufferSpProjektKiSicht.NutzungKaelte", KiDialogTexte.PspvNutzungKaelteName, KiParameterTyp.Boolean, KiDialogTexte.PspvNutzungKaelteErl),
        new("entnahmehoehe_heizung", "PufferSpProjektKiSicht.EntnahmehoeheHeizung", KiDialogTexte.PspvEntnahmeHeizungName, KiParameterTyp.Dezimal, KiDialogTexte.PspvEntnahmeHeizungErl, null, true),
        new("entnahmehoehe_brauchwasser", "PufferSpProjektKiSicht.EntnahmehoeheBrauchwasser", KiDialogTexte.PspvEntnahmeBwName, KiParameterTyp.Dezimal, KiDialogTexte.PspvEntnahmeBwErl, null, true),
        new("entnahmehoehe_prozess", "PufferSpProjektKiSicht.EntnahmehoeheProzess", KiDialogTexte.PspvEntnahmeProzessName, KiParameterTyp.Dezimal, KiDialogTexte.PspvEntnahmeProzessErl, null, true),
        new("bereitschaft_nach_temperatur", "PufferSpProjektKiSicht.BereitschaftNachTemperatur", KiDialogTexte.PspvBereitschaftTemperaturName, KiParameterTyp.Boolean, KiDialogTexte.PspvBereitschaftTemperaturErl),
        new("aufstellraum", "PufferSpProjektKiSicht.Aufstellraum", KiDialogTexte.PspvAufstellraumName, KiParameterTyp.Dezimal, KiDialogTexte.PspvAufstellraumErl, "°C", true),
        new("zonenanteile", "PufferSpProjektKiSicht.Zonenanteile", KiDialogTexte.PspvAnteileName, KiParameterTyp.Zeichen, KiDialogTexte.PspvAnteileErl, null, true),
        new("frischwassermodul", "PufferSpProjektKiSicht.Frischwassermodul", KiDialogTexte.PspvFwmName, KiParameterTyp.Boolean, KiDialogTexte.PspvFwmErl),
        new("fwm_graedigkeit", "PufferSpProjektKiSicht.FwmGraedigkeit", KiDialogTexte.PspvFwmGraedigkeitName, KiParameterTyp.Dezimal, KiDialogTexte.PspvFwmGraedigkeitErl, "K", true),
    };

    /// <summary>
    ///     WP-Anlagen-Eigenschaften (<c>Form_WP_Anlage</c>; rein deklarativ.)
    /// </summary>
    private static KiDialog WaermepumpeAnlage() => new("Form_WP_Anlage", KiDialogTexte.MaskeWpAnlage,
        new KiDialogFeld[]
        {
            new("anlage", "WaermepumpeAnlageKiSicht.Bezeichner", KiDialogTexte.WpaAnlageName, KiParameterTyp.Zeichen, KiDialogTexte.WpaAnlageErl, null, true, null, null, true),
            Ladestandfeld("WaermepumpeAnlageKiSicht."),
            new("vorlauf", "WaermepumpeAnlageKiSicht.Vorlauf", KiDialogTexte.WpaVorlaufName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpaVorlaufErl, "°C", true),
            new("ruecklauf", "WaermepumpeAnlageKiSicht.Ruecklauf", KiDialogTexte.WpaRuecklaufName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpaRuecklaufErl, "°C", true),
            new("extrapolation", "WaermepumpeAnlageKiSicht.Extrapolation", KiDialogTexte.WpaExtrapolationName, KiParameterTyp.Boolean, KiDialogTexte.WpaExtrapolationErl),
            new("heizstab", "WaermepumpeAnlageKiSicht.Heizstab", KiDialogTexte.WpaHeizstabName, KiParameterTyp.Boolean, KiDialogTexte.WpaHeizstabErl),
            new("sperrzeit", "WaermepumpeAnlageKiSicht.Sperrung", KiDialogTexte.WpaSperrungName, KiParameterTyp.Boolean, KiDialogTexte.WpaSperrungErl),
            new("sperrzeit_von", "WaermepumpeAnlageKiSicht.SperrzeitVon", KiDialogTexte.WpaSperrzeitVonName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpaSperrzeitVonErl, "h/Tag", true),
            new("sperrzeit_bis", "WaermepumpeAnlageKiSicht.SperrzeitBis", KiDialogTexte.WpaSperrzeitBisName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpaSperrzeitBisErl, "h/Tag", true),
            new("sperrfenster", "WaermepumpeAnlageKiSicht.Sperrfenster", KiDialogTexte.WpaSperrfensterName, KiParameterTyp.Zeichen, KiDialogTexte.WpaSperrfensterErl, null, true),
            new("bivalenter_betrieb", "WaermepumpeAnlageKiSicht.BivalenterBetrieb", KiDialogTexte.WpaBivalentName, KiParameterTyp.Boolean, KiDialogTexte.WpaBivalentErl),
            new("energietraeger", "WaermepumpeAnlageKiSicht.CarrierId", KiDialogTexte.WpaTraegerName, KiParameterTyp.Auswahl, KiDialogTexte.WpaTraegerErl),
            new("betriebsart", "WaermepumpeAnlageKiSicht.Betriebsart", KiDialogTexte.WpaBetriebsartName, KiParameterTyp.Auswahl, KiDialogTexte.WpaBetriebsartErl, null, true),
            new("bivalenztemperatur", "WaermepumpeAnlageKiSicht.Abschaltpunkt", KiDialogTexte.WpaAbschaltpunktName, KiParameterTyp.Dezimal, KiDialogTexte.WpaAbschaltpunktErl, "°C", true),
            new("einbindung", "WaermepumpeAnlageKiSicht.Einbindung", KiDialogTexte.WpaEinbindungName, KiParameterTyp.Auswahl, KiDialogTexte.WpaEinbindungErl, null, true),
            new("vorwaermbetrieb", "WaermepumpeAnlageKiSicht.Vorwaermbetrieb", KiDialogTexte.WpaVorwaermbetriebName, KiParameterTyp.Boolean, KiDialogTexte.WpaVorwaermbetriebErl),
            new("kaeltemittel", "WaermepumpeAnlageKiSicht.Kaeltemittel", KiDialogTexte.WpaKaeltemittelName, KiParameterTyp.Auswahl, KiDialogTexte.WpaKaeltemittelErl, null, true),
            new("geraetegrenzen", "WaermepumpeAnlageKiSicht.Lesewerte", KiDialogTexte.WpaLesewerteName, KiParameterTyp.Zeichen, KiDialogTexte.WpaLesewerteErl, null, true, null, null, true),
            new("abschaltpunkt_herleitung", "WaermepumpeAnlageKiSicht.AbschaltpunktHerleitung", KiDialogTexte.WpaAbschaltHerleitungName, KiParameterTyp.Zeichen, KiDialogTexte.WpaAbschaltHerleitungErl, null, true, null, null, true),
            new("bivalenz_herleitung", "WaermepumpeAnlageKiSicht.BivalenzHerleitung", KiDialogTexte.WpaHerleitungName, KiParameterTyp.Zeichen, KiDialogTexte.WpaHerleitungErl, null, true, null, null, true),
            new("bivalenz_hinweise", "WaermepumpeAnlageKiSicht.BivalenzBefunde", KiDialogTexte.WpaBefundeName, KiParameterTyp.Zeichen, KiDialogTexte.WpaBefundeErl, null, true, null, null, true),
            new("kuehlbetrieb", "WaermepumpeAnlageKiSicht.Kuehlbetrieb", KiDialogTexte.WpaKuehlbetriebName, KiParameterTyp.Boolean, KiDialogTexte.WpaKuehlbetriebErl),
            new("kuehl_vorlauf", "WaermepumpeAnlageKiSicht.KuehlVorlauf", KiDialogTexte.WpaKuehlVorlaufName, KiParameterTyp.Auswahl, KiDialogTexte.WpaKuehlVorlaufErl, "°C", true),
            new("hilfsstromanteil", "WaermepumpeAnlageKiSicht.KuehlHilfsstromanteil", KiDialogTexte.WpaHilfsstromName, KiParameterTyp.Dezimal, KiDialogTexte.WpaHilfsstromErl, "%", true),
            new("kuehltraeger", "WaermepumpeAnlageKiSicht.KuehlCarrierId", KiDialogTexte.WpaKuehltraegerName, KiParameterTyp.Auswahl, KiDialogTexte.WpaKuehltraegerErl, null, true),
            new("kuehl_abrechnung", "WaermepumpeAnlageKiSicht.KuehlAbrechnung", KiDialogTexte.WpaAbrechnungName, KiParameterTyp.Auswahl, KiDialogTexte.WpaAbrechnungErl),
            new("kuehl_frei", "WaermepumpeAnlageKiSicht.KuehlFrei", KiDialogTexte.WpaKuehlFreiName, KiParameterTyp.Boolean, KiDialogTexte.WpaKuehlFreiErl),
            new("kuehl_frei_graedigkeit", "WaermepumpeAnlageKiSicht.KuehlFreiGraedigkeitK", KiDialogTexte.WpaKuehlFreiGraedigkeitName, KiParameterTyp.Dezimal, KiDialogTexte.WpaKuehlFreiGraedigkeitErl, "K", true),
            new("kuehl_frei_leistung", "WaermepumpeAnlageKiSicht.KuehlFreiLeistungKw", KiDialogTexte.WpaKuehlFreiLeistungName, KiParameterTyp.Dezimal, KiDialogTexte.WpaKuehlFreiLeistungErl, "kW", true),
            new("kopplung_aktiv", "WaermepumpeAnlageKiSicht.KopplungAktiv", KiDialogTexte.KmaKopplungName, KiParameterTyp.Boolean, KiDialogTexte.WpaKopplungErl),
            new("kopplung_fuehrung", "WaermepumpeAnlageKiSicht.KopplungFuehrung", KiDialogTexte.KmaKopplungFuehrungName, KiParameterTyp.Auswahl, KiDialogTexte.WpaKopplungFuehrungErl),
            new("kopplung_kond_vorlauf_max", "WaermepumpeAnlageKiSicht.KopplungKondVorlaufMax", KiDialogTexte.KmaKopplungKondName, KiParameterTyp.Dezimal, KiDialogTexte.KmaKopplungKondErl, "°C", true, null, null, false, false, null, 20.0, 95.0),
            new("kopplung_graedigkeit", "WaermepumpeAnlageKiSicht.KopplungGraedigkeit", KiDialogTexte.WpaKopplungGraedigkeitName, KiParameterTyp.Dezimal, KiDialogTexte.WpaKopplungGraedigkeitErl, "K", true, null, null, false, false, null, 0.0, 20.0),
            new("kopplung_waermeziel", "WaermepumpeAnlageKiSicht.KopplungWaermeziel", KiDialogTexte.KmaKopplungWaermezielName, KiParameterTyp.Auswahl, KiDialogTexte.KmaKopplungWaermezielErl, null, true),
            new("kopplung_kaelteziel", "WaermepumpeAnlageKiSicht.KopplungKaelteziel", KiDialogTexte.KmaKopplungKaeltezielName, KiParameterTyp.Auswahl, KiDialogTexte.KmaKopplungKaeltezielErl, null, true),
            new("kopplung_quelle_ueberschuss", "WaermepumpeAnlageKiSicht.KopplungQuelleUeberschuss", KiDialogTexte.WpaKopplungQuelleName, KiParameterTyp.Boolean, KiDialogTexte.WpaKopplungQuelleErl),
            new("kopplung_waerme_ueberschuss", "WaermepumpeAnlageKiSicht.KopplungWaermeUeberschuss", KiDialogTexte.WpaKopplungUeberschussName, KiParameterTyp.Auswahl, KiDialogTexte.WpaKopplungUeberschussErl),
            new("hersteller", "WaermepumpeAnlageKiSicht.Firma", KiDialogTexte.WpaFirmaName, KiParameterTyp.Zeichen, KiDialogTexte.WpaFirmaErl, null, true),
            new("beschreibung", "WaermepumpeAnlageKiSicht.Beschreibung", KiDialogTexte.WpaBeschreibungName, KiParameterTyp.Zeichen, KiDialogTexte.WpaBeschreibungErl, null, true),
            new("typ", "WaermepumpeAnlageKiSicht.Typ", KiDialogTexte.WpaTypName, KiParameterTyp.Auswahl, KiDialogTexte.WpaTypErl, null, true),
            new("leistungsstufen", "WaermepumpeAnlageKiSicht.Regelung", KiDialogTexte.WpaRegelungName, KiParameterTyp.Auswahl, KiDialogTexte.WpaRegelungErl, null, true),
            new("aufstellung", "WaermepumpeAnlageKiSicht.Aufstellung", KiDialogTexte.WpaAufstellungName, KiParameterTyp.Auswahl, KiDialogTexte.WpaAufstellungErl, null, true),
            new("baujahr", "WaermepumpeAnlageKiSicht.Baujahr", KiDialogTexte.WpaBaujahrName, KiParameterTyp.Auswahl, KiDialogTexte.WpaBaujahrErl),
            new("nennleistung", "WaermepumpeAnlageKiSicht.Nennleistung", KiDialogTexte.WpaNennleistungName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpaNennleistungErl, "kW"),
            new("heizstab_leistung", "WaermepumpeAnlageKiSicht.HeizstabLeistung", KiDialogTexte.WpaHeizstabLeistungName, KiParameterTyp.Ganzzahl, KiDialogTexte.WpaHeizstabLeistungErl, "kW", true),
            new("kuehlleistung", "WaermepumpeAnlageKiSicht.Kuehlleistung", KiDialogTexte.WpaKuehlleistungName, KiParameterTyp.Dezimal, KiDialogTexte.WpaKuehlleistungErl, "kW", true),
            new("mehrleiter", "WaermepumpeAnlageKiSicht.Mehrleiter", KiDialogTexte.WpMehrleiterName, KiParameterTyp.Boolean, KiDialogTexte.WpMehrleiterErl),
        },
        new KiDialogKnopf[]
        {
            new("ok", "btn_OK", KiDialogTexte.KnopfOk),
            new("abbrechen", "btn_Abbrechen", KiDialogTexte.KnopfAbbrechen),
        });
}
