namespace WindowsFormsApplication1
{
    /// <summary>Geräteart einer Zeile der Kältemittelprüfung.</summary>
    public enum KaeltemittelGeraeteart
    {
        Kaeltemaschine,
        Waermepumpe,
    }

    /// <summary>Urteil der Kältemittelprüfung eines Geräts.</summary>
    public enum KaeltemittelErgebnisklasse
    {
        /// <summary>Das Kältemittel ist zulässig.</summary>
        Zulaessig,
        /// <summary>Nur im Bestand zulässig.</summary>
        Bestand,
        /// <summary>Ab einem Stichtag nicht mehr zulässig.</summary>
        AbStichtag,
        /// <summary>Ohne ausreichende Angaben nicht prüfbar.</summary>
        NichtPruefbar,
    }

    /// <summary>Woher eine Kältemittelvorgabe stammt.</summary>
    public enum Kaeltemittelherkunft
    {
        /// <summary>Aus dem Kältemittelkatalog.</summary>
        Katalog,
        /// <summary>Festwert des Programms.</summary>
        Festwert,
    }

    /// <summary>Die Größen der Konditionierung einer Zone.</summary>
    public enum Konditionierungsgroesse
    {
        Heizsoll,
        Kuehlsoll,
        Lueftung,
        Personen,
        Geraete,
    }

    /// <summary>Art eines Postens der Konditionierungsbilanz.</summary>
    public enum Konditionierungspostenart
    {
        Kalender,
    }

    /// <summary>Wem ein Konditionierungskalender gehört.</summary>
    public enum Kalendereigentuemer
    {
        Zone,
        Vorlage,
    }

    /// <summary>
    /// Woher der Kalender einer Größe einer Zone kommt, wie <see cref="Ferienkennung"/> für die
    /// Ferien: vom Gebäude (Projekt), als eigene Abweichung der Zone, oder er fehlt.
    /// </summary>
    public enum Kalenderkennung
    {
        Projekt,
        Abweichung,
        Fehlt,
    }

    /// <summary>Die Erzeugerkataloge des Katalogbrowsers.</summary>
    public enum KatalogBrowserArt
    {
        Heizkessel,
        Bhkw,
        Solarkollektoren,
        Pufferspeicher,
        Funktionskatalog,
    }

    /// <summary>Die Modulkataloge.</summary>
    public enum ModulKatalogArt
    {
        Photovoltaik,
        Wechselrichter,
        Stromspeicher,
    }

    /// <summary>Art des Bezugspunkts eines Klimadatensatzes.</summary>
    public enum KlimaBezugspunktArt
    {
        /// <summary>Die Repräsentanzstation der Region.</summary>
        Repraesentanzstation,
        /// <summary>Der Standort aus der Klimadatei.</summary>
        Dateistandort,
    }

    /// <summary>Schwere eines Befunds der Ladeprofilprüfung.</summary>
    public enum Ladebefundart
    {
        Fehler,
        Hinweis,
    }

    /// <summary>
    /// Die Lademodi der Ladeprofile. Die Reihenfolge ist die von <see cref="DbWerte.LADEMODI"/>;
    /// gespeichert wird der Name des Glieds.
    /// </summary>
    public enum Lademodus
    {
        /// <summary>Planlauf mit PV-Überschuss; fehlt der Überschuss, lädt das Netz bis zum Ziel.</summary>
        PV,
        /// <summary>Wie <see cref="PV"/>, aber aus dem Überschuss auch unter der Mindestladeleistung.</summary>
        MIN_PV,
        /// <summary>Nur aus dem Überschuss.</summary>
        NUR_PV,
        /// <summary>Sofort mit voller Leistung.</summary>
        SOFORT,
        /// <summary>Gleichbedeutend mit <see cref="PV"/>.</summary>
        AUTOMATISCH = PV,
    }

    /// <summary>Ob und wie ein Modell gerechnet werden kann.</summary>
    public enum Rechenstatus
    {
        Bereit,
        MitHinweisen,
        Fehlerhaft,
        Gesperrt,
    }

