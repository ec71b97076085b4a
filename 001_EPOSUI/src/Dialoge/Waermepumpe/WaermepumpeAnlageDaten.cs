using EPOS.UI.Dialoge.Erzeuger;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Die geltenden Angaben einer Wärmepumpe im Projekt: Gerät (Kenndaten aus dem Katalogsatz),
/// Auslegung für die Verteilung, Konfiguration (Bivalenz, Einbindung, Betriebszeiten,
/// Energieträger), Kühlbetrieb und Kopplung. Die Masken bearbeiten den Satz direkt; eine
/// <see cref="Kopie"/> bzw. ein <see cref="Schnappschuss"/> erlaubt das Verwerfen.
/// </summary>
public sealed class WaermepumpeAnlageDaten : IBetriebszeitenSatz, IKopplungEingaben, IKopplungUeberschuss
{
    /// <summary>Id der Projekt-Wärmepumpe (<c>Tab_WP</c>); 0 für einen neuen Satz.</summary>
    public int IdWp { get; set; }

    // Gerät
    public string Bezeichner { get; set; } = "";
    public string Firma { get; set; } = "";
    public string Beschreibung { get; set; } = "";
    /// <summary>Bauart (z. B. Luft-Wasser, Sole-Wasser, Wasser-Wasser).</summary>
    public string Typ { get; set; } = "";
    public string Regelung { get; set; } = "";
    public string Aufstellung { get; set; } = "";
    public int? Baujahr { get; set; }
    /// <summary>Nennleistung [kW].</summary>
    public int? Nennleistung { get; set; }
    /// <summary>Leistung des Heizstabs [kW]; <c>null</c>, solange keine hinterlegt ist.</summary>
    public int? HeizstabLeistung { get; set; }
    /// <summary>Nennkühlleistung [kW].</summary>
    public double? Kuehlleistung { get; set; }
    public string? Kostensatz { get; set; }
    public string? KostensatzEinheit { get; set; }
    public double? MindestleistungKw { get; set; }
    public double? TaktverlustfaktorCd { get; set; }
    /// <summary>Mehrleitergerät (gleichzeitiges Heizen und Kühlen).</summary>
    public bool Mehrleiter { get; set; }

    // Auslegung für die Verteilung
    /// <summary>Vorlauf [°C] (Kennlinienstufe).</summary>
    public int? Vorlauf { get; set; }
    /// <summary>Rücklauf [°C].</summary>
    public int? Ruecklauf { get; set; }
    /// <summary>Herleitung eines vorbelegten Rücklaufs; leer, sobald von Hand eingetragen.</summary>
    public string RuecklaufHerleitung { get; set; } = "";

    /// <summary>Energieträger (Blattkennung).</summary>
    public int CarrierId { get; set; }

    // Bivalenz und Übergabe
    public bool Heizstab { get; set; }
    public bool BivalenterBetrieb { get; set; }
    /// <summary>Alternativ-, Parallel- oder Teilparallelbetrieb.</summary>
    public string Betriebsart { get; set; } = "";
    /// <summary>Abschalttemperatur der Wärmepumpe [°C] im Alternativ- und Teilparallelbetrieb.</summary>
    public double? Abschaltpunkt { get; set; }
    /// <summary><c>DIREKT</c>, <c>PUFFER</c> oder <c>WEICHE</c>; <c>null</c> ohne Angabe.</summary>
    public string? Einbindung { get; set; }
    public bool Vorwaermbetrieb { get; set; }

    // Kältemittel
    /// <summary>Code des Kältemittels; <c>null</c> ohne Angabe.</summary>
    public string? Kaeltemittel { get; set; }
    /// <summary>Der Kältemittelkatalog mit den Vorgaben der Schnellwahl.</summary>
    public IReadOnlyList<KaeltemittelEintrag> Kaeltemittelliste { get; set; } = Array.Empty<KaeltemittelEintrag>();
    /// <summary>Lesezeile der R744-Werte; leer ohne R744.</summary>
    public string R744Zeile { get; set; } = "";
    /// <summary>Zulässigkeitszeile zum Kältemittel; fehlt der Weg, entfällt die Zeile.</summary>
    public Func<string?, string?>? ZulaessigkeitRechnen { get; set; }

    // Betriebszeiten
    public string? Zeitprogramm { get; set; }
    /// <summary>Höchstvorlauf [°C] neben dem Zeitprogramm; <c>null</c> ohne eigene Grenze.</summary>
    public double? VorlaufMax { get; set; }
    public bool Sperrung { get; set; }
    public int? SperrzeitVon { get; set; }
    public int? SperrzeitBis { get; set; }
    public List<SperrfensterZeile>? Sperrfenster { get; set; }

