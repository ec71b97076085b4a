namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Bedienstufe des Zapfprofil-Dialogs; jede Stufe außer der einfachen gilt als Experte.</summary>
public enum ZapfprofilStufe
{
    /// <summary>Angabe ohne Stufenbindung (freier Text).</summary>
    KeineStufe = -1,
    Einfach = 0,
    Komfort = Einfach,
    Schnell = Einfach,
    Mengengeruest = Einfach,
    Experte = 2,
    SiaComStium = Experte,
    SiaStunden = Experte,
    Gebaeudetechnik = Experte,
    SiaBedarf = Experte,
}

/// <summary>Bedarfsniveau einer WW-Zone (Index 1 bis 3 der Katalogwerte).</summary>
public enum ZapfprofilNiveau { Niedrig = 1, Mittel = 2, Hoch = 3 }

/// <summary>Topologie der Trinkwassererwärmung einer Zone.</summary>
public enum ZapfprofilTopologie { Speicher = 1, Frischwasserstation = 2, Durchfluss = 3, Wohnungsstation = 4 }

/// <summary>Einheit des Jahresmesswerts.</summary>
public enum ZapfprofilMesswerteinheit { KwhJeJahr = 1, KubikmeterJeJahr = 2 }

/// <summary>Bilanzgrenze des Jahresmesswerts.</summary>
public enum ZapfprofilBilanzgrenze { Zapfstelle = 1, Verteilung = 2, MitSpeicher = 3 }

/// <summary>Ansatz der Zirkulationswärme.</summary>
public enum ZapfprofilZirkulationsmethode { Leitungslaenge = 1, Anteil = 2, Flaeche = 3 }

/// <summary>Lage der Zirkulationsleitung.</summary>
public enum ZapfprofilLeitungslage { Innen = 1, Aussen = 2 }

/// <summary>Zeitstruktur einer Zone: nach Profil der Nutzungsart, gleichmäßig oder angepasst.</summary>
public enum ZapfprofilZeitstruktur { NachProfil = 1, Gleichmaessig = 2, Angepasst = 3 }

/// <summary>Eingabe des Zapfprofils: die WW-Zonen, die Gebäudeangaben und der Rechenweg der Jahresreihe.</summary>
public sealed class ZapfprofilEingabeDaten
{
    public ZapfprofilWeg Weg { get; set; }
    /// <summary>Bedienstufe, in der die Eingabe gerechnet wird.</summary>
    public ZapfprofilStufe Stufe { get; set; }
    public List<ZapfprofilZoneDaten> Zonen { get; set; } = new();
    public ZapfprofilGebaeudeDaten? Gebaeude { get; set; }
    public ZapfprofilAuslegungEingabeDaten? Auslegung { get; set; }
    /// <summary>Der gezeichnete Auslegungspunkt gilt nicht mehr.</summary>
    public bool PunktUeberholt { get; set; }
    public bool JahresreiheStochastisch { get; set; }
    public int? Seed { get; set; }
    public int? Realisierungen { get; set; }
    public bool TyptageAktiv { get; set; }
    public int? TyptageKlimazone { get; set; }
    public string? TyptageGebaeudeart { get; set; }

    /// <summary>Tiefe Kopie: Zonen, Gebäude- und Auslegungsangaben werden mitkopiert.</summary>
    public ZapfprofilEingabeDaten Kopie()
    {
        var k = (ZapfprofilEingabeDaten)MemberwiseClone();
        k.Zonen = Zonen.Select(z => z.Kopie()).ToList();
        k.Gebaeude = Gebaeude?.Kopie();
        k.Auslegung = Auslegung?.Kopie();
        return k;
    }
}

/// <summary>Eine WW-Zone: Nutzungsart, Bezugsmenge und Niveau, dazu die Zonenangaben.</summary>
public sealed class ZapfprofilZoneDaten
{
    public int Id { get; set; }
    /// <summary>Zone, von der diese kopiert wurde.</summary>
    public int? IdVorlage { get; set; }
    public string Name { get; set; } = "";
    public int IdNutzungsart { get; set; }
    public double? Bezugsmenge { get; set; }
    public ZapfprofilNiveau Niveau { get; set; } = ZapfprofilNiveau.Mittel;
    public ZapfprofilZonenangabenDaten? Angaben { get; set; }

