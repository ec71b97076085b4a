using EPOS.UI.Dialoge.Waermepumpe;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Eine Zeile der Projektliste eines Erzeugerdialogs: der im Projekt eingetragene Erzeuger
/// mit Gerät, Energieträger und den im Projekt gepflegten Angaben (Temperaturen,
/// Betriebszeiten, Photovoltaik- und Solarkreiswerte).
/// </summary>
public sealed class ErzeugerZeile : IBetriebszeitenSatz
{
    /// <summary>Id des Projekteintrags.</summary>
    public int Id { get; set; }

    /// <summary>Id des Geräts; über 0 bei einer Projektkopie eines Katalogsatzes.</summary>
    public int GeraetId { get; set; }

    /// <summary>Schlüssel der Zeile in der Projektliste.</summary>
    public int Schluessel { get; set; }

    /// <summary>Anzeigename des Erzeugers.</summary>
    public string Bezeichner { get; set; } = "";

    /// <summary>Der Satz ist geschützt und lässt sich nicht bearbeiten oder entfernen.</summary>
    public bool Geschuetzt { get; set; }

    /// <summary>Die Zeile ist nur zu lesen.</summary>
    public bool NurLesen { get; set; }

    /// <summary>Id des Energieträgers; 0 oder kleiner: keiner gewählt.</summary>
    public int CarrierId { get; set; }

    /// <summary>Vorlauf- und Rücklauftemperatur [°C].</summary>
    public int? Vorlauf { get; set; }

    /// <summary>Rücklauftemperatur [°C].</summary>
    public int? Ruecklauf { get; set; }

    /// <summary>Herkunft der Temperaturen; leer nach einer Änderung von Hand.</summary>
    public string TemperaturHerleitung { get; set; } = "";

    /// <summary>Untere Grenzleistung; <c>null</c> oder 0 heißt: der Projektwert gilt.</summary>
    public double? Grenzleistung { get; set; }

    /// <summary>Text der versorgten Senken.</summary>
    public string Senken { get; set; } = "";

    // Pufferspeicher.

    /// <summary>Aufdruck der Speicherart (Spalte „Typ“ der Pufferspeicherliste).</summary>
    public string Speicherart { get; set; } = "";

    /// <summary>Kurzzeichen der Nutzung neben der Speicherart; leer: keins.</summary>
    public string Nutzungskurz { get; set; } = "";

    /// <summary>Ausgeschriebene Nutzung als Hinweis zum Kurzzeichen.</summary>
    public string NutzungTitel { get; set; } = "";

    /// <summary>Warnung, wenn die Nutzung nicht zur Speicherart passt; leer: keine.</summary>
    public string Speicherartwarnung { get; set; } = "";

    /// <summary>Der Erzeuger führt Betriebszeiten.</summary>
    public bool Betriebszeiten { get; set; }

    /// <inheritdoc/>
    public string? Zeitprogramm { get; set; }

    /// <inheritdoc/>
    public double? VorlaufMax { get; set; }

    /// <inheritdoc/>
    public bool Sperrung { get; set; }

    /// <inheritdoc/>
    public int? SperrzeitVon { get; set; }

    /// <inheritdoc/>
    public int? SperrzeitBis { get; set; }

    /// <inheritdoc/>
    public List<SperrfensterZeile>? Sperrfenster { get; set; }

    // Photovoltaik.

    /// <summary>Neigung der Module [°].</summary>
    public int? Neigung { get; set; }

    /// <summary>Azimut der Module [°].</summary>
    public int? Azimut { get; set; }

    /// <summary>Anzahl der Module.</summary>
    public double? AnzahlModule { get; set; }

    /// <summary>Albedo der Umgebung (0 bis 1).</summary>
    public double? Albedo { get; set; }

    /// <summary>Das erweiterte Modell ist gewählt.</summary>
    public bool ModellErweitert { get; set; }

    /// <summary>Wirkungsgrad des Wechselrichters (über 0 bis 1).</summary>
    public double? WrWirkungsgrad { get; set; }

    /// <summary>Nennleistung des Wechselrichters [kW].</summary>
    public double? WrNennleistungKw { get; set; }

    /// <summary>Wirkungsgrad des Wechselrichters bei 10, 50 und 100 % Last (über 0 bis 1).</summary>
    public double? WrEta10 { get; set; }
    public double? WrEta50 { get; set; }
    public double? WrEta100 { get; set; }

    /// <summary>Systemverluste.</summary>
    public double? Systemverluste { get; set; }

    /// <summary>Der Wechselrichter kommt aus dem Katalog.</summary>
    public bool MitWechselrichter { get; set; }

    /// <summary>Die Stränge der Anlage (Wechselrichter, Modul, Reihen- und Parallelzahl).</summary>
    public List<StrangZeile> Straenge { get; set; } = new();

    // Solarkreis.

    /// <summary>Pumpenleistung des Solarkreises [W].</summary>
    public double? SolarPumpenleistungW { get; set; }

    /// <summary>Verluste des Solarkreises [%].</summary>
    public double? SolarkreisverlusteProzent { get; set; }

    /// <summary>Grädigkeit des Wärmeübertragers [K].</summary>
    public double? SolarGraedigkeitK { get; set; }

    /// <summary>Spreizung des Solarkreises [K].</summary>
    public double? SolarSpreizungK { get; set; }

    /// <summary>Die Arbeitstemperatur folgt dem Speicher.</summary>
    public bool SolarArbeitstemperaturAusSpeicher { get; set; }
}
