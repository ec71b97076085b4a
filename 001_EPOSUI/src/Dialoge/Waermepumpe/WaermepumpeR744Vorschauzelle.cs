using System.Collections.Generic;

namespace EPOS.UI.Dialoge.Waermepumpe;

/// <summary>Eine Zelle des Leistungs-Vorschaufelds: COP bzw. Heizleistung an einem
/// (QuelleC, Senke)-Punkt mit den eingestellten Größen und Vorgaben.</summary>
/// <param name="Cop">COP der aktiven Variante/Auslegung.</param>
/// <param name="HeizleistungKw">Heizleistung [kW] der aktiven Variante/Auslegung.</param>
/// <param name="NichtErreichbar">der Punkt ist nicht erreichbar: die Zelle wird grau dargestellt.</param>
/// <param name="Rand">Punkt liegt außerhalb des Normbetriebsfelds (Rand-Hinweis).</param>
/// <param name="CopVariante">COP der Variante B — nur im kombinierten Vorschaufeld gefüllt, sonst NaN.</param>
public sealed record WaermepumpeR744Vorschauzelle(double Cop, double HeizleistungKw,
    bool NichtErreichbar, bool Rand, double CopVariante = double.NaN);

/// <summary>Eine Zeile des Vorschaufelds: Senken-Zellen zu einem festen QuelleC.</summary>
public sealed record WaermepumpeR744Vorschauzeile(double QuelleC, IReadOnlyList<WaermepumpeR744Vorschauzelle> Zellen);

/// <summary>Daten des Leistungs-Vorschaufelds.</summary>
/// <param name="Senken">Senkenpunkte (x, Senke).</param>
/// <param name="Zeilen">Zeilen (QuelleC + Senken-Zellen).</param>
/// <param name="Meldung">Meldung, etwa wenn das Feld nicht berechenbar ist.</param>
public sealed record WaermepumpeR744VorschauDaten(
    IReadOnlyList<(double X, double Senke)> Senken,
    IReadOnlyList<WaermepumpeR744Vorschauzeile> Zeilen,
    string Meldung)
{
    /// <summary>Darstellung «A|B»-Vorschau: die Zellen zeigen die Werte der Varianten A und B nebeneinander.</summary>
    public bool MitVariante { get; init; }

    /// <summary>Zusatzmeldung der Variante B im Vorschaufeld.</summary>
    public string MeldungVariante { get; init; } = "";
}
