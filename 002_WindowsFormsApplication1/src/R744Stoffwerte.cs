using System.Buffers.Binary;
using System.Security.Cryptography;

namespace WindowsFormsApplication1;

/// <summary>
/// Stoffwerte von R744 (Kohlendioxid) aus einer mitgelieferten Stofftabelle.
/// Die Prüfsumme der gelesenen Tabelle steht in <see cref="Pruefsumme"/>.
/// </summary>
public sealed class R744Stoffwerte
{
    public const string RESSOURCE = "EPOS.Kern.Kaelte.R744Stofftabelle.bin";

    private const int VERSION = 1;
    /// <summary>
    /// Halbierungen der Umkehrfunktion.
    /// </summary>
    private const int HALBIERUNGSSCHRITTE = 60;

    /// <summary>
    /// The default Lazy mode runs AusRessource once, even with concurrent first access. An
    /// exception it throws is cached and rethrown on later accesses.
    /// </summary>
    private static readonly Lazy<R744Stoffwerte> _standard = new(AusRessource);

    /// <summary>
    /// Stoffwerte des R744, gebildet aus der mitgelieferten Tabelle. Die Tabelle wird genau
    /// einmal geladen.
    /// </summary>
    public static R744Stoffwerte Standard => _standard.Value;

    public double KritischeTemperatur { get; }
    public double KritischerDruck { get; }
    public double KritischeEnthalpie { get; }
    public double KritischeEntropie { get; }
    public double KritischeDichte { get; }
    public double DruckMin { get; }
    public double DruckMax { get; }
    public double TemperaturMin { get; }
    public double TemperaturMax { get; }
    public double EnthalpieMin { get; }
    public double EnthalpieMax { get; }
    /// <summary>Niedrigste Sättigungstemperatur der Tabelle.</summary>
    public double SaettigungTemperaturMin => _satT[0];
    public double SaettigungDruckMin => _satP[0];
    public string Pruefsumme { get; }

    private readonly double _pSchieb;
    // Spalten der Sättigungstabelle: 0 T, 1 p, 2 hf, 3 hg, 4 sf, 5 sg, 6 ρf, 7 ρg.
    private readonly double[][] _sat;
    private readonly double[] _satT;
    private readonly double[] _satP;
    private readonly double[] _p;
    private readonly double _h0, _dh;
    private readonly int _nh;
    private readonly double[] _t, _s, _v;
    // Je Druckknoten unterhalb des kritischen Drucks: hf, hg, T, sf, sg, vf, vg.
    private readonly double[][] _zsat;

    /// <summary>
    /// Liest die mitgelieferte Stofftabelle.
    /// </summary>
    /// <exception cref="InvalidOperationException">Die Ressourcendatei fehlt im Baustein.</exception>
    public static R744Stoffwerte AusRessource()
    {
        using var strom = typeof(R744Stoffwerte).Assembly.GetManifestResourceStream(RESSOURCE)
            ?? throw new InvalidOperationException($"Ressource {RESSOURCE} fehlt.");
        using var speicher = new MemoryStream();
        // The full resource is buffered because the constructor works on a byte array and hashes
        // all of it.
        strom.CopyTo(speicher);
        return new R744Stoffwerte(speicher.ToArray());
    }