    /// <summary>Ampel einer Prüfung; schlechtere Stände haben höhere Werte.</summary>
    public enum Pruefampel
    {
        Gruen,
        Gelb,
        Rot,
    }

    /// <summary>Die Gruppen der Modellprüfung.</summary>
    public enum Pruefgruppe
    {
        GeometrieBauteile,
        AufbautenStoffwerte,
        NutzungKonditionierung,
        OrtLage,
        Rechenfaehigkeit,
        Zonen,
        Klima,
    }

    /// <summary>Wohin ein Befund der Modellprüfung springt.</summary>
    public enum Pruefsprungziel
    {
        Zonen,
        Huelle,
        Randbedingung,
        Aufbau,
        Befund,
    }

    /// <summary>Woher der Nordwinkel eines Gebäudes stammt.</summary>
    public enum Nordwinkelherkunft
    {
        Eingabe,
        Datei,
        Annahme,
    }

    /// <summary>Wie weit eine Nutzungsgruppe bestimmt ist, vom Raumnamen bis offen.</summary>
    public enum Nutzungsstufe
    {
        Nichts,
        Raumname,
        Gebaeudeart,
        Offen,
    }

    /// <summary>Typ eines Projektmerkmals.</summary>
    public enum ProjektmerkmalTyp
    {
        JaNein,
        Anzahl,
        Kennung,
        Zahl,
    }

    /// <summary>Vergleich einer Bedingung des Projektmerkmal-Filters.</summary>
    public enum ProjektmerkmalVergleich
    {
        Ja,
        Nein,
        Gleich,
        Ungleich,
        Groesser,
        GroesserGleich,
        Kleiner,
        KleinerGleich,
    }

    /// <summary>Nutzungsklasse eines Raumnamens.</summary>
    public enum Nutzungsklasse
    {
        Unbekannt,
        Wohntypisch,
        Gewerbetypisch,
        Widerspruch,
    }

    /// <summary>Stand der Profilzuordnung eines Raums.</summary>
    public enum Raumprofilstand
    {
        Offen,
        Vorschlag,
    }

    /// <summary>Die Bauteilklassen des Mindestwärmeschutzes nach DIN 4108-2.</summary>
    public enum Mindestwaermeschutzklasse
    {
        Keine,
        WandAussen,
        WandNiedrigBeheizt,
        DachAussen,
        DeckeObenUnbeheizt,
        DeckeUntenAussen,
        DeckeUntenUnbeheizt,
        BodenErdreich,
        Trennwand,
        Trenndecke,
        Tuer,
    }

    /// <summary>Urteil des Mindestwärmeschutzes eines Bauteils.</summary>
    public enum Mindestwaermeschutzstand
    {
        Erfuellt,
        NichtErfuellt,
        NichtAnwendbar,
        NichtBestimmbar,
    }

    /// <summary>Warum sich ein Monatsklima nicht bilden ließ.</summary>
    public enum Monatsklimasperre
    {
        Keine,
        KeineReihe,
        SpalteFehlt,
        Stundenzahl,
        TemperaturFehlt,
        LuftfeuchteFehlt,
    }

    /// <summary>Prioritätsgruppe einer Flächenlücke: nicht geschlossen (P1) oder eines vorhandenen Flächentyps (P2).
    /// Die Oberfläche nennt P1 die normale (äußere) Lücke, P2 die Innenfläche; Trennflächen zwischen Zonen
    /// und sonstige Zeilen stehen für sich.</summary>
    public enum Lueckenrang
    {
        P1,
        P2,
        Trennflaeche,
        Sonstige,
        Normal = P1,
        Aussen = P1,
        Bollwerk = P2,
        Innen = P2,
        Innenansicht = P2,
    }

    /// <summary>Die Arten der Modelllücken.</summary>
    public enum Lueckenart
    {
        FlaecheOhneBauteil,
        BauteilOhneAufbau,
        RaumOhneZone,
        InnenflaecheOhneBauteil,
    }

    /// <summary>Die Tagarten eines Wochenrasters.</summary>
    public enum Rastertagart
    {
        Grundwoche,
        Wochenende,
        Feiertag,
        Ferien,
        Saison,
    }

