namespace WindowsFormsApplication1;

/// <summary>
/// Das Konditionierungsinstrument einer Zone: je Größe höchstens ein Kalender, der Matrixwert für
/// die Lasten und die Lüftung ohne eigenen Kalender und die Nachtauskühlung.
/// </summary>
internal sealed class Konditionierungssatz
{
    private readonly Dictionary<Konditionierungsgroesse, Konditionierungskalender> _kalender = new();

    /// <summary>Der Wert der Lasten und der Lüftung ohne Kalender; <c>null</c>: keiner gesetzt.</summary>
    internal double? Matrixwert { get; private set; }

    /// <summary>Die Nachtauskühlung; <c>null</c> ohne.</summary>
    internal Nachtauskuehlvorgabe? Nachtauskuehlung { get; private set; }

    /// <summary>
    /// Das Kalenderraster, in dem die Feiertagsregeln der Perioden ihren Tag finden; <c>null</c>:
    /// das des Bezugsjahrs <see cref="Konditionierungdatenweg.BEZUGSJAHR_VORGABE"/>.
    /// </summary>
    internal Gemeinjahrkalender? Raster { get; init; }

    /// <summary>Setzt den Kalender der Größe <paramref name="groesse"/>; er muss zu ihr gehören.</summary>
    internal void Setzen(Konditionierungsgroesse groesse, Konditionierungskalender kalender)
    {
        if (kalender == null) throw new ArgumentNullException(nameof(kalender));
        if (kalender.Groesse != groesse)
            throw new ArgumentException("Der Kalender gehört zu " + kalender.Groesse + ", nicht zu " + groesse + ".", nameof(kalender));
        _kalender[groesse] = kalender;
    }

    /// <summary>Setzt den Matrixwert der Größen ohne Kalender.</summary>
    internal void MatrixwerteSetzen(double wert) => Matrixwert = wert;

    /// <summary>Setzt die Nachtauskühlung.</summary>
    internal void NachtauskuehlungSetzen(Nachtauskuehlvorgabe vorgabe) =>
        Nachtauskuehlung = vorgabe ?? throw new ArgumentNullException(nameof(vorgabe));

    /// <summary>Der Kalender der Größe; <c>null</c> ohne.</summary>
    internal Konditionierungskalender? Kalender(Konditionierungsgroesse groesse) =>
        _kalender.TryGetValue(groesse, out var k) ? k : null;

    /// <summary>
    /// Die Jahresreihe einer Größe mit <paramref name="stunden"/> Stunden, der erste Tag am
    /// Wochentag <paramref name="wochentag0"/> (0 = Montag): je Stunde die Angabe des Kalenders
    /// an ihrem Tag (die der ranghöchsten Periode, die auf ihn fällt, sonst die Grundangabe;
    /// <see cref="Konditionierungskalender.Auswerten"/> im <see cref="Raster"/>), mal seinem
    /// Nennwert, wenn er einen trägt (abgeschaltete Stunden 0); ohne Kalender der Matrixwert für
    /// Lasten und Lüftung; abgeschaltete Stunden eines Sollwerts NaN; sonst <c>null</c>.
    /// </summary>
    internal double[]? Jahresreihe(Konditionierungsgroesse groesse, int wochentag0, int stunden)
    {
        Konditionierungskalender? k = Kalender(groesse);
        if (k == null)
        {
            bool matrix = groesse is Konditionierungsgroesse.Geraete or Konditionierungsgroesse.Personen or Konditionierungsgroesse.Lueftung;
            return matrix && Matrixwert is double m ? Enumerable.Repeat(m, stunden).ToArray() : null;
        }
        Gemeinjahrkalender raster = (Raster ?? Gemeinjahrkalender.AusJahr(Konditionierungdatenweg.BEZUGSJAHR_VORGABE))
            with { W0 = (wochentag0 % 7 + 7) % 7 };
        double[] jahr = k.Auswerten(raster);
        bool sollwert = groesse is Konditionierungsgroesse.Heizsoll or Konditionierungsgroesse.Kuehlsoll;
        var reihe = new double[stunden];
        for (int h = 0; h < stunden; h++)
        {
            double w = jahr[h % jahr.Length];
            // A switched-off hour carries no load or air change; a setpoint stays NaN (no setpoint).
            if (double.IsNaN(w) && !sollwert) w = 0;
            reihe[h] = k.Nennwert is double nenn ? w * nenn : w;
        }
        return reihe;
    }
}