    // Kühlbetrieb
    public bool Kuehlbetrieb { get; set; }
    /// <summary>Kühlvorlauf [°C].</summary>
    public int? KuehlVorlauf { get; set; }
    /// <summary>Hilfsstromanteil als Bruch zwischen null und eins.</summary>
    public double? KuehlHilfsstromanteil { get; set; }
    /// <summary>Träger des Kühlstroms; <c>null</c> wie das Projekt.</summary>
    public int? KuehlCarrierId { get; set; }
    /// <summary><c>true</c>: eigener Zähler; <c>null</c>: anteilig.</summary>
    public bool? KuehlEigenerZaehler { get; set; }
    public bool KuehlFrei { get; set; }
    public double? KuehlFreiGraedigkeitK { get; set; }
    public double? KuehlFreiLeistungKw { get; set; }
    /// <summary>Die Kältesenken der Wärmepumpe; <c>null</c>, solange nicht geladen.</summary>
    public KaeltesenkenStand? Kaeltesenken { get; set; }

    // Kopplung
    /// <summary>Die Kopplungsangaben wurden geladen (nur dann zeigt die Maske die Kopplung).</summary>
    public bool KopplungGeladen { get; set; }
    public bool KopplungAktiv { get; set; }
    public string? KopplungFuehrung { get; set; }
    public double? KopplungKondVorlaufMax { get; set; }
    public double? KopplungGraedigkeitK { get; set; }
    public string? KopplungWaermeziel { get; set; }
    public string? KopplungWaermeBedarfsart { get; set; }
    public string? KopplungKaelteziel { get; set; }
    public bool KopplungTemperaturpaar { get; set; }
    public string? KopplungWaermeUeberschuss { get; set; }
    public bool? KopplungQuelleUeberschuss { get; set; }

    /// <summary>
    /// Kopie des Satzes: die Sperrfenster werden einzeln kopiert, die Kältesenken mit ihrer
    /// eigenen Kopie; Kältemittelliste und Zulässigkeitsweg werden geteilt.
    /// </summary>
    public WaermepumpeAnlageDaten Kopie()
    {
        var kopie = (WaermepumpeAnlageDaten)MemberwiseClone();
        kopie.Sperrfenster = Sperrfenster?.Select(f => f.Kopie()).ToList();
        kopie.Kaeltesenken = Kaeltesenken?.Kopie();
        return kopie;
    }

    /// <summary>Stand der Werte vor dem Bearbeiten (eine <see cref="Kopie"/>).</summary>
    public WaermepumpeAnlageDaten Schnappschuss() => Kopie();

    /// <summary>Schreibt alle Werte eines Schnappschusses in diesen Satz zurück.</summary>
    public void WerteVon(WaermepumpeAnlageDaten q)
    {
        ArgumentNullException.ThrowIfNull(q);
        IdWp = q.IdWp;
        Bezeichner = q.Bezeichner; Firma = q.Firma; Beschreibung = q.Beschreibung; Typ = q.Typ;
        Regelung = q.Regelung; Aufstellung = q.Aufstellung; Baujahr = q.Baujahr; Nennleistung = q.Nennleistung;
        HeizstabLeistung = q.HeizstabLeistung; Kuehlleistung = q.Kuehlleistung; Kostensatz = q.Kostensatz;
        KostensatzEinheit = q.KostensatzEinheit; MindestleistungKw = q.MindestleistungKw;
        TaktverlustfaktorCd = q.TaktverlustfaktorCd; Mehrleiter = q.Mehrleiter;
        Vorlauf = q.Vorlauf; Ruecklauf = q.Ruecklauf; RuecklaufHerleitung = q.RuecklaufHerleitung;
        CarrierId = q.CarrierId;
        Heizstab = q.Heizstab; BivalenterBetrieb = q.BivalenterBetrieb; Betriebsart = q.Betriebsart;
        Abschaltpunkt = q.Abschaltpunkt; Einbindung = q.Einbindung; Vorwaermbetrieb = q.Vorwaermbetrieb;
        Kaeltemittel = q.Kaeltemittel; Kaeltemittelliste = q.Kaeltemittelliste; R744Zeile = q.R744Zeile;
        ZulaessigkeitRechnen = q.ZulaessigkeitRechnen;
        Zeitprogramm = q.Zeitprogramm; VorlaufMax = q.VorlaufMax; Sperrung = q.Sperrung;
        SperrzeitVon = q.SperrzeitVon; SperrzeitBis = q.SperrzeitBis;
        Sperrfenster = q.Sperrfenster?.Select(f => f.Kopie()).ToList();
        KuehlfelderAus(q);
        KopplungAus(q);
    }

    /// <summary>Übernimmt die Felder des Kühlbetriebs (mit den Kältesenken als Kopie).</summary>
    public void KuehlfelderAus(WaermepumpeAnlageDaten q)
    {
        ArgumentNullException.ThrowIfNull(q);
        Kuehlbetrieb = q.Kuehlbetrieb;
        KuehlVorlauf = q.KuehlVorlauf;
        KuehlHilfsstromanteil = q.KuehlHilfsstromanteil;
        KuehlCarrierId = q.KuehlCarrierId;
        KuehlEigenerZaehler = q.KuehlEigenerZaehler;
        KuehlFrei = q.KuehlFrei;
        KuehlFreiGraedigkeitK = q.KuehlFreiGraedigkeitK;
        KuehlFreiLeistungKw = q.KuehlFreiLeistungKw;
        Kaeltesenken = q.Kaeltesenken?.Kopie();
    }

