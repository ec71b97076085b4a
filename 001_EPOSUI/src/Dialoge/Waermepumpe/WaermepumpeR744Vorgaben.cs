namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>
/// Projekttyp «Wärmepumpe-R744»: die am Turmrechner eingestellten Annahmen der transkritischen CO₂-Wärmepumpe
/// als einfacher wirkungsgradbasierter Ersatzkreislauf mit innerem Wärmeübertrager.
/// </summary>
/// <param name="Approach">Approach-Temperatur am Gaskühler [K].</param>
/// <param name="Pinch">Pinch-Temperatur des inneren Wärmeübertragers [K].</param>
/// <param name="Ueberhitzung">Überhitzung am Verdampferaustritt [K].</param>
/// <param name="Unterkuehlung">Unterkühlung am Gaskühleraustritt (äquivalent über den inneren WÜ) [K].</param>
/// <param name="HochdruckMax">Hochdruck-Obergrenze [bar].</param>
/// <param name="EtaIsA">Isentropen­wirkungsgrad: Achsenabschnitt.</param>
/// <param name="EtaIsB">Isentropen­wirkungsgrad: Steigung pro Verdichtungsverhältnis (negativ).</param>
/// <param name="DruckverhaeltnisMax">maximal zulässiges Druckverhältnis je Stufe.</param>
/// <param name="NennQuelle">Referenz ΔT der Wärmequelle [K].</param>
/// <param name="NennVorlauf">Referenz Heizungsvorlauftemperatur [°C].</param>
/// <param name="NennRuecklauf">Referenz Heizungsrücklauftemperatur [°C].</param>
/// <param name="GuetegradMax">Obergrenze des Gütegrads relativ zum Lorenz-Optimum.</param>
/// <param name="Variantenfaktor">Wirkungsgrad/Leistung von Variante B relativ zur Basisvariante A.</param>
public sealed record WaermepumpeR744Vorgaben(
    double Approach, double Pinch, double Ueberhitzung, double Unterkuehlung, double HochdruckMax,
    double EtaIsA, double EtaIsB, double DruckverhaeltnisMax,
    double NennQuelle, double NennVorlauf, double NennRuecklauf, double GuetegradMax, double Variantenfaktor)
{
    /// <summary>Standardwerte: Approach/Pinch 3/3 K, Überhitzung/Unterkühlung 5/3 K, Hochdruck 120 bar,
    /// ηis = 0,744 − 0,0505·π, Gütegrad ≤ 0,45.</summary>
    public static WaermepumpeR744Vorgaben Standard { get; } = new(
        Approach: 3, Pinch: 3, Ueberhitzung: 5, Unterkuehlung: 3, HochdruckMax: 120,
        EtaIsA: 0.744, EtaIsB: -0.0505, DruckverhaeltnisMax: 7, NennQuelle: 7, NennVorlauf: 65, NennRuecklauf: 10,
        GuetegradMax: 0.45, Variantenfaktor: 1);

    /// <summary>Auswahl des Verdichtersystems (einstufig/mehrstufig). Standard 0.</summary>
    public int SystemEinstufig { get; init; } = 0;

    /// <summary>Ejektor-Wirkungsgrad für Variante B. Standard 0,25.</summary>
    public double EjektorWirkungsgrad { get; init; } = 0.25;

    /// <summary>Mitteldruck-Obergrenze p_m,max der Variante B [bar]. Standard 71,77.</summary>
    public double MitteldruckMax { get; init; } = 71.77;
}
