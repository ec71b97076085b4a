using System;
using System.Collections.Immutable;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Ein Stuetzpunkt einer Kennfeldgerade. AussenC - Aussentemperatur; Leistung - Waermeleistung.
/// </summary>
internal readonly record struct Kennfeldpunkt(double AussenC, double Leistung);

/// <summary>
/// Eine Kennfeldgerade: Stuetzpunkte nach der Aussentemperatur geordnet. Zwischen Stuetzpunkten wird linear
/// interpoliert, vor dem ersten und hinter dem letzten Punkt konstant weitergehalten.
/// </summary>
internal sealed class Kennfeldgerade
{
    private readonly Kennfeldpunkt[] _punkte;

    internal Kennfeldgerade(System.Collections.Generic.IEnumerable<Kennfeldpunkt> punkte)
    {
        if (punkte == null) { throw new System.ArgumentNullException("punkte"); }
        // Sorting lets Leistung scan the points in order. OrderBy is stable, so points with the
        // same temperature keep their input order.
        _punkte = punkte.OrderBy(p => p.AussenC).ToArray();
        // The check comes after copying, so an empty sequence raises ArgumentException, not an
        // index error in Leistung.
        if (_punkte.Length == 0) { throw new System.ArgumentException("Die Kennfeldgerade braucht mindestens einen Stützpunkt.", "punkte"); }
    }

    internal System.Collections.Generic.IReadOnlyList<Kennfeldpunkt> Punkte => _punkte;

    /// <summary>
    /// Liefert die Waermeleistung bei Aussentemperatur aussenC. Liegt aussenC ausserhalb der Stuetzpunkte,
    /// wird der naechste Stuetzpunkt konstant fortgeschrieben.
    /// </summary>
    internal double Leistung(double aussenC)
    {
        if (aussenC <= _punkte[0].AussenC)
        {
            return _punkte[0].Leistung;
        }
        int letzter = _punkte.Length - 1;
        if (aussenC >= _punkte[letzter].AussenC)
        {
            return _punkte[letzter].Leistung;
        }
        for (int i = 1; i <= letzter; i++)
        {
            Kennfeldpunkt b = _punkte[i];
            if (!(aussenC > b.AussenC))
            {
                Kennfeldpunkt a = _punkte[i - 1];
                double spanne = b.AussenC - a.AussenC;
                // Two points with the same temperature give a zero span; the later point's output
                // is returned instead of dividing by zero.
                if (!(spanne > 0.0))
                {
                    return b.Leistung;
                }
                // Example: points (-10, 6) and (0, 9) at -5 give 6 + 3 * 5 / 10 = 7.5.
                return a.Leistung + (b.Leistung - a.Leistung) * (aussenC - a.AussenC) / spanne;
            }
        }
        // Reached only with a single point and a temperature that compares neither below nor above
        // it, such as NaN.
        return _punkte[letzter].Leistung;
    }
}

/// <summary>
/// Die Bivalenzpunkte einer Auslegung. AbschaltpunktC ist optional.
/// </summary>
internal readonly record struct Bivalenzpunkte(
    double ErsterC,
    double KennfeldAlleinC,
    double ZweiterC,
    bool UebergabeBegrenzt,
    double? AbschaltpunktC,
    double MassgebendC);

/// <summary>
/// Eine Kaeltemittelvorgabe mit Hoechstvorlauf, Spreizungen, Mindestvolumenstromanteil, Ruecklaufgrenzen und Herkunft.
/// </summary>
internal sealed record Kaeltemittelvorgabe(
    string Code,
    double? HoechstvorlaufC,
    double SpreizungAuslegungK,
    double SpreizungMaxK,
    double SpreizungMinK,
    double MindestvolumenstromAnteil,
    double? RuecklaufGrenzeC,
    double? BezugsruecklaufC,
    double? AbwertungProzentJeK,
    Kaeltemittelherkunft Herkunft);