    /// <summary>
    /// Liest eine Stofftabelle aus Rohdaten.
    /// </summary>
    /// <exception cref="InvalidDataException">Kennung, Version oder Länge stimmt nicht.</exception>
    public R744Stoffwerte(byte[] daten)
    {
        if (daten is null) throw new ArgumentNullException(nameof(daten));

        // The hash covers the raw bytes before any parsing, so files rejected later still produced
        // a digest first. It identifies exactly which table was loaded.
        Pruefsumme = Convert.ToHexString(SHA256.HashData(daten)).ToLowerInvariant();
        var lesen = new Leser(daten);

        // The read order must match the file layout exactly. Each read advances the cursor, so
        // reordering these lines misreads every later field.
        var kennung = System.Text.Encoding.ASCII.GetString(lesen.Bytes(8));
        if (kennung != "EPOSR744")
        {
            throw new InvalidDataException("R744-Stofftabelle: Kennung fehlt.");
        }
        var version = lesen.Int();
        if (version != VERSION)
        {
            throw new InvalidDataException(
                $"R744-Stofftabelle: Version {version} wird nicht gelesen.");
        }

        KritischeTemperatur = lesen.Double();
        KritischerDruck = lesen.Double();
        KritischeEnthalpie = lesen.Double();
        KritischeEntropie = lesen.Double();
        KritischeDichte = lesen.Double();
        DruckMin = lesen.Double();
        DruckMax = lesen.Double();
        TemperaturMin = lesen.Double();
        TemperaturMax = lesen.Double();
        _pSchieb = lesen.Double();

        var anzahlSat = lesen.Int();
        _sat = new double[anzahlSat][];
        _satT = new double[anzahlSat];
        _satP = new double[anzahlSat];
        for (var i = 0; i < anzahlSat; i++)
        {
            var zeile = new double[8];
            for (var j = 0; j < 8; j++) zeile[j] = lesen.Double();
            _sat[i] = zeile;
            _satT[i] = zeile[0];
            _satP[i] = zeile[1];
        }

        var np = lesen.Int();
        _p = new double[np];
        for (var i = 0; i < np; i++) _p[i] = lesen.Double();
        _h0 = lesen.Double();
        _dh = lesen.Double();
        _nh = lesen.Int();
        // The three grids each hold np·nh single-precision values that are widened to double. An
        // int product that overflows is not detected here.
        var n = np * _nh;
        _t = lesen.Floats(n);
        _s = lesen.Floats(n);
        _v = lesen.Floats(n);
        // Rejects both leftover bytes and layout mismatches that a pure length-short check would
        // miss.
        if (!lesen.AmEnde)
        {
            throw new InvalidDataException("R744-Stofftabelle: Dateilänge passt nicht.");
        }

        EnthalpieMin = _h0;
        // Example: h0 = 100, dh = 2 and nh = 201 give 100 + 200·2 = 500 kJ/kg.
        EnthalpieMax = _h0 + (_nh - 1) * _dh;

        // Je Druckknoten die Größen der beiden Sättigungszweige.
        _zsat = new double[np][];
        for (var i = 0; i < np; i++)
        {
            var p = _p[i];
            // Supercritical nodes and nodes below the table's lowest saturation pressure have no
            // saturation branches; their entries stay null. The negated comparison also sends NaN
            // here.
            if (!(p < KritischerDruck) || p < _satP[0]) continue;
            var s = SaettigungZeile(_satP, 1, p);
            _zsat[i] =
            [
                s[2], s[3],                 // hf, hg
                s[0], s[4], s[5],           // T, sf, sg
                1.0 / s[6], 1.0 / s[7],     // vf, vg
            ];
        }
    }

    /// <summary>Sättigungsstoffwerte bei einer Temperatur im Bereich der Stofftabelle.</summary>
    /// <exception cref="ArgumentOutOfRangeException">Die Temperatur liegt außerhalb.</exception>
    public R744Saettigung SaettigungBeiTemperatur(double temperatur)
    {
        // The negated form also rejects NaN, which would pass a plain range test written with <
        // and >.
        if (!(temperatur >= _satT[0] && temperatur <= KritischeTemperatur))
        {
            throw Ausserhalb(nameof(temperatur), temperatur, "Sättigungstemperatur", _satT[0],
                KritischeTemperatur, "°C");
        }
        return Saettigung(SaettigungZeile(_satT, 0, temperatur));
    }

    /// <summary>Sättigungsstoffwerte bei einem Druck im Bereich der Stofftabelle.</summary>
    /// <exception cref="ArgumentOutOfRangeException">Der Druck liegt außerhalb.</exception>
    public R744Saettigung SaettigungBeiDruck(double druck)
    {
        if (!(druck >= _satP[0] && druck <= KritischerDruck))
        {
            throw Ausserhalb(nameof(druck), druck, "Sättigungsdruck", _satP[0],
                KritischerDruck, "bar");
        }
        return Saettigung(SaettigungZeile(_satP, 1, druck));
    }

    /// <summary>Temperatur [°C] bei Druck [bar] und spezifischer Enthalpie [kJ/kg].</summary>
    /// <exception cref="ArgumentOutOfRangeException">Druck oder Enthalpie liegen außerhalb der Stofftabelle.</exception>
    public double Temperatur(double druck, double enthalpie)
        => Wert(Groesse.Temperatur, druck, enthalpie);

