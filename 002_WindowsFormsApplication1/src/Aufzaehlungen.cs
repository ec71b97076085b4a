/*
 * Declares enumerations used across the program, some public and some internal, none with any
 * behaviour of its own. Most members take implicit values that count up from zero in declaration
 * order. So the first member is each such enum's default, and inserting or reordering members
 * renumbers every member after it. Aufbauluecke and Ersatzvermerk are [Flags] sets of power-of-two
 * bits meant to be combined, and that attribute is what the System import serves. Abgleichstufe
 * and Auslegungsstatus carry explicit numbers with gaps, so their defaults and numeric order
 * depart from that pattern.
 */
using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Keine is value 0, so a field of this type that was never set reads as Keine.
    /// </summary>
    public enum Abgleichabsage
    {
        Keine,
        KeinGewerk,
        KeineZuordnung,
        KeineSatzvorlage,
    }

    /// <summary>
    /// Values follow declaration order (Fehlt 0, WeichtAb 1, Gleich 2), so any ordering comparison
    /// on this type depends on keeping the members in this order.
    /// </summary>
    public enum Abgleichart
    {
        Fehlt,
        WeichtAb,
        Gleich,
    }

    internal enum Abgleichsonderfall
    {
        Keiner,
        Luftschicht,
        Verwerfen,
    }

    /// <summary>
    /// Numbers are explicit and skip 1 and 2, so casting 1 or 2 gives an unnamed value that
    /// Enum.IsDefined rejects. A new member after Anwender without its own number would take 8.
    /// </summary>
    internal enum Abgleichstufe
    {
        Keine = 0,
        Genau = 3,
        Synonym = 4,
        Teilwort = 5,
        Sonderfall = 6,
        Anwender = 7,
    }

    /// <summary>
    /// Deckel is 0 and therefore the default.
    /// </summary>
    internal enum AbschaltpunktRegel
    {
        Deckel,
        Ersetzen,
        NurAnzeigen,
    }

    /// <summary>
    /// Keine 0, Moeglich 1, Sicher 2: the numbers rise with the declared order, so a numeric
    /// comparison orders the stages as listed.
    /// </summary>
    public enum Aehnlichkeitsstufe
    {
        Keine,
        Moeglich,
        Sicher,
    }

    public enum Ak3Kernmodus
    {
        Aus,
        GespeicherteStufe,
        AlleGekoppelten,
    }

    public enum Angabeart
    {
        Wert,
        Aus,
        Woche,
        WieWochentag,
    }

    /// <summary>
    /// Ten members numbered 0 to 9 by position; adding one anywhere but at the end renumbers those
    /// after it.
    /// </summary>
    public enum Anlagenart
    {
        Heizkessel,
        Bhkw,
        Waermepumpe,
        Solarkollektoren,
        Photovoltaik,
        Stromspeicher,
        Pufferspeicher,
        Wechselrichter,
        Kaeltemaschine,
        Rueckkuehlwerk,
    }

    public enum Annahmeart
    {
        Kopie,
        Zuschlag,
    }

    /// <summary>
    /// Internal, so only this assembly can use it; OhneGrundriss is the default.
    /// </summary>
    internal enum Ansichtsstand
    {
        OhneGrundriss,
        Altbestand,
        Gespeichert,
    }

    /// <summary>
    /// Gespeichert is value 0, so an unset value of this type reads as Gespeichert rather than as
    /// one of the five other members.
    /// </summary>
    public enum AssistentAusgang
    {
        Gespeichert,
        KlimazoneFehlt,
        ProjektnameFehlt,
        InbetriebnahmejahrAusserhalb,
        Fehlgeschlagen,
        ProjektGewechselt,
    }

    public enum AssistentGewerk
    {
        Erzeuger,
        Prozess,
        Stromganglinie,
        Waermebedarf,
        Stromverbraucher,
    }

    internal enum Aufbauaenderungsart
    {
        AufbauWaehlen,
        BaustoffSetzen,
        DickeSetzen,
        AnteilSetzen,
        BelueftetSetzen,
        SchichtHinzufuegen,
        SchichtEntfernen,
        SchichtVerschieben,
    }

    internal enum Aufbauaenderungsgeltung
    {
        NurBauteil,
        AlleMitAufbau,
    }

    /// <summary>
    /// BauteilFehlt is value 0, so an unset value of this type already names BauteilFehlt.
    /// </summary>
    internal enum Aufbauaenderungsgrund
    {
        BauteilFehlt,
        Transparent,
        OhneAufbau,
        AufbauFehlt,
        SchichtFehlt,
        AbschnittFehlt,
        BaustoffFehlt,
        WertUngueltig,
    }

    public enum Aufbaugeltungsweite
    {
        Gruppe,
        GleicherName,
        Typgruppe,
        Geschoss,
        Zone,
    }

    public enum Aufbaugruppierungsart
    {
        ArtNameTypgruppe,
        ArtGeschoss,
        ArtZone,
    }

    /// <summary>
    /// [Flags] with one bit per member, so values combine with | and are tested with &amp; or
    /// HasFlag. For example, Dicke | Lambda is 6, and ToString on it gives "Dicke, Lambda".
    /// </summary>
    [Flags]
    internal enum Aufbauluecke
    {
        /// <summary>
        /// Keine is 0, the empty set: HasFlag(Keine) is true for every value, so test for it with
        /// == Keine instead.
        /// </summary>
        Keine = 0,
        KeineSchichten = 1,
        Dicke = 2,
        Lambda = 4,
        Rohdichte = 8,
        Waermekapazitaet = 16,
        Daemmung = 32,
        SpeicherndeSchicht = 64,
        /// <summary>
        /// Ersatzaufbau holds the highest bit, 128; a further member needs 256 to stay a separate
        /// bit.
        /// </summary>
        Ersatzaufbau = 128,
    }

    internal enum Aufbauquelle
    {
        Offen,
        Projektdatei,
        Ifc,
    }

    /// <summary>
    /// The six members number 0 to 5 in the order shown, so a numeric comparison follows this
    /// order; Keiner is the default.
    /// </summary>
    internal enum Aufbaurang
    {
        Keiner,
        Projektdatei,
        Projektkatalog,
        IfcSchichten,
        Ersatz,
        VonHand,
    }

    /// <summary>
    /// Vollstaendig is value 0, so an unset Aufbaustatus reads as Vollstaendig.
    /// </summary>
    internal enum Aufbaustatus
    {
        Vollstaendig,
        Masselos,
        Unvollstaendig,
        OhneAufbau,
    }

    internal enum Aufheizform
    {
        Stundenmittel,
        Augenblick,
    }

    public enum Aufheizverfahren
    {
        Sollwertrampe,
        Vorgabe,
        Berechnet,
    }

    /// <summary>
    /// Numbering starts at 1, so default(Auslegungsstatus) is 0, which names no member.
    /// Enum.IsDefined returns false for it, and ToString prints "0".
    /// </summary>
    internal enum Auslegungsstatus
    {
        Gerechnet = 1,
        NichtGerechnet = 2,
        NichtRechenbar = 3,
        AusserhalbGueltigkeit = 4,
    }

    public enum Ausnahmeart
    {
        Keine,
        WieSamstag,
        WieSonntag,
        Aus,
        Andere,
    }

    internal enum AussenbauteilgruppeFall
    {
        Regelfall,
        Grenzfall28a,
    }

    /// <summary>
    /// Loch is value 0 and Keine is 2, so an unset Aussparungsart reads as Loch, not Keine.
    /// </summary>
    internal enum Aussparungsart
    {
        Loch,
        Kerbe,
        Keine,
    }

    internal enum Austauschweg
    {
        BeideRichtungen,
        NurGelesen,
        NurGeschrieben,
        OhneElement,
        NurEpos,
    }

    /// <summary>
    /// Leicht 0, Mittel 1, Schwer 2, in rising order.
    /// </summary>
    public enum Bauart4108
    {
        Leicht,
        Mittel,
        Schwer,
    }

    /// <summary>
    /// The first seven members, Bericht through Paarsicht, match Bausteinkategorie in both name and
    /// number (0 to 6). From 7 on they differ: Positionen here, Bloecke there.
    /// </summary>
    public enum Baukastenabschnittsart
    {
        Bericht,
        Installation,
        Stamm,
        Gruppe,
        Stand,
        Gebaeude,
        Paarsicht,
        Positionen,
        Mustertabelle,
    }

    /// <summary>
    /// Bloecke, Tabellen and Bilder (7 to 9) have no same-named member in Baukastenabschnittsart,
    /// so a conversion by name fails for them, and a cast of 7 or 8 lands on Positionen or
    /// Mustertabelle.
    /// </summary>
    public enum Bausteinkategorie
    {
        Bericht,
        Installation,
        Stamm,
        Gruppe,
        Stand,
        Gebaeude,
        Paarsicht,
        Bloecke,
        Tabellen,
        Bilder,
    }

    internal enum Baustoffquellart
    {
        Katalog,
        Projekt,
    }

    internal enum Bauteilart
    {
        Aussenwand,
        Dach,
        Bodenplatte,
        Fenster,
        Tuer,
        Innenwand,
        Decke,
        Vorhangfassade,
        Sonstiges,
    }

    internal enum Bauteilbefund
    {
        Ohne,
        KoerperUnlesbar,
        OhneEigenschaften,
    }

    internal enum Bauteilbefundgrund
    {
        Keiner,
        OhneUWert,
        OhneFlaeche,
        DarstellungNichtLesbar,
        OhneBeschnitt,
        SchaleOffen,
        LochNichtAngebunden,
        KoerperEntartet,
    }

    internal enum Bauteilgruppe
    {
        Aussen,
        Fenster,
        Innen,
    }

    internal enum Bauteilkoerperart
    {
        Wand,
        PlatteOben,
        PlatteUnten,
    }

    /// <summary>
    /// Aussenluft is the default; Aussenluft48hMittel takes 5, after Zone.
    /// </summary>
    internal enum Bauteilrand
    {
        Aussenluft,
        Erdreich,
        Unbeheizt,
        Innen,
        Zone,
        /// <summary>Außenluft, als Mittel der letzten 48 Stunden angesetzt.</summary>
        Aussenluft48hMittel,
    }

    /// <summary>
    /// Transparent is 0 and the default; A, B and C are 1 to 3, and InnereK and InnereE are 4 and
    /// 5.
    /// </summary>
    internal enum Bauteilzuordnungsstufe
    {
        Transparent,
        A,
        B,
        C,
        /// <summary>Ohne Aufbau und ohne U-Wert: kein Aufbau zugeordnet.</summary>
        InnereK,
        /// <summary>Ohne U-Wert; der zugeordnete Aufbau fehlt im Projekt.</summary>
        InnereE,
    }

    /// <summary>
    /// Geloescht is 0, so an unset value of this type reads as Geloescht.
    /// </summary>
    public enum BedarfLoeschAusgang
    {
        Geloescht,
        Schreibgeschuetzt,
        Fehlgeschlagen,
    }

    public enum BedarfsArt
    {
        Stromverbraucher,
        Prozesswaerme,
        Brauchwasser,
        Kaelte,
    }

    public enum Bedarfsbegriff
    {
        Rueckwirkung,
        FesteLast,
    }

    /// <summary>
    /// Fehler is 0 and Hinweis 2, so sorting ascending puts Fehler first.
    /// </summary>
    public enum Befundstufe
    {
        Fehler,
        Warnung,
        Hinweis,
    }

    /// <summary>
    /// KeineBegrenzung 0 is the default; there are eleven members, numbered 0 to 10.
    /// </summary>
    internal enum Begrenzungsgrund
    {
        KeineBegrenzung,
        Heizgrenze,
        Uebergabe,
        HeizleistungMax,
        KeineKaelte,
        KuehlUebergabe,
        KuehlleistungMax,
        VorlaufgrenzeKuehlung,
        VorlaufAnlage,
        Verfuegbarkeit,
        Umschaltung,
    }

    internal enum BeheiztQuelle
    {
        Attribut,
        Name,
        Annahme,
        Lage,
        Vorgabe,
    }

    public enum Bereichsart
    {
        NurEntwickler,
        Sperrbar,
    }

    public enum Bereinigungsgruppe
    {
        BaustoffKennwerte,
        AufbauSchichtfolge,
        BaustoffUnbenutzt,
        BaustoffKlasse,
    }

    public enum Berichtshinweisgruppenart
    {
        Lauf,
        AlleStaende,
        Stand,
    }

    /// <summary>
    /// Hinweis is 0 and Warnung 1 here, while Befundstufe has Fehler 0 and Warnung 1. Casting
    /// Berichtshinweisstufe.Hinweis to Befundstufe therefore gives Fehler, so map the two types by
    /// name.
    /// </summary>
    public enum Berichtshinweisstufe
    {
        Hinweis,
        Warnung,
    }

    internal enum Betriebsbereich
    {
        NichtVerfuegbar,
        WpAllein,
        Parallel,
        Vorwaermung,
        NurKessel,
    }

    internal enum Betriebsfall
    {
        HeizenGeregelt,
        Heizgrenze,
        Totband,
        KuehlenGeregelt,
        Kuehlgrenze,
        UebergabeGesaettigt,
        UebergabeRegelbereich,
        KuehluebergabeGesaettigt,
        KuehluebergabeRegelbereich,
    }

    internal enum Bezeichnungssicherheit
    {
        Rueckfrage,
        Vorschlag,
        Eindeutig,
    }

    internal enum Bezeichnungsweg
    {
        Keiner,
        Stichwort,
        Synonym,
        Schreibweise,
    }

    public enum Bildformat
    {
        Png,
        Jpeg,
    }

    /// <summary>
    /// Positions differ from Betriebsbereich: NurKessel is 0 here and 4 there, while Parallel is 2
    /// in both. A numeric cast between the two types does not keep the name.
    /// </summary>
    public enum BivalenzFlaechenart
    {
        NurKessel,
        Vorwaermung,
        Parallel,
        WaermepumpeAllein,
    }

    /// <summary>
    /// Only ErsterBivalenzpunkt and ZweiterBivalenzpunkt share name and number (0 and 1) with
    /// Diagrammmarkenart; from 2 on the members differ.
    /// </summary>
    public enum BivalenzMarkenart
    {
        ErsterBivalenzpunkt,
        ZweiterBivalenzpunkt,
        Abschaltpunkt,
        NachKennfeld,
    }

    public enum Bivalenzbefundart
    {
        Spreizung,
        Hoechstvorlauf,
        RuecklaufNie,
        VorwaermOhneKessel,
        Kaskade,
        Gmodg,
        UebergabeBegrenzt,
        EinbindungOhnePuffer,
    }

    internal enum Bivalenzbetriebsart
    {
        Parallel,
        Teilparallel,
        Alternativ,
    }

    internal enum BrauchwasserWeg
    {
        Bestand,
        Generator,
    }

    public enum BrowserFeldArt
    {
        Text,
        Mehrzeilig,
        Zahl,
        Ganzzahl,
        Schalter,
        Auswahl,
    }

    /// <summary>
    /// Erfuellt is 0, so an unset ChecklistenStand reads as Erfuellt rather than Offen.
    /// </summary>
    public enum ChecklistenStand
    {
        Erfuellt,
        Teilweise,
        Offen,
    }

    internal enum Co2Bezug
    {
        KatalogBrennwert,
        Umgerechnet,
        Heizwert,
    }

    /// <summary>
    /// Keine is 0 while Unbestimmt is 4, so an unset Daemmlage reads as Keine, not Unbestimmt.
    /// </summary>
    public enum Daemmlage
    {
        Keine,
        Innen,
        Kern,
        Aussen,
        Unbestimmt,
    }

    /// <summary>
    /// Unbestimmt is 0 and the default; the eleven other members number 1 to 11.
    /// </summary>
    public enum DbParamTyp
    {
        Unbestimmt,
        BigInt,
        Boolean,
        Date,
        Decimal,
        Double,
        Guid,
        Integer,
        LongVarWChar,
        VarBinary,
        VarWChar,
        Variant,
    }

    /// <summary>
    /// AbschaltpunktEingegeben (3) and AbschaltpunktMassgebend (4) have no same-named member in
    /// BivalenzMarkenart.
    /// </summary>
    internal enum Diagrammmarkenart
    {
        ErsterBivalenzpunkt,
        ZweiterBivalenzpunkt,
        KennfeldAllein,
        AbschaltpunktEingegeben,
        AbschaltpunktMassgebend,
    }

    public enum DublettenKnotenArt
    {
        Wurzel,
        Ast,
        Gruppe,
        Blatt,
        Satz,
        SatzMehrfach,
    }

    /// <summary>
    /// Ok is 0, so an unset DuplizierBefund reads as Ok.
    /// </summary>
    public enum DuplizierBefund
    {
        Ok,
        NamenLeer,
        QuelleFehlt,
        ZielExistiert,
    }

    internal enum Einbindungsart
    {
        Direkt,
        Puffer,
        Weiche,
    }

    public enum Einzonenfeld
    {
        UAussenwand,
        UFenster,
        UDach,
        UGrund,
        USonstige,
        PsiFensterWand,
        PsiAussenwandKeller,
        PsiWandDach,
        Fensterdurchlassgrad,
        Bauart,
    }

    public enum Einzonensperre
    {
        Keine,
        Zonen,
        OhneKlasse,
        OhneWerte,
    }

    /// <summary>
    /// Empfohlen is 0, so an unset EmpfehlungStufe reads as Empfohlen, not Nicht.
    /// </summary>
    public enum EmpfehlungStufe
    {
        Empfohlen,
        Bedingt,
        Nicht,
    }

    public enum EnergieflussBandart
    {
        Normal,
        Verlust,
        NichtZugeordnet,
    }

    public enum EnergieflussDarstellung
    {
        Kette,
        Stufen,
        Zuordnung,
    }

    /// <summary>
    /// Alle takes 0 here, so EnergieflussFilter.Strom is 1 while EnergieflussForm.Strom is 0; a
    /// numeric cast between the two types shifts each name by one.
    /// </summary>
    public enum EnergieflussFilter
    {
        Alle,
        Strom,
        Waerme,
        Kaelte,
    }

    public enum EnergieflussForm
    {
        Strom,
        Waerme,
        Kaelte,
        Brennstoff,
        Umwelt,
        Verlust,
        Rest,
    }

    public enum EnergieflussHerkunft
    {
        Direkt,
        Abgeleitet,
        Bilanziert,
    }

    public enum EnergieflussKnotenart
    {
        Quelle,
        Wandler,
        Bus,
        Speicher,
        Senke,
        Verlust,
    }

    /// <summary>
    /// Gemischt sits at 1, between Strom 0 and Waerme 2.
    /// </summary>
    public enum EnergieflussSpur
    {
        Strom,
        Gemischt,
        Waerme,
        Kaelte,
    }

    public enum Entwicklermodusquelle
    {
        Keine,
        Umgebung,
        Startargument,
        Einstellung,
    }

    internal enum Erdreichumfangsquelle
    {
        Feld,
        Quadrat,
        Vorgabe,
    }

    public enum Ergebnisveraltung
    {
        Keine,
        Katalog,
        Kosten,
        Simulation,
    }

    /// <summary>
    /// [Flags] with one bit per member, from 1 to 32, so one value can carry several marks; for
    /// example, TypNachU | AusKatalog is 33.
    /// </summary>
    [Flags]
    internal enum Ersatzvermerk
    {
        /// <summary>
        /// Keiner is 0, the empty set: HasFlag(Keiner) is true for every value, so compare with ==
        /// Keiner instead.
        /// </summary>
        Keiner = 0,
        TypNachU = 1,
        DaemmungEntfaellt = 2,
        AusserhalbBand = 4,
        TypNachNeigung = 8,
        TypNachHolzhinweis = 16,
        AusKatalog = 32,
    }

    public enum Erstbereitstellungslage
    {
        VorhandenBelassen,
        Kopiert,
        VorlageFehlt,
        Fehler,
    }

    internal enum Excelbeschriftungslage
    {
        Mitte,
        InnenEnde,
        InnenBasis,
    }

    internal enum Excelreihenart
    {
        Flaeche,
        Saeule,
        Balken,
        Linie,
        Kreis,
    }

    /// <summary>
    /// Gut is 0, so an unset Excelstelle reads as Gut.
    /// </summary>
    internal enum Excelstelle
    {
        Gut,
        Unbekannt,
        OhneExcel,
        Spaeter,
        FalscheArt,
        Block,
        Kontext,
        Gebaeude,
        Blattort,
    }

    internal enum Excelstrich
    {
        Durchgezogen,
        Gestrichelt,
        Gepunktet,
    }

    internal enum Exporteinstufung
    {
        Rundlaeufig,
        BenannterVerlust,
        NichtGegenstand,
    }

    internal enum Extrusionsrichtung
    {
        NachInnen,
        NachAussen,
        Beidseitig,
    }

    /// <summary>
    /// Erzeugt is 0, so an unset Fahrplanbefund reads as Erzeugt; the nine members run from 0 to 8.
    /// </summary>
    public enum Fahrplanbefund
    {
        Erzeugt,
        KeineAngabe,
        NachtzeitUngueltig,
        FerienzeitraumUngueltig,
        SaisonUngueltig,
        SollwertprofilUngueltig,
        WertAusserhalb,
        LuftwechselOhneTrennung,
        RundlaufVerletzt,
    }

    /// <summary>
    /// Klasse 0 is the default; Sd and SdOhneDicke are 5 and 6.
    /// </summary>
    public enum Fehlwertart
    {
        Klasse,
        R,
        Mue,
        Dicke,
        Rohdichte,
        /// <summary>Der sd-Wert einer Schicht fehlt (Dicke vorhanden, μ fehlt).</summary>
        Sd,
        /// <summary>Der sd-Wert einer Schicht fehlt, und ohne Dicke lässt er sich nicht bilden.</summary>
        SdOhneDicke,
    }

    public enum Feldanzeige
    {
        Feld,
        Rueckfall,
        JeZone,
    }

    public enum Feldherkunft
    {
        Datei,
        Vorgabe,
        Hand,
        Geerbt,
        Wirkungslos,
    }

    public enum Ferienherkunft
    {
        Keine,
        Profilgenerator,
        Eigen,
    }

    public enum Ferienkennung
    {
        Projekt,
        Abweichung,
        Fehlt,
    }

    public enum FeuchteWaermestrom
    {
        Aufwaerts,
        Horizontal,
        Abwaerts,
    }

    /// <summary>
    /// Sonstige is 0 and so the default, ahead of the five named kinds.
    /// </summary>
    public enum Feuchtebauteilart
    {
        Sonstige,
        Aussenwand,
        Erdreichwand,
        Bodenplatte,
        Dach,
        ObersteGeschossdecke,
    }

    /// <summary>
    /// KeinTauwasser is 0 and so the default; the nine members run from 0 to 8.
    /// </summary>
    public enum Feuchtegrundart
    {
        KeinTauwasser,
        VerdunstungReichtNicht,
        TauwassermasseUeberGrenze,
        HolzfeuchteUeberGrenze,
        AnforderungenErfuellt,
        AustrocknungImJahr,
        UnvollstaendigeAustrocknung,
        DatenFehlen,
        MonatsklimaFehlt,
    }
}
