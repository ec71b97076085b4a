/*
 * Builds one Kuehlkennlinie block per distinct Vorlauf found in the rows and returns a
 * characteristic for any requested Vorlauf. The sorted Vorlauf list and the block array share
 * indexes. A request first checks a one-entry cache keyed by the last Vorlauf. On a miss, it
 * blends the two bracketing blocks using the weight from VorlaufInterpolation.Einschliessend, or
 * else falls back to the nearest block. Auswerten evaluates the resulting characteristic at a
 * temperature.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;
public readonly struct KuehlkennlinienZeile
{
    public KuehlkennlinienZeile(int id, int vorlauf, int temperatur, double eer, double pkuehl, int? last)
    {
        ID = id;
        Vorlauf = vorlauf;
        Temperatur = temperatur;
        Eer = eer;
        Pkuehl = pkuehl;
        Last = last;
    }

    public int ID { get; }
    public int Vorlauf { get; }
    public int Temperatur { get; }
    public double Eer { get; }
    public double Pkuehl { get; }
    public int? Last { get; }
}

public readonly struct KennlinienPunkt
{
    public KennlinienPunkt(double pkuehl, double eer, KennlinienLage lage)
    {
        Pkuehl = pkuehl;
        Eer = eer;
        Lage = lage;
    }

    public double Pkuehl { get; }
    public double Eer { get; }
    public KennlinienLage Lage { get; }
}

/// <summary>
/// EPOS-Kühlkennlinienschar: je Vorlauf ein eigener Block.
/// Bei Vorlauf zwischen zwei Stützstellen werden die Blöcke beider
/// Nachbarn gewichtet gemischt.
/// </summary>
public sealed class KuehlkennlinienSchar
{
    /// <summary>
    /// Distinct Vorlauf values in ascending order; entry i belongs to _bloecke[i], which Bilden
    /// relies on when it takes i0 and i0 + 1 as neighbours.
    /// </summary>
    private readonly List<int> _stuetzstellen;
    private readonly Kuehlkennlinie[] _bloecke;

    public KuehlkennlinienSchar(IEnumerable<KuehlkennlinienZeile>? zeilen)
    {
        // Null input yields no support points, so Leer is true and Bilden takes its empty branch.
        var z = zeilen == null ? new List<KuehlkennlinienZeile>() : zeilen.OrderBy(t => t.ID).ToList();
        _stuetzstellen = z.Select(t => t.Vorlauf).Distinct().OrderBy(v => v).ToList();

        _bloecke = new Kuehlkennlinie[_stuetzstellen.Count];
        for (int i = 0; i < _bloecke.Length; i++)
            _bloecke[i] = Kuehlkennlinie.BlockAusZeilen(z, _stuetzstellen, _stuetzstellen[i]);
    }

    public IReadOnlyList<int> Stuetzstellen => _stuetzstellen;
    public bool Leer => _stuetzstellen.Count == 0;

    /// <summary>Kleinste Stützstelle.</summary>
    public double VorlaufMinC => _stuetzstellen.Count > 0 ? _stuetzstellen[0] : double.NaN;

    // Bei Wiederholung mit demselben Vorlauf wird die zuletzt berechnete
    // Kennlinie wiederverwendet statt neu gebildet.
    private double _letzterVorlauf = double.NaN;
    private Kuehlkennlinie? _letzte;

    /// <summary>Kennlinie für einen Vorlauf (ganzzahlig/gemischt → Zwischenberechnung),
    /// gecacht: gleicher Vorlauf wie beim letzten Aufruf → dieselbe Instanz.</summary>
    public Kuehlkennlinie Kennlinie(double vorlaufC)
    {
        // Equals rather than == lets a repeated NaN hit the cache too, because NaN.Equals(NaN) is
        // true while NaN == NaN is false.
        if (_letzte != null && vorlaufC.Equals(_letzterVorlauf)) return _letzte;
        var k = Bilden(vorlaufC);
        _letzterVorlauf = vorlaufC;
        _letzte = k;
        return k;
    }

    private Kuehlkennlinie Bilden(double vorlaufC)
    {
        if (_stuetzstellen.Count == 0) return Kuehlkennlinie.Bilden(null, null);

        // ohne marks NaN or infinite input, which skips blending; Naechste then maps it to the
        // first block.
        bool ohne = double.IsNaN(vorlaufC) || double.IsInfinity(vorlaufC);
        // vgl carries only a whole-number Vorlauf: 40.0 gives 40, while 40.5 or a value outside
        // int range gives null.
        int? vgl = (!ohne && vorlaufC == System.Math.Floor(vorlaufC)
                     && System.Math.Abs(vorlaufC) < int.MaxValue) ? (int?)vorlaufC : null;

        // Zwischenvorlauf: Kennzahlen beider Nachbarn gewichtet mischen
        if (!ohne && VorlaufInterpolation.Einschliessend(_stuetzstellen, vorlaufC, out int i0, out double gew))
        {
            var a = _bloecke[i0];
            var b = _bloecke[i0 + 1];
            // If either neighbour is not Rechenbar, blending is dropped and control falls through
            // to the nearest block.
            if (a.Rechenbar && b.Rechenbar) return Kuehlkennlinie.Gewichtet(a, b, gew, vgl);
        }

        // exakte Stützstelle, sonst der nächstliegende Block
        return Kuehlkennlinie.Gewichtet(_bloecke[Naechste(vorlaufC, ohne)], null, 0d, vgl);
    }

    private int Naechste(double vorlaufC, bool ohne)
    {
        if (ohne) return 0;
        int best = 0;
        double dMin = double.MaxValue;
        for (int i = 0; i < _stuetzstellen.Count; i++)
        {
            double d = System.Math.Abs(_stuetzstellen[i] - vorlaufC);
            // Strict less-than keeps the lower index on ties: with points 35 and 45, input 40 lies
            // 5 from each, so index 0 (35) wins.
            if (d < dMin) { dMin = d; best = i; }
        }
        return best;
    }

    /// <summary>Arbeitspunkt einer gemischten Kennlinie bei Temperatur T.</summary>
    public KennlinienPunkt Auswerten(double vorlaufC, double temperatur, bool extrapolationErlaubt)
        => Kennlinie(vorlaufC).Auswerten(temperatur, extrapolationErlaubt);
}