    /// <summary>Entropie bei Druck [bar] und spezifischer Enthalpie [kJ/kg].</summary>
    /// <exception cref="ArgumentOutOfRangeException">Druck oder Enthalpie liegen außerhalb der Stofftabelle.</exception>
    public double Entropie(double druck, double enthalpie)
        => Wert(Groesse.Entropie, druck, enthalpie);

    /// <summary>Dichte bei Druck [bar] und spezifischer Enthalpie [kJ/kg].</summary>
    /// <exception cref="ArgumentOutOfRangeException">Druck oder Enthalpie liegen außerhalb der Stofftabelle.</exception>
    public double Dichte(double druck, double enthalpie)
        => 1.0 / Wert(Groesse.Volumen, druck, enthalpie);

    /// <summary>Spezifische Enthalpie [kJ/kg] bei Druck [bar] und Temperatur [°C].</summary>
    public double Enthalpie(double druck, double temperatur)
    {
        PruefeDruck(druck);
        if (!(temperatur >= TemperaturMin && temperatur <= TemperaturMax))
        {
            throw Ausserhalb(nameof(temperatur), temperatur, "Temperatur", TemperaturMin,
                TemperaturMax, "°C");
        }
        // Unterhalb des kritischen Drucks wird der Suchbereich auf den Zweig
        // der Flüssigkeit bzw. des Dampfes beschränkt.
        var lo = EnthalpieMin;
        var hi = EnthalpieMax;
        // Subcritical T(h) is flat across the dome, so bisection needs one branch. Below
        // saturation temperature the search ends at hf; above it, the search starts at hg. Exactly
        // at saturation temperature h has no single value.
        if (druck >= _satP[0] && druck < KritischerDruck)
        {
            var sat = SaettigungZeile(_satP, 1, druck);
            if (temperatur < sat[0]) hi = sat[2];
            else if (temperatur > sat[0]) lo = sat[3];
            else throw new ArgumentException(
                $"R744: h(p, T) ist im Zweiphasengebiet nicht eindeutig " +
                $"(p = {druck} bar, T = {temperatur} °C); die Sättigungswerte liefert {nameof(SaettigungBeiDruck)}.",
                nameof(temperatur));
        }
        return Umkehr(Groesse.Temperatur, druck, temperatur, lo, hi, nameof(Temperatur));
    }

    /// <summary>Spezifische Enthalpie [kJ/kg] bei Druck [bar] und Entropie.</summary>
    public double EnthalpieAusEntropie(double druck, double entropie)
    {
        PruefeDruck(druck);
        return Umkehr(Groesse.Entropie, druck, entropie, EnthalpieMin, EnthalpieMax,
            nameof(Entropie));
    }

    /// <summary>Entropie bei Druck [bar] und Temperatur [°C].</summary>
    public double EntropieBeiTemperatur(double druck, double temperatur)
        => Entropie(druck, Enthalpie(druck, temperatur));

    /// <summary>Dichte bei Druck [bar] und Temperatur [°C].</summary>
    public double DichteBeiTemperatur(double druck, double temperatur)
        => Dichte(druck, Enthalpie(druck, temperatur));

    private static R744Saettigung Saettigung(double[] z)
        => new(z[0], z[1], z[2], z[3], z[4], z[5], z[6], z[7]);

    /// <summary>
    /// Zwischen zwei Zeilen der Sättigungstabelle linear interpolierte Zeile bei x in der gegebenen Spalte.
    /// </summary>
    private double[] SaettigungZeile(double[] knoten, int spalte, double x)
    {
        var i = Suche(knoten, x);
        var lo = _sat[i];
        var hi = _sat[i + 1];
        // Requires strictly ascending values in this column. Equal neighbours would divide by
        // zero.
        var a = (x - lo[spalte]) / (hi[spalte] - lo[spalte]);
        var z = new double[8];
        for (var j = 0; j < 8; j++)
        {
            z[j] = (1 - a) * lo[j] + a * hi[j];
        }
        return z;
    }

    /// <summary>Letzter Gitterpunkt ≤ x, der noch einen Nachfolger hat.</summary>
    private static int Suche(double[] knoten, double x)
    {
        var lo = 0;
        var hi = knoten.Length - 2;   // darf nicht die letzte Zelle sein – die braucht einen Nachfolger
        while (lo < hi)
        {
            // Rounding up keeps the loop moving when hi = lo + 1. Without it, lo = mitte would
            // never advance and the loop would not end.
            var mitte = (lo + hi + 1) / 2;
            if (knoten[mitte] <= x) lo = mitte; else hi = mitte - 1;
        }
        return lo;
    }

