namespace EPOS.UI.Dialoge.Kosten;

/// <summary>
/// Die Anzeige eines Preisblocks: Summe der Bestandteile, der Rest zum Arbeitspreis (und ob er
/// negativ ist), der Kohärenztext und ob der Block vom Arbeitspreis abweicht.
/// </summary>
public sealed record PreisblockAnzeige(string SummeText, string RestText, bool RestNegativ, string KohaerenzText, bool Abweichend);

/// <summary>
/// Ein Satz der Schnellwahl (etwa ein Steuersatz aus dem Katalog): Beschriftung des Knopfes, der
/// Wert in ct/kWh (null = nicht verfügbar), die Herkunft, ob er empfohlen ist, und der Zielwert, wie
/// er angezeigt wird.
/// </summary>
public sealed record Schnellwahlsatz(string Beschriftung, double? CtKwh, string Herkunft, bool Empfohlen, string Anzeigewert = "");

/// <summary>Die Bestandteile des Strompreises in ct/kWh, je mit dem Schalter, ob er zählt.</summary>
public sealed class StrompreisDetailsStand
{
    public double Beschaffung { get; set; }
    public bool BeschaffungAktiv { get; set; }
    public double Vertrieb { get; set; }
    public bool VertriebAktiv { get; set; }
    public double Netzentgelt { get; set; }
    public bool NetzentgeltAktiv { get; set; }
    public double Konzession { get; set; }
    public bool KonzessionAktiv { get; set; }
    public double Stromsteuer { get; set; }
    public bool StromsteuerAktiv { get; set; }
    /// <summary>Die Umlagen einzeln (KWKG, Offshore, § 19 StromNEV) statt als eine Summe.</summary>
    public bool UmlagenEinzeln { get; set; }
    public double Umlagen { get; set; }
    public bool UmlagenAktiv { get; set; }
    public double UmlageKwkg { get; set; }
    public bool UmlageKwkgAktiv { get; set; }
    public double UmlageOffshore { get; set; }
    public bool UmlageOffshoreAktiv { get; set; }
    public double UmlageStromNev19 { get; set; }
    public bool UmlageStromNev19Aktiv { get; set; }
}

/// <summary>Die Bestandteile eines Brennstoffpreises in ct/kWh, je mit dem Schalter, ob er zählt; null = nicht angegeben.</summary>
public sealed class BrennstoffBestandteileStand
{
    public double? Vertrieb { get; set; }
    public bool VertriebAktiv { get; set; }
    public double? Netzentgelt { get; set; }
    public bool NetzentgeltAktiv { get; set; }
    public double? Energiesteuer { get; set; }
    public bool EnergiesteuerAktiv { get; set; }
    public double? CO2 { get; set; }
    public bool CO2Aktiv { get; set; }
}

/// <summary>Die Umrechnung der Preisanteile zwischen ct/kWh und der Einheit des Brennstoffs über den Heizwert.</summary>
public static class EnergietraegerPreiskarte
{
    /// <summary>
    /// Ein Anteil in ct/kWh in ct je Einheit des Brennstoffs (Heizwert in kWh je Einheit); ohne
    /// Heizwert (0 oder kleiner) bleibt er in ct/kWh.
    /// </summary>
    public static double AnteilJeEinheit(double ctKwh, double heizwert) => heizwert > 0 ? ctKwh * heizwert : ctKwh;

    /// <summary>Die Umkehrung von <see cref="AnteilJeEinheit"/>: ein Anteil je Einheit in ct/kWh.</summary>
    public static double AnteilCtKwh(double jeEinheit, double heizwert) => heizwert > 0 ? jeEinheit / heizwert : jeEinheit;
}
