using System;

namespace WindowsFormsApplication1
{
    /// <summary>Die Art eines Tages im Kalender einer Zone.</summary>
    public enum Tagtyp
    {
        Werktag,
        Wochenendtag,
        Feiertag,
        Ferien,
        /// <summary>Ein Tag mit eigener Ausnahme im Kalender.</summary>
        Ausnahme,
        /// <summary>Ein Tag außerhalb der Nutzungssaison.</summary>
        AusserhalbSaison,
    }

    /// <summary>Wozu ein Parameter verwendet wird.</summary>
    public enum Verwendung
    {
        Simulation,
        Wirtschaftlich,
        Bericht,
        Dialog,
        Material,
        Wirtschaftlichkeit = Wirtschaftlich,
    }

    /// <summary>Die Senke, die die Wärme einer Anlage erhält.</summary>
    public enum Senke
    {
        Heizkreis,
        PufferHeizung,
        PufferBrauchwasser,
        PufferKombi,
        PufferProzess,
        Prozesswaerme,
        Kaeltekreis,
    }

    /// <summary>Die Art eines Kostensatzes aus der Nutzungsdauertafel.</summary>
    public enum Satzart
    {
        Wartung,
        Instandsetzung,
    }

    /// <summary>Die Anordnung der Erdsonden eines Sondenfelds; die Werte sind die Stellen der Auswahl.</summary>
    public enum Sondenanordnung
    {
        Quadratisch = 0,
        Reihe = 1,
    }

    /// <summary>
    /// Warum ein Erzeuger in einer Stunde weniger liefert, als er könnte. Die Werte laufen von 0 an
    /// lückenlos, denn die Rechnung zählt die fehlende Leistung je Grund in einer Reihe auf; 0 heißt
    /// „nichts fehlt“.
    /// </summary>
    public enum Verfuegbarkeitsgrund
    {
        KeineBegrenzung = 0,
        KeinErzeuger,
        Sperrzeit,
        Zeitprogramm,
        Abschaltpunkt,
        Umschaltung,
        Speicher,
        Wetter,
    }

    /// <summary>Die Ampel eines Vergleichs; die größere Zahl ist die schlechtere Farbe.</summary>
    public enum Vergleichsampel
    {
        Gruen = 0,
        Gelb = 1,
        Rot = 2,
    }

    /// <summary>Woher der Vergleichswert einer Aufbauherleitung stammt.</summary>
    public enum Vergleichsquelle
    {
        Keine,
        Bauteil,
        Quelle,
    }

    /// <summary>Die Art des Vergleichs einer Zahlenbedingung.</summary>
    public enum Zahlenvergleich
    {
        Gleich,
        Groesser,
        GroesserGleich,
        Kleiner,
        KleinerGleich,
        /// <summary>Geschlossener Bereich zwischen Wert und Obergrenze.</summary>
        Bereich,
    }

    /// <summary>Die Nutzungen eines Speichers, als Bitfeld.</summary>
    [Flags]
    public enum SpeicherNutzung
    {
        Keine = 0,
        Heizung = 1,
        Brauchwasser = 2,
        Prozess = 4,
    }

    /// <summary>Der Stand eines Elements beim Wiederimport gegenüber dem Bestand.</summary>
    public enum Wiederimportstand
    {
        Neu,
        Unveraendert,
        Geaendert,
        Abweichend,
        Entfaellt,
        Bleibt,
    }

    /// <summary>Der Zustand eines Normteils der Trinkwasser-Stammdaten.</summary>
    public enum TwwNormteilZustand
    {
        Aktuell,
        Fehlt,
        Veraltet,
        NichtMoeglich,
    }

    /// <summary>Die Saugfähigkeit (Kapillaraktivität) eines Baustoffs.</summary>
    public enum Saugfaehigkeit
    {
        Unbekannt,
        Saugend,
        NichtSaugend,
    }

    /// <summary>Woher eine Schicht eines hergeleiteten Aufbaus stammt.</summary>
    public enum Schichtherkunft
    {
        /// <summary>Aus dem Musteraufbau.</summary>
        Muster,
        /// <summary>Im Muster vorhanden, im Ergebnis entfallen.</summary>
        Entfallen,
    }

    /// <summary>Die Richtung des Wärmestroms durch ein Bauteil.</summary>
    public enum Waermestromrichtung
    {
        Horizontal,
        Aufwaerts,
        Abwaerts,
    }

    /// <summary>Warum ein Katalogaufbau für die Simulation ungeeignet ist.</summary>
    public enum Ungeeignetgrund
    {
        Keiner,
        OhneSchicht,
        SchichtOhneKennwert,
        SchichtOhneLambda,
        OeffnungOhneU,
        AusserhalbBand,
    }

    /// <summary>Woher eine Vorgabe eines Gebäude- oder Zonenfelds stammt.</summary>
    public enum Vorgabeherkunft
    {
        Keine,
        Offen,
        Gebaeude,
        Modell,
        Abgeleitet,
        BauzeitBaujahr,
        BauzeitBaualtersklasse,
        FlaechenAnteilig,
        Dachfenster,
    }

    /// <summary>Ob ein Wert die Vorgabe ist oder überschrieben wurde.</summary>
    public enum Wertstatus
    {
        Vorgabe,
        Ueberschrieben,
    }

    /// <summary>Das Szenario eines Testreferenzjahrs.</summary>
    public enum TrySzenario
    {
        /// <summary>Keine Wahl getroffen.</summary>
        Unveraendert = -1,
        Mittel = 0,
        Sommerwarm = 1,
        Winterkalt = 2,
        MittleresJahr = Mittel,
    }

    /// <summary>Die Art einer Zeitreihe im Katalog.</summary>
    public enum Zeitreihenart
    {
        Ganglinie,
        Lastgang,
        Waermebedarf,
        Stromganglinie,
        PvGanglinie,
        Solarganglinie,
    }

    /// <summary>Woraus der wirksame Wert einer Sollwertgröße einer Zone kommt.</summary>
    public enum Zonenbesetzung
    {
        Gebaeude,
        Profil,
        Datei,
        Ganglinie,
        Unbeheizt,
    }

    /// <summary>Warum eine Zone beim Kopieren einer Anlage übersprungen wurde.</summary>
    public enum Zonenuebersprung
    {
        Unbeheizt,
        OhneGegenstueck,
        Mehrdeutig,
    }

    /// <summary>Der Erzeuger, den die Wärmerückgewinnung einer Kältemaschine ersetzt.</summary>
    public enum WrgErsatzerzeugerArt
    {
        Keiner,
        Heizkessel,
        Waermepumpe,
        Bhkw,
        Fernwaerme,
        Elektrokessel,
    }

    /// <summary>Wie eine Zuordnung auf einen Tag wirkt.</summary>
    public enum Zuordnungswirkung
    {
        Aus,
        Wert,
        WieWochentag,
        Wochenprofil,
    }

    /// <summary>Die Reihenfolge, in der Sorptionskälte Raum- und Prozesskälte deckt.</summary>
    public enum SorptionsKaeltefolge
    {
        RaumVorProzess,
        ProzessVorRaum,
    }

    /// <summary>Wie eine Kalendervorlage in eine Zone kopiert wird.</summary>
    public enum Vorlagenkopierweg
    {
        Direkt,
        Umformen,
    }
}
