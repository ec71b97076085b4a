/*
 * Builds the list of input fields for the building-catalog dialog, in one of two modes chosen by a
 * flag. Each entry is a KiDialogFeld that ties a short key to a path under GebaeudeKatalogKiSicht,
 * a display name and an explanation from KiDialogTexte, a KiParameterTyp, and, where set, a unit,
 * bounds, a group and the weichtAb and mussGefuelltSein flags. A fixed block of fields is built
 * first. Fields from KiKonditionierungsfelder are then added in both modes, and the usage-profile
 * and zone fields only when the flag is false. The Ladestand field always comes last. Nothing is
 * shared between calls, because each call builds a new list.
 */
using System.Collections.Generic;
using KiKern;

namespace WindowsFormsApplication1
{
    public static partial class KiDialoge
    {
        /// <summary>
        /// The verwaltung flag switches between two field sets that share most entries. With
        /// verwaltung true the list holds the stricter name field, the fixed block, the
        /// conditioning fields and the Ladestand field. With verwaltung false the name field is the
        /// plain variant, and betriebsart, the usage-profile fields and the four zone fields are
        /// added as well. Because List&lt;T&gt; keeps insertion order, the order in which the steps
        /// below run is also the order of the entries in the result. Moving a step therefore
        /// changes where its fields appear relative to the others.
        /// </summary>
        private static List<KiDialogFeld> GebaeudeKatalogFelder(bool verwaltung)
        {
            var felder = new List<KiDialogFeld>
            {
                verwaltung
                ? new KiDialogFeld("name", "GebaeudeKatalogKiSicht.Name", KiDialogTexte.GebkNameName, KiParameterTyp.Text, KiDialogTexte.GebaNameErl, null, weichtAb: true, mussGefuelltSein: true)
                : new KiDialogFeld("name", "GebaeudeKatalogKiSicht.Name", KiDialogTexte.GebkNameName, KiParameterTyp.Text, KiDialogTexte.GebkNameErl),
                new KiDialogFeld("gebaeudetyp", "GebaeudeKatalogKiSicht.Typ", KiDialogTexte.GebkTypName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkTypErl, weichtAb: true),
                new KiDialogFeld("beschreibung", "GebaeudeKatalogKiSicht.Beschreibung", KiDialogTexte.GebkBeschreibungName, KiParameterTyp.Text, KiDialogTexte.GebkBeschreibungErl, weichtAb: true),
                new KiDialogFeld("gebaeudeart", "GebaeudeKatalogKiSicht.Gebaeudeart", KiDialogTexte.GebkArtName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkArtErl, weichtAb: true),
                new KiDialogFeld("baualtersklasse", "GebaeudeKatalogKiSicht.Baualtersklasse", KiDialogTexte.GebkBaualtersklasseName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkBaualtersklasseErl),
                new KiDialogFeld("baujahr", "GebaeudeKatalogKiSicht.Baujahr", KiDialogTexte.GebkBaujahrName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebkBaujahrErl, null, weichtAb: true, minimum: 1500, maximum: 2100),
                new KiDialogFeld("verwendung", "GebaeudeKatalogKiSicht.Verwendung", KiDialogTexte.GebkVerwendungName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkVerwendungErl, weichtAb: true),
                new KiDialogFeld("energiestandard", "GebaeudeKatalogKiSicht.Energiestandard", KiDialogTexte.GebkEnergiestandardName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkEnergiestandardErl, weichtAb: true),
                new KiDialogFeld("bauart", "GebaeudeKatalogKiSicht.Bauart", KiDialogTexte.GebkBauartName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkBauartErl),
                new KiDialogFeld("wohnflaeche", "GebaeudeKatalogKiSicht.WohnflaecheGesamt", KiDialogTexte.GebkWohnflaecheName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkWohnflaecheErl, "m²"),
                new KiDialogFeld("flaeche_nutzer", "GebaeudeKatalogKiSicht.FlaecheNutzer", KiDialogTexte.GebkFlaecheNutzerName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkFlaecheNutzerErl, "m²"),
                new KiDialogFeld("waermegewinne", "GebaeudeKatalogKiSicht.Waermegewinne", KiDialogTexte.GebkWaermegewinneName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkWaermegewinneErl, "W"),
                new KiDialogFeld("fensterdurchlassgrad", "GebaeudeKatalogKiSicht.Fensterdurchlassgrad", KiDialogTexte.GebkDurchlassgradName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkDurchlassgradErl),
                new KiDialogFeld("raumhoehe", "GebaeudeKatalogKiSicht.Raumhoehe", KiDialogTexte.GebkRaumhoeheName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkRaumhoeheErl, "m"),
                new KiDialogFeld("fensterflaeche_nord", "GebaeudeKatalogKiSicht.FensterflaecheNord", KiDialogTexte.GebkFfNordName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkFfNordErl, "m²"),
                new KiDialogFeld("fensterflaeche_sued", "GebaeudeKatalogKiSicht.FensterflaecheSued", KiDialogTexte.GebkFfSuedName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkFfSuedErl, "m²"),
                new KiDialogFeld("fensterflaeche_ostwest", "GebaeudeKatalogKiSicht.FensterflaecheOstWest", KiDialogTexte.GebkFfOstWestName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkFfOstWestErl, "m²"),
                new KiDialogFeld("flaeche_aussenwand", "GebaeudeKatalogKiSicht.FlaecheAussenwand", KiDialogTexte.GebkAussenwandName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAussenwandErl, "m²"),
                new KiDialogFeld("dachflaeche", "GebaeudeKatalogKiSicht.Dachflaeche", KiDialogTexte.GebkDachflaecheName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkDachflaecheErl, "m²"),
                new KiDialogFeld("grundflaeche", "GebaeudeKatalogKiSicht.Grundflaeche", KiDialogTexte.GebkGrundflaecheName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkGrundflaecheErl, "m²"),
                new KiDialogFeld("sonstige_flaechen", "GebaeudeKatalogKiSicht.SonstigeFlaechen", KiDialogTexte.GebkSonstFlaechenName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkSonstFlaechenErl, "m²"),
                new KiDialogFeld("u_aussenwand", "GebaeudeKatalogKiSicht.UWertAussenwand", KiDialogTexte.GebkUAussenwandName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkUAussenwandErl, "W/(m²·K)"),
                new KiDialogFeld("u_fenster", "GebaeudeKatalogKiSicht.UWertFenster", KiDialogTexte.GebkUFensterName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkUFensterErl, "W/(m²·K)"),
                new KiDialogFeld("u_dachflaeche", "GebaeudeKatalogKiSicht.UWertDachflaeche", KiDialogTexte.GebkUDachName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkUDachErl, "W/(m²·K)"),
                new KiDialogFeld("u_grundflaeche", "GebaeudeKatalogKiSicht.UWertGrundflaeche", KiDialogTexte.GebkUGrundName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkUGrundErl, "W/(m²·K)"),
                new KiDialogFeld("u_sonstiges", "GebaeudeKatalogKiSicht.UWertSonstiges", KiDialogTexte.GebkUSonstigesName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkUSonstigesErl, "W/(m²·K)"),
                new KiDialogFeld("soll_tag", "GebaeudeKatalogKiSicht.SollTag", KiDialogTexte.GebkSollTagName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkSollTagErl, "°C", weichtAb: true),
                new KiDialogFeld("nachtabsenkung", "GebaeudeKatalogKiSicht.Nachtabsenkung", KiDialogTexte.GebkNachtName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkNachtErl, "°C", weichtAb: true),
                new KiDialogFeld("nacht_beginn", "GebaeudeKatalogKiSicht.NachtBeginn", KiDialogTexte.GebkNachtBeginnName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebkNachtBeginnErl, "h", weichtAb: true, minimum: 0, maximum: 23),
                new KiDialogFeld("nacht_ende", "GebaeudeKatalogKiSicht.NachtEnde", KiDialogTexte.GebkNachtEndeName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebkNachtEndeErl, "h", weichtAb: true, minimum: 0, maximum: 23),
                new KiDialogFeld("max_temperatur", "GebaeudeKatalogKiSicht.MaxTemperatur", KiDialogTexte.GebkMaxTemperaturName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkMaxTemperaturErl, "°C", weichtAb: true),
                new KiDialogFeld("wochenendabsenkung", "GebaeudeKatalogKiSicht.Wochenendabsenkung", KiDialogTexte.GebkWochenendeName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkWochenendeErl, "°C", weichtAb: true),
                new KiDialogFeld("soll_ferien", "GebaeudeKatalogKiSicht.SollFerien", KiDialogTexte.GebkSollFerienName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkSollFerienErl, "°C", weichtAb: true),
                new KiDialogFeld("wbvk_fenster_wand", "GebaeudeKatalogKiSicht.WbvkFensterWand", KiDialogTexte.GebkFensterWandName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkFensterWandErl, "W/(m·K)", weichtAb: true),
                new KiDialogFeld("wbvk_wand_dach", "GebaeudeKatalogKiSicht.WbvkWandDach", KiDialogTexte.GebkWandDachName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkWandDachErl, "W/(m·K)", weichtAb: true),
                new KiDialogFeld("wbvk_aussenwand_keller", "GebaeudeKatalogKiSicht.WbvkAussenwandKeller", KiDialogTexte.GebkWandKellerName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkWandKellerErl, "W/(m·K)", weichtAb: true),
                new KiDialogFeld("anschluss_fenster_wand", "GebaeudeKatalogKiSicht.AnschlussFensterWand", KiDialogTexte.GebkAnschlussFensterName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAnschlussFensterErl, "m", weichtAb: true),
                new KiDialogFeld("anschluss_wand_dach", "GebaeudeKatalogKiSicht.AnschlussWandDach", KiDialogTexte.GebkAnschlussDachName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAnschlussDachErl, "m", weichtAb: true),
                new KiDialogFeld("anschluss_aussenwand_keller", "GebaeudeKatalogKiSicht.AnschlussAussenwandKeller", KiDialogTexte.GebkAnschlussKellerName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAnschlussKellerErl, "m", weichtAb: true),
                new KiDialogFeld("luftwechselrate", "GebaeudeKatalogKiSicht.Luftwechselrate", KiDialogTexte.GebkLuftwechselName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkLuftwechselErl, "1/h", weichtAb: true),
                new KiDialogFeld("rahmenanteil", "GebaeudeKatalogKiSicht.Rahmenanteil", KiDialogTexte.GebkRahmenanteilName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkRahmenanteilErl, weichtAb: true),
                new KiDialogFeld("verschattungsfaktor", "GebaeudeKatalogKiSicht.Verschattungsfaktor", KiDialogTexte.GebkVerschattungsfaktorName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkVerschattungsfaktorErl, weichtAb: true),
                new KiDialogFeld("masseanteil_aussen", "GebaeudeKatalogKiSicht.MasseanteilAussen", KiDialogTexte.GebkMasseanteilAussenName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkMasseanteilAussenErl, weichtAb: true),
                new KiDialogFeld("innenflaechenfaktor", "GebaeudeKatalogKiSicht.Innenflaechenfaktor", KiDialogTexte.GebkInnenflaechenfaktorName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkInnenflaechenfaktorErl, weichtAb: true),
                new KiDialogFeld("heizung_strahlungsanteil", "GebaeudeKatalogKiSicht.HeizungStrahlungsanteil", KiDialogTexte.GebkHeizungStrahlungsanteilName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkHeizungStrahlungsanteilErl, weichtAb: true),
                new KiDialogFeld("heizleistung_max", "GebaeudeKatalogKiSicht.HeizleistungMax", KiDialogTexte.GebkHeizleistungMaxName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkHeizleistungMaxErl, "kW", weichtAb: true),
                new KiDialogFeld("aufheizzeit_manuell", "GebaeudeKatalogKiSicht.AufheizzeitManuellH", KiDialogTexte.GebkAufheizzeitManuellName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAufheizzeitManuellErl, "h", weichtAb: true, minimum: 1, maximum: 47),
                new KiDialogFeld("bw_zirk_leistung", "GebaeudeKatalogKiSicht.BwZirkulationLeistungKw", KiDialogTexte.GbwZirkLeistungName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GbwKonfigErl, "kW", weichtAb: true, minimum: 0.0, maximum: 100.0),
                new KiDialogFeld("bw_zirk_laufzeit", "GebaeudeKatalogKiSicht.BwZirkulationLaufzeitHd", KiDialogTexte.GbwZirkLaufzeitName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GbwKonfigErl, null, weichtAb: true, minimum: 0.0, maximum: 24.0),
                new KiDialogFeld("bw_desinfektion", "GebaeudeKatalogKiSicht.BwDesinfektionAktiv", KiDialogTexte.GbwDesinfektionName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GbwKonfigErl),
                new KiDialogFeld("bw_desinfektion_intervall", "GebaeudeKatalogKiSicht.BwDesinfektionIntervallTage", KiDialogTexte.GbwIntervallName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GbwKonfigErl, null, weichtAb: true, minimum: 1, maximum: 31),
                new KiDialogFeld("bw_desinfektion_stunde", "GebaeudeKatalogKiSicht.BwDesinfektionStunde", KiDialogTexte.GbwStundeName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GbwKonfigErl, null, weichtAb: true, minimum: 0, maximum: 23),
                new KiDialogFeld("bw_desinfektion_ziel", "GebaeudeKatalogKiSicht.BwDesinfektionZielC", KiDialogTexte.GbwZielName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GbwKonfigErl, null, weichtAb: true, minimum: 55, maximum: 90),
                new KiDialogFeld("bw_desinfektion_volumen", "GebaeudeKatalogKiSicht.BwDesinfektionVolumenL", KiDialogTexte.SimDesinfVolumenName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GbwKonfigErl, "l", weichtAb: true, minimum: 0.0, maximum: 100000.0),
                new KiDialogFeld("bw_ferien_kopieren", "GebaeudeKatalogKiSicht.BwFerienKopieren", KiDialogTexte.GbwFerienKopierenName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GbwFerienErl),
                new KiDialogFeld("waermerueckgewinnung", "GebaeudeKatalogKiSicht.Waermerueckgewinnung", KiDialogTexte.GebkWaermerueckgewinnungName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkWaermerueckgewinnungErl, "%", weichtAb: true, minimum: 0.0, maximum: 100.0),
                new KiDialogFeld("sonnenschutz_heiztag_gebaeude", "GebaeudeKatalogKiSicht.SonnenschutzHeiztagOffenGebaeude", KiDialogTexte.GebkSsHeiztagName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkSsHeiztagErl),
                new KiDialogFeld("innere_lasten_konvektiv", "GebaeudeKatalogKiSicht.InnereLastenKonvektiv", KiDialogTexte.GebkKonvektivName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKonvektivErl, "%", weichtAb: true, minimum: 0.0, maximum: 100.0),
                new KiDialogFeld("regelgroesse", "GebaeudeKatalogKiSicht.Regelgroesse", KiDialogTexte.GebkRegelgroesseName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkRegelgroesseErl),
                new KiDialogFeld("aussenbauteile_strahlung", "GebaeudeKatalogKiSicht.AussenbauteileStrahlung", KiDialogTexte.GebkAussenbauteileStrahlungName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkAussenbauteileStrahlungErl),
                new KiDialogFeld("luftwechsel_infiltration", "GebaeudeKatalogKiSicht.LuftwechselInfiltration", KiDialogTexte.GebkLuftwechselInfiltrationName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkLuftwechselInfiltrationErl, "1/h", weichtAb: true),
                new KiDialogFeld("luftwechsel_nutzer", "GebaeudeKatalogKiSicht.LuftwechselNutzer", KiDialogTexte.GebkLuftwechselNutzerName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkLuftwechselNutzerErl, "1/h", weichtAb: true),
                new KiDialogFeld("sommerlueftung", "GebaeudeKatalogKiSicht.Sommerlueftung", KiDialogTexte.GebkSommerlueftungName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkSommerlueftungErl),
                new KiDialogFeld("sommerlueftung_luftwechsel", "GebaeudeKatalogKiSicht.SommerlueftungLuftwechsel", KiDialogTexte.GebkSommerLuftwechselName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkSommerLuftwechselErl, "1/h", weichtAb: true, minimum: 0.1, maximum: 20.0),
                new KiDialogFeld("sommerlueftung_abstand", "GebaeudeKatalogKiSicht.SommerlueftungAbstandK", KiDialogTexte.GebkSommerAbstandName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkSommerAbstandErl, "K", weichtAb: true, minimum: 0.0, maximum: 5.0),
                new KiDialogFeld("fensterflaeche_ost", "GebaeudeKatalogKiSicht.FensterflaecheOst", KiDialogTexte.GebkFensterflaecheOstName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkFensterflaecheOstErl, "m²", weichtAb: true),
                new KiDialogFeld("fensterflaeche_west", "GebaeudeKatalogKiSicht.FensterflaecheWest", KiDialogTexte.GebkFensterflaecheWestName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkFensterflaecheWestErl, "m²", weichtAb: true),
                new KiDialogFeld("kellertemperatur", "GebaeudeKatalogKiSicht.Kellertemperatur", KiDialogTexte.GebkKellertemperaturName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKellertemperaturErl, "°C", weichtAb: true),
                new KiDialogFeld("erdreich_u_wirksam", "GebaeudeKatalogKiSicht.ErdreichUWirksam", KiDialogTexte.GebkErdreichUWirksamName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkErdreichUWirksamErl, "W/(m²·K)", weichtAb: true),
                new KiDialogFeld("randbedingung", "GebaeudeKatalogKiSicht.Randbedingung", KiDialogTexte.GebkRandbedingungName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkRandbedingungErl),
                new KiDialogFeld("ferien_beginn_tag", "GebaeudeKatalogKiSicht.Ferien[].BeginnTag", KiDialogTexte.GebkFerienBeginnTagName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebkFerienBeginnTagErl, null, weichtAb: true, gruppe: "Zeitraum", minimum: 1, maximum: 31),
                new KiDialogFeld("ferien_beginn_monat", "GebaeudeKatalogKiSicht.Ferien[].BeginnMonat", KiDialogTexte.GebkFerienBeginnMonatName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebkFerienBeginnMonatErl, null, weichtAb: true, gruppe: "Zeitraum", minimum: 1, maximum: 12),
                new KiDialogFeld("ferien_ende_tag", "GebaeudeKatalogKiSicht.Ferien[].EndeTag", KiDialogTexte.GebkFerienEndeTagName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebkFerienEndeTagErl, null, weichtAb: true, gruppe: "Zeitraum", minimum: 1, maximum: 31),
                new KiDialogFeld("ferien_ende_monat", "GebaeudeKatalogKiSicht.Ferien[].EndeMonat", KiDialogTexte.GebkFerienEndeMonatName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebkFerienEndeMonatErl, null, weichtAb: true, gruppe: "Zeitraum", minimum: 1, maximum: 12),
                new KiDialogFeld("kuehlung_aktiv", "GebaeudeKatalogKiSicht.KuehlungAktiv", KiDialogTexte.GebkKuehlungAktivName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkKuehlungAktivErl),
                new KiDialogFeld("kuehl_sollwert", "GebaeudeKatalogKiSicht.KuehlSollwert", KiDialogTexte.GebkKuehlSollwertName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlSollwertErl, "°C", weichtAb: true),
                new KiDialogFeld("kuehlleistung_max", "GebaeudeKatalogKiSicht.KuehlleistungMax", KiDialogTexte.GebkKuehlleistungMaxName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlleistungMaxErl, "kW", weichtAb: true),
                new KiDialogFeld("kuehluebergabe_aktiv", "GebaeudeKatalogKiSicht.KuehluebergabeAktiv", KiDialogTexte.GebkKuehluebergabeAktivName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkKuehluebergabeAktivErl),
                new KiDialogFeld("kuehl_uebergabe_art", "GebaeudeKatalogKiSicht.KuehlUebergabeArt", KiDialogTexte.GebkKuehlUebergabeArtName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkKuehlUebergabeArtErl),
                new KiDialogFeld("kuehl_uebergabe_exponent", "GebaeudeKatalogKiSicht.KuehlUebergabeExponent", KiDialogTexte.GebkKuehlUebergabeExponentName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlUebergabeExponentErl, null, weichtAb: true, minimum: 1.0, maximum: 1.6),
                new KiDialogFeld("kuehl_uebergabe_nennleistung", "GebaeudeKatalogKiSicht.KuehlUebergabeNennleistung", KiDialogTexte.GebkKuehlUebergabeNennleistungName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlUebergabeNennleistungErl, "kW", weichtAb: true),
                new KiDialogFeld("kuehl_auslegung_vorlauf", "GebaeudeKatalogKiSicht.KuehlAuslegungVorlauf", KiDialogTexte.GebkKuehlAuslegungVorlaufName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlAuslegungVorlaufErl, "°C", weichtAb: true, minimum: 4, maximum: 22),
                new KiDialogFeld("kuehl_auslegung_ruecklauf", "GebaeudeKatalogKiSicht.KuehlAuslegungRuecklauf", KiDialogTexte.GebkKuehlAuslegungRuecklaufName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlAuslegungRuecklaufErl, "°C", weichtAb: true),
                new KiDialogFeld("kuehl_auslegung_raum", "GebaeudeKatalogKiSicht.KuehlAuslegungRaumtemperatur", KiDialogTexte.GebkKuehlAuslegungRaumName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlAuslegungRaumErl, "°C", weichtAb: true, minimum: 20, maximum: 30),
                new KiDialogFeld("kuehl_vorlaufgrenze", "GebaeudeKatalogKiSicht.KuehlVorlaufgrenze", KiDialogTexte.GebkKuehlVorlaufgrenzeName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlVorlaufgrenzeErl, "°C", weichtAb: true, minimum: 4, maximum: 22),
                new KiDialogFeld("kuehlkurve_aktiv", "GebaeudeKatalogKiSicht.KuehlkurveAktiv", KiDialogTexte.GebkKuehlkurveAktivName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkKuehlkurveAktivErl),
                new KiDialogFeld("kuehlkurve_fusspunkt", "GebaeudeKatalogKiSicht.KuehlkurveFusspunkt", KiDialogTexte.GebkKuehlkurveFusspunktName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlkurveFusspunktErl, "°C", weichtAb: true, minimum: 4, maximum: 22),
                new KiDialogFeld("kuehlkurve_raumeinfluss", "GebaeudeKatalogKiSicht.KuehlkurveRaumeinfluss", KiDialogTexte.GebkKuehlkurveRaumeinflussName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlkurveRaumeinflussErl, null, weichtAb: true, minimum: 0.0, maximum: 10.0),
                new KiDialogFeld("kuehlkurve_auslegung_weg", "GebaeudeKatalogKiSicht.KuehlkurveAuslegungWeg", KiDialogTexte.GebkKuehlkurveWegName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkKuehlkurveWegErl),
                new KiDialogFeld("kuehlkurve_auslegung_aussen", "GebaeudeKatalogKiSicht.KuehlkurveAuslegungAussen", KiDialogTexte.GebkKuehlkurveAussenName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkKuehlkurveAussenErl, "°C", weichtAb: true, minimum: 0, maximum: 60),
                new KiDialogFeld("heizkreis_aktiv", "GebaeudeKatalogKiSicht.HeizkreisAktiv", KiDialogTexte.GebkHeizkreisAktivName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkHeizkreisAktivErl),
                new KiDialogFeld("uebergabe_art", "GebaeudeKatalogKiSicht.UebergabeArt", KiDialogTexte.GebkUebergabeArtName, KiParameterTyp.Listenauswahl, KiDialogTexte.GebkUebergabeArtErl),
                new KiDialogFeld("uebergabe_exponent", "GebaeudeKatalogKiSicht.UebergabeExponent", KiDialogTexte.GebkUebergabeExponentName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkUebergabeExponentErl, null, weichtAb: true, minimum: 1.0, maximum: 1.6),
                new KiDialogFeld("uebergabe_nennleistung", "GebaeudeKatalogKiSicht.UebergabeNennleistung", KiDialogTexte.GebkUebergabeNennleistungName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkUebergabeNennleistungErl, "kW", weichtAb: true),
                new KiDialogFeld("auslegung_vorlauf", "GebaeudeKatalogKiSicht.AuslegungVorlauf", KiDialogTexte.GebkAuslegungVorlaufName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAuslegungVorlaufErl, "°C", weichtAb: true, minimum: 25, maximum: 90),
                new KiDialogFeld("auslegung_ruecklauf", "GebaeudeKatalogKiSicht.AuslegungRuecklauf", KiDialogTexte.GebkAuslegungRuecklaufName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAuslegungRuecklaufErl, "°C", weichtAb: true),
                new KiDialogFeld("auslegung_raum", "GebaeudeKatalogKiSicht.AuslegungRaumtemperatur", KiDialogTexte.GebkAuslegungRaumName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAuslegungRaumErl, "°C", weichtAb: true, minimum: 15, maximum: 26),
                new KiDialogFeld("auslegung_aussen", "GebaeudeKatalogKiSicht.AuslegungAussentemperatur", KiDialogTexte.GebkAuslegungAussenName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkAuslegungAussenErl, "°C", weichtAb: true, minimum: -30, maximum: 5),
                new KiDialogFeld("heizkurve_aktiv", "GebaeudeKatalogKiSicht.HeizkurveAktiv", KiDialogTexte.GebkHeizkurveAktivName, KiParameterTyp.Ankreuzfeld, KiDialogTexte.GebkHeizkurveAktivErl),
                new KiDialogFeld("heizkurve_niveau", "GebaeudeKatalogKiSicht.HeizkurveNiveau", KiDialogTexte.GebkHeizkurveNiveauName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkHeizkurveNiveauErl, "K", weichtAb: true, minimum: -10, maximum: 10),
                new KiDialogFeld("heizkurve_steilheit", "GebaeudeKatalogKiSicht.HeizkurveSteilheit", KiDialogTexte.GebkHeizkurveSteilheitName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkHeizkurveSteilheitErl, null, weichtAb: true, minimum: 0.2, maximum: 3.0),
                new KiDialogFeld("heizkurve_raumeinfluss", "GebaeudeKatalogKiSicht.HeizkurveRaumeinfluss", KiDialogTexte.GebkHeizkurveRaumeinflussName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkHeizkurveRaumeinflussErl, "K/K", weichtAb: true, minimum: 0.0, maximum: 10.0),
                new KiDialogFeld("proportionalband", "GebaeudeKatalogKiSicht.Proportionalband", KiDialogTexte.GebkProportionalbandName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebkProportionalbandErl, "K", weichtAb: true, minimum: 0.0, maximum: 5.0),
                new KiDialogFeld("sollwertprofil", "GebaeudeKatalogKiSicht.Sollwertprofil", KiDialogTexte.GebkSollwertprofilName, KiParameterTyp.Text, KiDialogTexte.GebkSollwertprofilErl, weichtAb: true),
                new KiDialogFeld("rechenweg", "GebaeudeKatalogKiSicht.Rechenweg", KiDialogTexte.GebkRechenwegName, KiParameterTyp.Text, KiDialogTexte.GebkRechenwegErl, mussGefuelltSein: true)
            };


            // This check runs after the initializer, so a betriebsart field added here lands
            // directly behind rechenweg. When verwaltung is true the step is skipped, and the
            // conditioning fields follow rechenweg instead. Keep this in mind if any code reads
            // entries by index, because the index of every later entry differs between the two
            // modes.
            if (!verwaltung)
            {
                // Betriebsart is a required text field, marked with mussGefuelltSein, but it has
                // no unit, bounds or weichtAb flag. It exists only in the non-verwaltung list, so
                // a verwaltung dialog built from this method never contains the key "betriebsart".
                // Any lookup of that key in verwaltung mode will therefore find nothing. The path
                // follows the same GebaeudeKatalogKiSicht.<Property> pattern as the fixed block,
                // without a [] segment, so it refers to a single value rather than to list
                // entries.
                felder.Add(new KiDialogFeld("betriebsart", "GebaeudeKatalogKiSicht.Betriebsart", KiDialogTexte.GebkBetriebsartName, KiParameterTyp.Text, KiDialogTexte.GebkBetriebsartErl, mussGefuelltSein: true));
            }

            // The conditioning fields come from KiKonditionierungsfelder.Dialogfelder() and are
            // appended in the order that call yields them. This is the one external block that
            // both modes include, so these entries are always present whatever the flag. They sit
            // directly behind rechenweg when verwaltung is true, and behind betriebsart when it is
            // false. AddRange throws ArgumentNullException if it is passed null, so this method
            // depends on that call returning a collection, even an empty one. An empty collection
            // adds nothing and leaves the rest of the order unchanged.
            felder.AddRange(KiKonditionierungsfelder.Dialogfelder());

            // This is a second check of the same flag, placed after the conditioning fields so
            // that the usage-profile and zone entries follow them rather than the fixed block. It
            // cannot be merged with the earlier betriebsart check without moving betriebsart, or
            // these fields, relative to the conditioning fields. That move would change the order
            // of the returned list in non-verwaltung mode.
            if (!verwaltung)
            {
                // The usage-profile fields from KiNutzungsprofilfelder.Dialogfelder() are added
                // only here, so they exist only in non-verwaltung mode. As with the conditioning
                // fields, they keep whatever order that call yields. AddRange would throw if it
                // received null instead of a collection.
                felder.AddRange(KiNutzungsprofilfelder.Dialogfelder());
                // The four zone entries that follow all point at paths under Zonen[] and share
                // gruppe "Nummer", mirroring how the ferien_* entries share gruppe "Zeitraum" for
                // paths under Ferien[]. Each is also marked both weichtAb and mussGefuelltSein.
                // This one, zone_name, is the text member of the group. Unlike the fixed block,
                // where only the verwaltung name field and rechenweg are required, every field in
                // this zone group is required.
                felder.Add(new KiDialogFeld("zone_name", "GebaeudeKatalogKiSicht.Zonen[].Name", KiDialogTexte.GebzZoneName, KiParameterTyp.Text, KiDialogTexte.GebzZoneNameErl, weichtAb: true, gruppe: "Nummer", mussGefuelltSein: true));
                // Zone_nutzflaeche is a decimal area in m² with no bounds set, so this list puts
                // no range on it. That matches how the area fields of the fixed block, such as
                // wohnflaeche and grundflaeche, are declared without minimum or maximum. It takes
                // the next position after zone_name, which keeps the zone entries in their
                // declared order.
                felder.Add(new KiDialogFeld("zone_nutzflaeche", "GebaeudeKatalogKiSicht.Zonen[].Nutzflaeche", KiDialogTexte.GebzZoneNutzflaecheName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebzZoneNutzflaecheErl, "m²", weichtAb: true, gruppe: "Nummer", mussGefuelltSein: true));
                // Zone_ht is a decimal value whose unit is given as W/K, and, like the other zone
                // entries, it has no bounds. Its path ends in the property HT under Zonen[].
                // Together with zone_nutzflaeche and zone_bauteile, it gives each zone a required
                // value in the "Nummer" group.
                felder.Add(new KiDialogFeld("zone_ht", "GebaeudeKatalogKiSicht.Zonen[].HT", KiDialogTexte.GebzZoneHTName, KiParameterTyp.Dezimalzahl, KiDialogTexte.GebzZoneHTErl, "W/K", weichtAb: true, gruppe: "Nummer", mussGefuelltSein: true));
                // Zone_bauteile is the one whole-number field of the zone group. It has no unit
                // and no bounds, so this list allows any value that KiParameterTyp.GanzeZahl
                // accepts. It is the last entry added only in non-verwaltung mode. Any zone field
                // added later should follow the same pattern: the Zonen[] path prefix, gruppe
                // "Nummer" and the same flags.
                felder.Add(new KiDialogFeld("zone_bauteile", "GebaeudeKatalogKiSicht.Zonen[].Bauteile", KiDialogTexte.GebzZoneBauteileName, KiParameterTyp.GanzeZahl, KiDialogTexte.GebzZoneBauteileErl, weichtAb: true, gruppe: "Nummer", mussGefuelltSein: true));

            }
            // Ladestandfeld is passed the prefix "GebaeudeKatalogKiSicht.", the same prefix that
            // every path in this method starts with. Because this call sits outside both
            // conditional blocks and after them, the field it returns is the final entry in both
            // modes. With verwaltung true it follows the conditioning fields, and with verwaltung
            // false it follows zone_bauteile.
            felder.Add(Ladestandfeld("GebaeudeKatalogKiSicht."));

            // A new list is returned on each call, so callers may add, remove or reorder entries
            // without affecting any later call. The elements built in this method are also new on
            // each call. For a trace, calling with verwaltung true yields the required name, the
            // fixed block through rechenweg, then the conditioning fields and Ladestand. Calling
            // with verwaltung false yields the plain name, the same fixed block, then betriebsart,
            // the conditioning fields, the usage-profile fields, the four zone fields and
            // Ladestand.
            return felder;
        }
    }
}
