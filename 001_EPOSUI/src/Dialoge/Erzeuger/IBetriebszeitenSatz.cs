using EPOS.UI.Dialoge.Waermepumpe;

namespace EPOS.UI.Dialoge.Erzeuger;

/// <summary>
/// Schreibsicht auf die Betriebszeiten eines Erzeugersatzes: Zeitprogramm,
/// maximaler Vorlauf, Sperrung, Sperrzeit und Sperrfenster.
/// </summary>
public interface IBetriebszeitenSatz
{
    string Bezeichner { get; }
    bool MitVorlaufMax => true;
    string? Zeitprogramm { get; set; }
    double? VorlaufMax { get; set; }
    /// <summary>
    /// Read-only and, like Bezeichner, never captured or compared by Betriebszeitenmerker.
    /// </summary>
    int? Vorlauf { get; }
    bool Sperrung { get; set; }
    int? SperrzeitVon { get; set; }
    int? SperrzeitBis { get; set; }
    List<SperrfensterZeile>? Sperrfenster { get; set; }
}