    public ZapfprofilZoneDaten Kopie()
    {
        var k = (ZapfprofilZoneDaten)MemberwiseClone();
        k.Angaben = Angaben?.Kopie();
        return k;
    }
}

/// <summary>Die weiteren Angaben einer Zone (Belegung, Kalender, Messwert, Zeitstruktur, Fachwerte).</summary>
public sealed class ZapfprofilZonenangabenDaten
{
    public List<ZapfprofilWohnungDaten> Wohnungen { get; set; } = new();
    public double? PersonenJeWe { get; set; }
    public double? WohnflaecheJeWeM2 { get; set; }
    public ZapfprofilTopologie Topologie { get; set; } = ZapfprofilTopologie.Speicher;
    /// <summary>Topologie als Wahlnummer.</summary>
    public int? IdTopologie => (int)Topologie;
    public bool Zirkulation { get; set; }
    /// <summary>Gebäude, dessen Kalender gilt; ohne Angabe der Kalender der Nutzungsart.</summary>
    public int? IdGebaeude { get; set; }
    /// <summary>Kalenderwahl: 0 für den Kalender der Nutzungsart, sonst das Gebäude.</summary>
    public int? IdKalender => IdGebaeude ?? 0;
    public List<ZapfprofilFerienDaten>? Ferien { get; set; }
    public double? Ferienfaktor { get; set; }
    public double? Jahresmesswert { get; set; }
    public double? JahresmesswertJeJahr => Jahresmesswert;
    public ZapfprofilMesswerteinheit? JahresmesswertEinheit { get; set; }
    public ZapfprofilBilanzgrenze? JahresmesswertBilanzgrenze { get; set; }
    public string JahresmesswertQuelle { get; set; } = "";
    public string JahresmesswertZeitraum { get; set; } = "";
    public double? SpeicherverlustKwhJeJahr { get; set; }
    public bool TagesbedarfAuto { get; set; } = true;
    public double? TagesbedarfManuellKwh { get; set; }
    /// <summary>Der frei angesetzte Tagesbedarf; null im automatischen Ansatz.</summary>
    public double? TagesbedarfEqJeTag => TagesbedarfAuto ? null : TagesbedarfManuellKwh;
    public double? BedarfSpezKwhJeEinheitTag { get; set; }
    public double? ZapftemperaturC { get; set; }
    public double? KaltwasserMittelC { get; set; }
    public double? KaltwasserAmplitudeK { get; set; }
    /// <summary>Auslastung je Monat (zwölf Werte), leer für die Katalogvorgabe.</summary>
    public double?[]? Auslastung { get; set; }
    /// <summary>Eigener Wochenanteil je Tag (sieben Werte, Montag zuerst).</summary>
    public double?[]? Woche { get; set; }
    public int? IdTagesgangsatz { get; set; }

    /// <summary>Anzahl der belegten eigenen Ferienzeilen.</summary>
    public int EigeneFerienWirksam => Ferien?.Count(f => f is { Belegt: true }) ?? 0;

    /// <summary>
    /// Zeitstruktur der Zone: eigene Wochenanteile machen sie angepasst; sonst folgt sie dem
    /// Profil der Nutzungsart, solange kein Tagesgangsatz gewählt ist, und ist gleichmäßig mit dem
    /// gleichverteilten Satz <paramref name="idGleichverteilung"/>.
    /// </summary>
    public ZapfprofilZeitstruktur Zeitstruktur(int? idGleichverteilung)
    {
        if (Woche?.Any(w => w is not null) == true)
        {
            return ZapfprofilZeitstruktur.Angepasst;
        }
        if (IdTagesgangsatz is null)
        {
            return ZapfprofilZeitstruktur.NachProfil;
        }
        return IdTagesgangsatz == idGleichverteilung
            ? ZapfprofilZeitstruktur.Gleichmaessig
            : ZapfprofilZeitstruktur.Angepasst;
    }