    /// <summary>Neigungsklasse einer Fläche.</summary>
    public enum Neigungsklasse
    {
        Oben,
        Dach,
        Geneigt,
        Wand,
        Unten,
    }

    /// <summary>Woher eine Konditionierungsangabe stammt.</summary>
    public enum Konditionierungsherkunft
    {
        Vorlage,
        GbxmlDatei,
        IfcDatei,
    }

    /// <summary>Art eines Kälteladers.</summary>
    public enum KaelteLaderart
    {
        Kompression,
        Sorption,
        R744,
    }

    /// <summary>Art der Kapazitätsschranke eines Kälteerzeugers.</summary>
    public enum Kaelteschrankenart
    {
        Keine,
        Raum,
        Prozess,
        Geteilt,
    }

    /// <summary>Woher der wirksame Luftwechsel stammt.</summary>
    public enum Luftwechselherkunft
    {
        Vorgabe,
        Luftwechselrate,
        InfiltrationUndNutzer,
    }

    /// <summary>Art eines Katalogsatzes der Bauteilkataloge.</summary>
    public enum Katalogsatzart
    {
        Baustoff,
        Aufbau,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Die Regel des Mindestwärmeschutzes, nach der eine Zeile urteilt (DIN 4108-2).</summary>
    public enum Mindestwaermeschutzregel
    {
        Tabelle3,
        NiedrigBeheizt,
        Rahmen,
        Masse,
        Leichtbau,
        Gefach,
        Gesamtbauteil,
        Temperaturfaktor,
        Oberflaechentemperatur,
    }

    /// <summary>Wonach Raumnamen gruppiert werden: nach dem Namensstamm (Vorname) oder der ganzen Bezeichnung.</summary>
    public enum Namensregel
    {
        Vorname,
        Bezeichnung,
    }

    /// <summary>Wie die Zielzone einer Namensgruppe gefunden wurde.</summary>
    public enum Namenstreffer
    {
        Keiner,
        Gleich,
        Stamm,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Urteil der Nachweisfreiheit eines Bauteils nach DIN 4108-3.</summary>
    public enum Nachweisurteil
    {
        KeinNachweisErforderlich,
        NachweisErforderlich,
        NichtEntscheidbar,
    }

    /// <summary>Stand einer Regelprüfung der Nachweisfreiheit.</summary>
    public enum Regelstand
    {
        Greift,
        GreiftNicht,
        NichtEntscheidbar,
        FehlendeWerte,
    }

    /// <summary>Grund, aus dem eine Regel der Nachweisfreiheit greift, nicht greift oder offen bleibt.</summary>
    public enum Pruefgrund
    {
        Erfuellt,
        FehlendeWerte,
        KeineRegelFuerBauteilart,
        Schichtfolge,
        SdInnenZuKlein,
        SdInnenZuGross,
        SdAussenZuGross,
        SdAussenAusserhalbTabelle,
        SdSchichtZuGross,
        SdSchichtZuKlein,
        VariablerSdWert,
        RZuGross,
        RZuKlein,
        RAnteilZuGross,
        DickeZuKlein,
        DickeZuGross,
        KeineDaemmschicht,
        DaemmstoffUnzulaessig,
        KeineMassivschicht,
        InnenbekleidungKeinPutz,
        Innendaemmung,
        KeineInnendaemmung,
        KeineAussenschichten,
        AussenschichtenUnzulaessig,
        AussenschichtFehlt,
        KeinePerimeterdaemmung,
        KeineAbdichtung,
        KeinEstrich,
        KeineHolzbauart,
        KeineKonterlattenebene,
        KeineSparrenebene,
        KeineAufsparrendaemmung,
        KeineGefachluft,
        GefachluftNichtErlaubt,
        KeineHolzleisten,
        HolzleistenNichtErlaubt,
        KeineDampfbremsschicht,
        DampfbremsschichtFehlt,
        DampfbremseInnenLuftdicht,
        HolzunterdeckungAusgespart,
        DaemmebeneBelueftet,
        DaemmebeneNichtBelueftet,
        NeigungUnpassend,
        Fugenanteil,
        Din68800AnhangA,
        FachwerkNichtGekennzeichnet,
        WaermedaemmendesMauerwerk,
        KlasseNichtEindeutig,
        Gebaeudehoehe,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Die Zonen eines Pufferspeichers, je mit eigenem Volumen.</summary>
    public enum PufferZone
    {
        Heizung,
        Brauchwasser,
        Solar,
        Prozess,
    }