    private double[] Gitter(Groesse g) => g switch
    {
        Groesse.Entropie => _s,
        Groesse.Temperatur => _t,
        _ => _v,
    };

    /// <summary>
    /// Lineare Interpolation in h auf der Tabellenzeile des Druckknotens i.
    /// </summary>
    private double Reihe(double[] g, int i, double h)
    {
        var u = (h - _h0) / _dh;
        // j is clamped to 0..nh-2 so that k+1 stays inside the row. At h = EnthalpieMax, u = nh-1,
        // j = nh-2 and frac = 1, which yields the last grid value. Example: h0 = 100, dh = 2, h =
        // 105 gives u = 2.5, j = 2 and frac = 0.5.
        var j = Math.Min(Math.Max((int)Math.Floor(u), 0), _nh - 2);
        var frac = u - j;
        // The grids are stored row by row: one row of _nh enthalpy points per pressure node.
        var k = i * _nh + j;
        return (1 - frac) * g[k] + frac * g[k + 1];
    }

    /// <summary>
    /// Interpolation in h auf der Tabellenzeile des Druckknotens i, die in der ersten Zelle neben der
    /// Sättigung vom Sättigungswert statt vom benachbarten Gitterpunkt ausgeht.
    /// </summary>
    private double ReiheSeite(double[] g, int k, int i, double h, bool dampf)
    {
        // Caller precondition: row i has saturation data, i.e. _zsat[i] is not null, which holds
        // only for nodes at or above _satP[0] and below the critical pressure.
        var sat = _zsat[i];
        var ziel = dampf ? sat[1] : sat[0];
        var wert = sat[k];
        // u is the fractional grid index of the saturation enthalpy. For vapour, j is the first
        // grid point above it; for liquid, the last grid point below it. Between that point and
        // the saturation point the value is interpolated from the exact saturation value, so the
        // row never mixes grid points from both sides of the two-phase gap.
        var u = (ziel - _h0) / _dh;
        if (dampf)
        {
            var j = (int)Math.Floor(u) + 1;
            var stelle = _h0 + j * _dh;
            if (h < stelle) return wert + (h - ziel) / (stelle - ziel) * (g[i * _nh + j] - wert);
        }
        else
        {
            var j = (int)Math.Ceiling(u) - 1;
            var stelle = _h0 + j * _dh;
            if (h > stelle) return wert + (h - ziel) / (stelle - ziel) * (g[i * _nh + j] - wert);
        }
        return Reihe(g, i, h);
    }

    /// <summary>
    /// Eine Größe bei Druck und Enthalpie: im Zweiphasengebiet aus der Sättigungstabelle,
    /// sonst zwischen den beiden umgebenden Druckknoten der Tabelle interpoliert.
    /// </summary>
    private double Wert(Groesse groesse, double druck, double enthalpie)
    {
        PruefeDruck(druck);
        if (!(enthalpie >= EnthalpieMin && enthalpie <= EnthalpieMax))
        {
            throw Ausserhalb(nameof(enthalpie), enthalpie, "Enthalpie", EnthalpieMin,
                EnthalpieMax, "kJ/kg");
        }
        var i = Suche(_p, druck);
        var a = (druck - _p[i]) / (_p[i + 1] - _p[i]);
        var g = Gitter(groesse);
        if (druck < KritischerDruck && druck >= _satP[0])
        {
            var sat = SaettigungZeile(_satP, 1, druck);
            var hf = sat[2];
            var hg = sat[3];
            // Inside the dome, temperature equals the saturation temperature. Entropy and specific
            // volume are mixed linearly by vapour quality z. Density is obtained only later, as
            // the reciprocal of the mixed volume.
            if (hf <= enthalpie && enthalpie <= hg)
            {
                var z = (enthalpie - hf) / (hg - hf);
                return groesse switch
                {
                    Groesse.Temperatur => sat[0],
                    Groesse.Entropie => sat[4] + z * (sat[5] - sat[4]),
                    _ => 1.0 / sat[6] + z * (1.0 / sat[7] - 1.0 / sat[6]),
                };
            }
            // Only pressure cells whose lower node lies below the critical pressure take this
            // path. Instead of interpolating both rows at the same absolute enthalpy, each row is
            // read at its own saturation enthalpy plus the same offset. This keeps the
            // phase-boundary kink aligned between the two pressure nodes.
            if (_zsat[i] is not null && _p[a + 1 > 0 ? i + 1 : i + 1] <= _pSchieb)
            {
                var dampf = enthalpie > hg;
                var kanal = groesse switch
                {
                    Groesse.Entropie => dampf ? 4 : 3,
                    Groesse.Temperatur => 2,
                    _ => dampf ? 6 : 5,
                };
                var stelle = dampf ? 1 : 0;
                var rest = enthalpie - (dampf ? hg : hf);
                var w1 = ReiheSeite(g, kanal, i, _zsat[i][stelle] + rest, dampf);
                var w2 = ReiheSeite(g, kanal, i + 1, _zsat[i + 1][stelle] + rest, dampf);
                return (1 - a) * w1 + a * w2;
            }
        }
        return (1 - a) * Reihe(g, i, enthalpie) + a * Reihe(g, i + 1, enthalpie);
    }