    /// <summary>Zeitstruktur nach Profil: kein eigener Satz, keine eigenen Wochenanteile.</summary>
    public void NachProfilSetzen()
    {
        IdTagesgangsatz = null;
        Woche = null;
    }

    /// <summary>Gleichmäßige Zeitstruktur mit dem gleichverteilten Tagesgangsatz.</summary>
    public void GleichmaessigSetzen(int idGleichverteilung)
    {
        IdTagesgangsatz = idGleichverteilung;
        Woche = null;
    }

    public ZapfprofilZonenangabenDaten Kopie()
    {
        var k = (ZapfprofilZonenangabenDaten)MemberwiseClone();
        k.Wohnungen = Wohnungen.Select(w => w.Kopie()).ToList();
        k.Ferien = Ferien?.Select(f => f?.Kopie()).ToList();
        k.Auslastung = (double?[]?)Auslastung?.Clone();
        k.Woche = (double?[]?)Woche?.Clone();
        return k;
    }
}

/// <summary>Eine Zeile der Wohnungstabelle.</summary>
public sealed class ZapfprofilWohnungDaten
{
    public double? Anzahl { get; set; }
    public double? Raumzahl { get; set; }
    public double? Personen { get; set; }
    public int? IdAusstattung { get; set; }

    public ZapfprofilWohnungDaten Kopie() => (ZapfprofilWohnungDaten)MemberwiseClone();
}

/// <summary>Ein eigener Ferienzeitraum der Zone (Tage im Gemeinjahr).</summary>
public sealed class ZapfprofilFerienDaten
{
    public string? Name { get; set; }
    public int? Von { get; set; }
    public int? Bis { get; set; }
    /// <summary>Beginn und Ende sind angegeben.</summary>
    public bool Belegt => Von is not null && Bis is not null;

    public ZapfprofilFerienDaten Kopie() => (ZapfprofilFerienDaten)MemberwiseClone();
}

/// <summary>Gebäudeangaben: Ladeleistung, Ladefenster und Zirkulation.</summary>
public sealed class ZapfprofilGebaeudeDaten
{
    public bool LadeAuto { get; set; } = true;
    public double? LadeManuellKw { get; set; }
    public double? LadeleistungManuellKwJeGeraet => LadeAuto ? null : LadeManuellKw;
    public double? LadefensterH { get; set; }
    public double? LadefensterBeginnH { get; set; }
    public bool ZirkAuto { get; set; } = true;
    public double? ZirkManuellKw { get; set; }
    public ZapfprofilZirkulationsmethode ZirkMethode { get; set; } = ZapfprofilZirkulationsmethode.Leitungslaenge;
    public ZapfprofilLeitungslage? ZirkLage { get; set; }
    public double? ZirkLaengeM { get; set; }
    public double? ZirkVerlustWJeM { get; set; }
    public double? LeitungsinhaltL { get; set; }
    /// <summary>Die Leistung der Zirkulation [kW]: die eigene, sonst Leitungslänge · Verlust je Meter.</summary>
    public double ZirkulationKw => !ZirkAuto && ZirkManuellKw is double kw ? kw : (ZirkLaengeM ?? 0) * (ZirkVerlustWJeM ?? 0) / 1000.0;

    /// <summary>Übernimmt Ladeleistung und Ladefenster aus der Auslegung.</summary>
    public void AusAuslegung(ZapfprofilAuslegungEingabeDaten a)
    {
        LadeAuto = a.LadeAuto;
        LadeManuellKw = a.LadeManuellKw;
        LadefensterH = a.LadefensterH;
        LadefensterBeginnH = a.LadefensterBeginnH;
    }

    public ZapfprofilGebaeudeDaten Kopie() => (ZapfprofilGebaeudeDaten)MemberwiseClone();
}
