namespace WindowsFormsApplication1;
/// <summary>
/// Paar aus <see cref="ParameterEintrag"/> und dem vom Nutzer gewaehlten,
/// formatierten String.
/// </summary>
/// <param name="Eintrag">Quelltabelle, aus der der Wert stammt.</param>
/// <param name="Wert">Formatierter Anzeige-String.</param>
public sealed record Parameterwert(ParameterEintrag Eintrag, string Wert);
/// <summary>
/// Eintrag einer Lastganglinie. Stamm-Eintraege werden per Id aufgeloest,
/// Import-Eintraege bringen ihre Werte direkt mit.
/// </summary>
public sealed class GanglinienEintrag
{
    public string Bezeichner = "";
    public int Id;
    public int Zeitinterval;
    public bool AusStamm;
    public double[] ImportWerte;
    /// <summary>
    /// Any non-null array, even an empty one, marks the entry as an import; null means the values
    /// are resolved by Id.
    /// </summary>
    public bool IstImport => ImportWerte != null;
}
/// <summary>
/// Vorbelegung fuer die Peak-Shaving-Dimensionierung.
/// </summary>
public sealed class PeakShavingVorbelegung
{
    public string Bezeichner = "";
    public bool AusProjekt;
    public double PKw = 100;
    public double KapazitaetKwh = 200;
    /// <summary>
    /// The SoC fields are percentages from 0 to 100. The defaults leave 200 kWh × (90 − 10) % = 160
    /// kWh usable.
    /// </summary>
    public double SoCMinProzent = 10;
    public double SoCMaxProzent = 90;
    public double StartSoCProzent = 10;
    /// <summary>
    /// This is a fraction, not a percentage like the SoC fields.
    /// </summary>
    public double WirkungsgradRt = 0.9;
    public double LeistungspreisEurProKwA;
    public double BezugspreisMittelCtKwh;
    public double CCapEurProKwh;
    public double CPowEurProKw;
    public double IFixEur;
    public double KapitalzinsProzent = 3;
    public double NutzungsdauerA = 20;
    public bool Kompatibilitaetsmodus;
}