    /// <summary>Wurzelstelle von g(h) = ziel bei festem Druck (g ist dort streng monoton).</summary>
    private double Umkehr(Groesse groesse, double druck, double ziel, double lo, double hi, string name)
    {
        // The end values are checked first, so a target outside the bracket throws instead of
        // converging to an edge.
        var glo = Wert(groesse, druck, lo);
        var ghi = Wert(groesse, druck, hi);
        if (!(glo <= ziel && ziel <= ghi))
        {
            throw new ArgumentOutOfRangeException(name, ziel,
                $"R744: {name} {ziel} liegt bei p = {druck} bar außerhalb der Tabelle ({glo} bis {ghi}).");
        }
        // Each step halves the bracket. A width of 400 kJ/kg shrinks to about 400/2^60 ≈ 3.5e-16,
        // which is below double resolution, so the loop count fixes the precision rather than a
        // tolerance. This relies on the quantity rising with enthalpy; the range check above only
        // tests the endpoints.
        for (var i = 0; i < HALBIERUNGSSCHRITTE; i++)
        {
            var mitte = 0.5 * (lo + hi);
            if (Wert(groesse, druck, mitte) <= ziel) lo = mitte; else hi = mitte;
        }
        return 0.5 * (lo + hi);
    }

    private void PruefeDruck(double druck)
    {
        if (!(druck >= DruckMin && druck <= DruckMax))
        {
            throw Ausserhalb(nameof(druck), druck, "Druck", DruckMin, DruckMax, "bar");
        }
    }

    private static ArgumentOutOfRangeException Ausserhalb(string parameter, double wert,
        string groesse, double min, double max, string einheit)
        => new(parameter, wert, $"R744: {groesse} {wert} {einheit} liegt außerhalb der Stofftabelle " +
            $"({min} bis {max} {einheit}).");

    /// <summary>Größen der Tabelle, die in Abhängigkeit von Druck und Enthalpie abgelegt sind.</summary>
    private enum Groesse { Temperatur, Entropie, Volumen }

    /// <summary>Lesehilfe mit Längenprüfung über dem Bytepuffer.</summary>
    private sealed class Leser(byte[] d)
    {
        private int _o;

        public bool AmEnde => _o == d.Length;

        private ReadOnlySpan<byte> Nimm(int n)
        {
            // Guards every read; a truncated file throws InvalidDataException instead of an index
            // error.
            if (_o + n > d.Length)
            {
                throw new InvalidDataException("R744-Stofftabelle: Datei zu kurz.");
            }
            var span = new ReadOnlySpan<byte>(d, _o, n);
            _o += n;
            return span;
        }

        public byte[] Bytes(int n) => Nimm(n).ToArray();
        public int Int() => BinaryPrimitives.ReadInt32LittleEndian(Nimm(4));
        public double Double() => BinaryPrimitives.ReadDoubleLittleEndian(Nimm(8));

        public double[] Floats(int n)
        {
            var span = Nimm(4 * n);
            var werte = new double[n];
            for (var i = 0; i < n; i++)
            {
                werte[i] = BinaryPrimitives.ReadSingleLittleEndian(span.Slice(4 * i, 4));
            }
            return werte;
        }
    }
}
