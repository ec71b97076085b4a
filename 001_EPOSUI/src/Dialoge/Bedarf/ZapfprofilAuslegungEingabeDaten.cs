/*
 * Holds the editable input of the tap-profile sizing dialog as plain mutable properties; the
 * dialog edits a copy made through Kopie. Nullable numbers stand for fields left empty.
 */
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Eingabe der Zapfprofil-Auslegung mit dem gewählten Auslegungspunkt.</summary>
public sealed class ZapfprofilAuslegungEingabeDaten
{
    /// <summary>Speichervolumen des gewählten Punkts [l].</summary>
    public double? PunktVolumenL { get; set; }
    /// <summary>Ladeleistung des gewählten Punkts [kW].</summary>
    public double? PunktLeistungKw { get; set; }
    public bool Stochastisch { get; set; }
    /// <summary>
    /// LadeAuto and PersonenAuto start as true. Every enum property without an initializer starts
    /// at value 0, which the dialog lists as no entry for Erzeugerart, Werkstoff and
    /// Speicherbauform. Speicherart alone is set to Ladespeicher explicitly.
    /// </summary>
    public bool LadeAuto { get; set; } = true;
    public double? LadeManuellKw { get; set; }
    public double? LadefensterH { get; set; }
    public double? LadefensterBeginnH { get; set; }
    /// <summary>Herkunft des Bedarfstags, der Katalogtag und der Entwurf des Konstruktors.</summary>
    public ZapfprofilBedarfstagquelle Quelle { get; set; }
    public int? IdBedarfstag { get; set; }
    public ZapfprofilBedarfstagDaten? Entwurf { get; set; }
    public List<ZapfprofilKonstruktorZeileDaten> Konstruktorzeilen { get; set; } = new();
    public int? KonstruktorBezugsart { get; set; }
    public double? KonstruktorBezugsmenge { get; set; }
    public string KonstruktorBezugHinweis { get; set; } = "";
    public double? SpeicherC { get; set; }
    public double? ErzeugerKw { get; set; }
    public double? UebertragerKw { get; set; }
    public ZapfprofilSpeicherart Speicherart { get; set; } = ZapfprofilSpeicherart.Ladespeicher;
    /// <summary>Höhe des Temperaturfühlers als Anteil der Speicherhöhe.</summary>
    public double? SensorhoeheAnteil { get; set; }
    public ZapfprofilErzeugerart Erzeugerart { get; set; }
    public ZapfprofilWerkstoff Werkstoff { get; set; }
    public ZapfprofilSpeicherbauform Speicherbauform { get; set; }
    public double? HeizmittelUebertemperaturK { get; set; }
    /// <summary>Trägheit des Erzeugers: Wasserinhalt, Masse, Wärmekapazität, Umgebungstemperatur.</summary>
    public double? TraegheitWasserKg { get; set; }
    public double? TraegheitMasseKg { get; set; }
    public double? TraegheitWaermekapazitaet { get; set; }
    public double? TraegheitUmgebungC { get; set; }
    public int? Perzentil { get; set; }
    public int? RealisierungenAuslegung { get; set; }
    public bool PersonenAuto { get; set; } = true;
    public double? PersonenManuell { get; set; }
    public double? Nutzanteil { get; set; }
    public double? Zuschlag { get; set; }
    public ZapfprofilFuellstandbezug FuellstandBezug { get; set; }

    /// <summary>
    /// MemberwiseClone copies fields shallowly. The copy shares the Konstruktorzeilen list and the
    /// Entwurf object with the original, so adding rows through one shows in the other. Only
    /// assigning a new list or object to the property separates them.
    /// </summary>
    public ZapfprofilAuslegungEingabeDaten Kopie() => (ZapfprofilAuslegungEingabeDaten)MemberwiseClone();
}