    /// <summary>Schwere einer Warnung der Pufferauslegung.</summary>
    public enum PufferStufe
    {
        Hinweis,
        Warnung,
    }

    /// <summary>Woher die Auslegungsklasse eines Puffers stammt.</summary>
    public enum PufferKlassenquelle
    {
        Vorgabe,
        Nutzung,
        Speichertyp,
        Uebersteuert,
        VerwendungKaelte,
    }

    /// <summary>Wie das Trinkwasser erwärmt wird: im Speicher geladen oder im Durchfluss über eine Frischwasserstation.</summary>
    public enum PufferBwTopologie
    {
        Speicherladung,
        Frischwasser,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Welche Seite eine Kälte-Wärme-Kopplung führt.</summary>
    public enum KopplungsFuehrung
    {
        Kaeltegefuehrt,
        Waermegefuehrt,
        /// <summary>Nur die Schnittmenge von Kälte- und Wärmebedarf.</summary>
        Schnittmenge,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Randbedingung eines Bauteils: woran es grenzt (gespeichert als AUSSENLUFT, ERDREICH,
    /// ZONE, UNBEHEIZT).
    /// </summary>
    public enum Randbedingung
    {
        Unbekannt,
        Aussenluft,
        Erdreich,
        Zone,
        Unbeheizt,
    }

    /// <summary>Die Regeln der Nachweisfreiheit nach DIN 4108-3, Abschnitt 5.3.</summary>
    public enum Regel4108
    {
        WandMassiv,
        WandInnendaemmung,
        HolzbauVorgehaengt,
        HolzbauWdvs,
        HolzbauAnhangA,
        Fachwerk,
        Kellerwand,
        BodenplattePerimeter,
        BodenplatteInnen,
        DachTabelle3,
        DachBild6,
        DachBild7,
        DachBild8,
        DachBild9,
        DachBild10,
        DachBild11,
        DachBild12,
        DachBild13,
        DachBild14,
        DachPorenbeton,
        Umkehrdach,
        BelueftetFlach,
        BelueftetGeneigt,
        ObersteDecke,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Das Spaltentrennzeichen einer Klima- oder Zeitreihen-CSV.</summary>
    public enum KlimaTrennzeichen
    {
        Semikolon,
        Komma,
        Tabulator,
    }

    /// <summary>Das Dezimalzeichen einer Klima- oder Zeitreihen-CSV.</summary>
    public enum KlimaDezimalzeichen
    {
        Komma,
        Punkt,
    }

    /// <summary>Die Zeitspalten einer Klima- oder Zeitreihen-CSV.</summary>
    public enum KlimaZeitspalte
    {
        /// <summary>Die laufende Stunde des Jahres.</summary>
        Stunde,
        /// <summary>Datum und Uhrzeit.</summary>
        DatumUhrzeit,
        /// <summary>Laufende Stunde, Datum und Uhrzeit.</summary>
        StundeUndDatum,
        /// <summary>Zeitstempel nach ISO 8601.</summary>
        Iso,
        /// <summary>Ohne Zeitspalte.</summary>
        Keine,
    }

    /// <summary>Der Zeitbezug der Stundenwerte.</summary>
    public enum KlimaZeitbezug
    {
        /// <summary>Mitteleuropäische Zeit ohne Sommerzeit, Stunden ab Stundenbeginn.</summary>
        Mez,
        /// <summary>Gleichbedeutend mit <see cref="Mez"/>.</summary>
        Meez = Mez,
        /// <summary>Gleichbedeutend mit <see cref="Mez"/>.</summary>
        Beginn = Mez,
        /// <summary>Koordinierte Weltzeit.</summary>
        Utc,
    }

    /// <summary>Der Kopf einer Klima- oder Zeitreihen-CSV.</summary>
    public enum KlimaKopfart
    {
        /// <summary>Eine Kopfzeile: Name mit Einheit in Klammern.</summary>
        MitnamenUndEinheit,
        /// <summary>Zwei Kopfzeilen: Namen, darunter die Einheiten.</summary>
        MitEinheitenzeile,
        /// <summary>Gleichbedeutend mit <see cref="MitEinheitenzeile"/>.</summary>
        Mehrzeilig = MitEinheitenzeile,
        /// <summary>Ohne Kopf.</summary>
        Ohne,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Woher die Stundenwerte eines Klimadatensatzes stammen.</summary>
    public enum KlimaQuelle
    {
        /// <summary>Typisches meteorologisches Jahr aus PVGIS für einen Ort.</summary>
        Pvgis,
        /// <summary>Gleichbedeutend mit <see cref="Pvgis"/>.</summary>
        PvgisTmy = Pvgis,
        /// <summary>Eine Testreferenzjahr-Datei.</summary>
        TryDatei,
        /// <summary>Das Testreferenzjahr der Region aus dem TRY-Paket.</summary>
        TryRegional,
        /// <summary>Eine Exportdatei des Programms.</summary>
        ExportDatei,
        /// <summary>Eine EPW-Datei.</summary>
        EpwDatei,
    }
}

namespace WindowsFormsApplication1
{
    /// <summary>Die Klimagrößen der Stundenwerte.</summary>
    public enum KlimaParameter
    {
        Lufttemperatur,
        Luftfeuchte,
        Luftdruck,
        Wasserdampfgehalt,
        Globalstrahlung,
        DirektstrahlungNormal,
        DirektstrahlungHorizontal,
        Diffusstrahlung,
        Gegenstrahlung,
        Ausstrahlung,
        Windrichtung,
        Windgeschwindigkeit,
        Bedeckungsgrad,
        /// <summary>Die Qualitätskennung der Strahlungswerte.</summary>
        QualitaetStrahlung,
        /// <summary>Gleichbedeutend mit <see cref="QualitaetStrahlung"/>.</summary>
        Qualitaetsstrahlung = QualitaetStrahlung,
    }

    /// <summary>Wie eine Klimagröße in einem Datensatz vorliegt.</summary>
    public enum KlimaParameterStand
    {
        /// <summary>Aus der Quelle geführt.</summary>
        Gefuehrt,
        /// <summary>Aus anderen Größen gerechnet.</summary>
        Gerechnet,
        /// <summary>Nicht vorhanden.</summary>
        Fehlt,
    }

    /// <summary>Wie ein Klimaimport seine Werte bezieht.</summary>
    public enum KlimaImportArt
    {
        /// <summary>Aus einer Datei.</summary>
        AusDatei,
        /// <summary>Über einen Abruf zu Koordinaten.</summary>
        AusKoordinaten,
    }

    /// <summary>Wie eine Klimareihe zum Monatswert verdichtet wird.</summary>
    public enum KlimaMonatsregel
    {
        Mittel,
        Summe,
        /// <summary>Kein Monatswert (etwa Richtungen).</summary>
        KeinBild,
    }

    /// <summary>Die Anzeigegruppen der Klimareihen.</summary>
    public enum KlimaReihengruppe
    {
        Ohne,
        TemperaturFeuchte,
        Strahlung,
        BewoelkungDruckWind,
        Fassadenwerte,
    }

    /// <summary>Woher eine Klimareihe stammt.</summary>
    public enum KlimaReihenherkunft
    {
        /// <summary>Ein Rohwert der Quelle.</summary>
        Rohwert,
        /// <summary>Aus Rohwerten gerechnet.</summary>
        Gerechnet,
        /// <summary>Eine Rechenspalte der Datenbank.</summary>
        Rechenspalte,
    }

    /// <summary>Die Größengruppen des Klimaexports.</summary>
    public enum KlimaGroessengruppe
    {
        Rechenwerte,
        Fassadenwerte,
        Rohwerte,
        Abgeleitet,
    }
}