    /// <summary>Übernimmt die Kopplungsangaben.</summary>
    public void KopplungAus(WaermepumpeAnlageDaten q)
    {
        ArgumentNullException.ThrowIfNull(q);
        KopplungGeladen = q.KopplungGeladen;
        KopplungAktiv = q.KopplungAktiv;
        KopplungFuehrung = q.KopplungFuehrung;
        KopplungKondVorlaufMax = q.KopplungKondVorlaufMax;
        KopplungGraedigkeitK = q.KopplungGraedigkeitK;
        KopplungWaermeziel = q.KopplungWaermeziel;
        KopplungWaermeBedarfsart = q.KopplungWaermeBedarfsart;
        KopplungKaelteziel = q.KopplungKaelteziel;
        KopplungTemperaturpaar = q.KopplungTemperaturpaar;
        KopplungWaermeUeberschuss = q.KopplungWaermeUeberschuss;
        KopplungQuelleUeberschuss = q.KopplungQuelleUeberschuss;
    }

    /// <summary>
    /// Sind alle Eingaben gleich? Lesewerte (Kältemittelliste, R744-Zeile, Zulässigkeitsweg)
    /// zählen nicht; Sperrfenster werden Feld für Feld verglichen, die Kältesenken über
    /// <see cref="KaeltesenkenStand.Gleich"/>.
    /// </summary>
    public bool WerteGleich(WaermepumpeAnlageDaten? b) =>
        b is not null
        && IdWp == b.IdWp
        && Bezeichner == b.Bezeichner && Firma == b.Firma && Beschreibung == b.Beschreibung && Typ == b.Typ
        && Regelung == b.Regelung && Aufstellung == b.Aufstellung && Baujahr == b.Baujahr
        && Nennleistung == b.Nennleistung && HeizstabLeistung == b.HeizstabLeistung && Kuehlleistung == b.Kuehlleistung
        && Kostensatz == b.Kostensatz && KostensatzEinheit == b.KostensatzEinheit
        && MindestleistungKw == b.MindestleistungKw && TaktverlustfaktorCd == b.TaktverlustfaktorCd
        && Mehrleiter == b.Mehrleiter
        && Vorlauf == b.Vorlauf && Ruecklauf == b.Ruecklauf && RuecklaufHerleitung == b.RuecklaufHerleitung
        && CarrierId == b.CarrierId
        && Heizstab == b.Heizstab && BivalenterBetrieb == b.BivalenterBetrieb && Betriebsart == b.Betriebsart
        && Abschaltpunkt == b.Abschaltpunkt && Einbindung == b.Einbindung && Vorwaermbetrieb == b.Vorwaermbetrieb
        && Kaeltemittel == b.Kaeltemittel
        && Zeitprogramm == b.Zeitprogramm && VorlaufMax == b.VorlaufMax && Sperrung == b.Sperrung
        && SperrzeitVon == b.SperrzeitVon && SperrzeitBis == b.SperrzeitBis
        && GleicheFenster(Sperrfenster, b.Sperrfenster)
        && Kuehlbetrieb == b.Kuehlbetrieb && KuehlVorlauf == b.KuehlVorlauf
        && KuehlHilfsstromanteil == b.KuehlHilfsstromanteil && KuehlCarrierId == b.KuehlCarrierId
        && KuehlEigenerZaehler == b.KuehlEigenerZaehler && KuehlFrei == b.KuehlFrei
        && KuehlFreiGraedigkeitK == b.KuehlFreiGraedigkeitK && KuehlFreiLeistungKw == b.KuehlFreiLeistungKw
        && KaeltesenkenStand.Gleich(Kaeltesenken, b.Kaeltesenken)
        && KopplungGeladen == b.KopplungGeladen && KopplungAktiv == b.KopplungAktiv
        && KopplungFuehrung == b.KopplungFuehrung && KopplungKondVorlaufMax == b.KopplungKondVorlaufMax
        && KopplungGraedigkeitK == b.KopplungGraedigkeitK && KopplungWaermeziel == b.KopplungWaermeziel
        && KopplungWaermeBedarfsart == b.KopplungWaermeBedarfsart && KopplungKaelteziel == b.KopplungKaelteziel
        && KopplungTemperaturpaar == b.KopplungTemperaturpaar
        && KopplungWaermeUeberschuss == b.KopplungWaermeUeberschuss
        && KopplungQuelleUeberschuss == b.KopplungQuelleUeberschuss;

    private static bool GleicheFenster(List<SperrfensterZeile>? a, List<SperrfensterZeile>? b)
    {
        if (a is null || b is null) return a is null && b is null;
        if (a.Count != b.Count) return false;
        for (int i = 0; i < a.Count; i++)
        {
            if (a[i].VonH != b[i].VonH || a[i].DauerH != b[i].DauerH
                || a[i].Wochentage != b[i].Wochentage || a[i].HeizstabGesperrt != b[i].HeizstabGesperrt)
                return false;
        }
        return true;
    }
}
