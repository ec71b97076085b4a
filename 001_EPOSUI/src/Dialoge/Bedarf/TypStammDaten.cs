using WindowsFormsApplication1;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ein Bedarfswertetyp, wie ihn der <see cref="TypStammDialog"/> bearbeitet: Name, Verbrauchertyp, Beschreibung,
/// zwoelf Monatswerte (Januar bis Dezember) und, bei der Prozesswaerme, Vorlauf- und Ruecklauftemperatur.
/// </summary>
public sealed class TypStammDaten
{
    /// <summary>Die Bedarfsart des Katalogs; bei der Prozesswaerme gehoeren die Temperaturen zur Eingabe.</summary>
    public BedarfsArt Art { get; set; }

    /// <summary>Der Name des Eintrags im Katalog.</summary>
    public string Name { get; set; } = "";

    /// <summary>Der Verbrauchertyp; leer, solange keiner gewaehlt ist.</summary>
    public string Typ { get; set; } = "";

    /// <summary>Die freie Beschreibung.</summary>
    public string Beschreibung { get; set; } = "";

    /// <summary>Die zwoelf Monatswerte, Januar bis Dezember; <c>null</c> ist ein noch leerer Wert.</summary>
    public double?[] Monat { get; set; } = new double?[12];

    /// <summary>Die Vorlauftemperatur der Prozesswaerme.</summary>
    public double? Vorlauf { get; set; }

    /// <summary>Die Ruecklauftemperatur der Prozesswaerme.</summary>
    public double? Ruecklauf { get; set; }
}
