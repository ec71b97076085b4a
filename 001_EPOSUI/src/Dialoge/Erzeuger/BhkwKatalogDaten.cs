namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Die Felder eines BHKW-Satzes im Katalogdialog (Form_DBBHKW): Bezeichnung, Leistungen,
/// Wirkungsgrade bei Voll- und Halblast, Temperaturen mit Abschaltgrenze und Teillastangaben.
/// Zahlen bleiben <c>null</c>, solange nichts eingetragen ist.
/// </summary>
public sealed class BhkwKatalogDaten
{
    public string Bezeichner { get; set; } = "";
    public string Firma { get; set; } = "";
    public string Motortyp { get; set; } = "";
    public string Beschreibung { get; set; } = "";

    /// <summary>Thermische und elektrische Leistung [kW].</summary>
    public double? Ptherm { get; set; }
    public double? Pel { get; set; }

    /// <summary>Gesamt-, elektrischer und thermischer Wirkungsgrad [%].</summary>
    public double? Wirkungsgrad { get; set; }
    public double? WirkungsgradEl { get; set; }
    public double? WirkungsgradTh { get; set; }

    /// <summary>Elektrischer und thermischer Wirkungsgrad bei halber Last [%].</summary>
    public double? WirkungsgradEl50 { get; set; }
    public double? WirkungsgradTh50 { get; set; }

    /// <summary>Untere Grenzleistung [kW].</summary>
    public double? Grenzleistung { get; set; }

    /// <summary>Id des Brennstoffs (Energieträgers).</summary>
    public int? Brennstoff { get; set; }

    /// <summary>Vor- und Rücklauf [°C]; der höchste Rücklauf ist die Abschaltgrenze.</summary>
    public int? Vorlauf { get; set; }
    public int? Ruecklauf { get; set; }
    public double? RuecklaufMax { get; set; }

    /// <summary>Verlust je Anfahrt [kWh] und Mindestlaufzeit [min].</summary>
    public double? AnfahrverlustKwh { get; set; }
    public int? MindestlaufzeitMin { get; set; }

    /// <summary>Der Satz steht im Katalog (nicht im Projekt).</summary>
    public bool Katalogsatz { get; set; }
}
