using System;

namespace WindowsFormsApplication1;

/// <summary>
/// Sommerlüftungsregel mit Hysterese, ausgewertet je Stundenschritt anhand der
/// Temperaturen des Vorgängerschritts.
/// Ein-Schwelle: Rauminnentemperatur des Vorgängerschritts über der Tageskühlzeit-
/// Schwelle UND über dem Außentemperatur-Abstand. Aus: Raum um mehr als 1 K kälter
/// als die Schwelle oder Abstand um mehr als 1 K unterschritten.
/// </summary>
internal sealed class Sommerlueftungsregel
{
    private readonly double _schwelle;
    private readonly double[]? _kuehlsollwerteC;
    private readonly double _abstandAussenK;
    private bool _aktiv;
    private double[]? _heizsollC;
    private bool[]? _heizperiodeAussenTage;
    private bool[]? _zeitmaske;

    internal Sommerlueftungsregel() : this(23.0, 2.0) { }

    internal Sommerlueftungsregel(double schwelle, double abstandAussenK = 2.0)
    {
        if (double.IsNaN(schwelle) || double.IsInfinity(schwelle))
        {
            throw new ArgumentOutOfRangeException(nameof(schwelle));
        }

        if (!double.IsFinite(abstandAussenK) || abstandAussenK < 0.0)
        {
            throw new ArgumentOutOfRangeException(nameof(abstandAussenK));
        }

        _schwelle = schwelle;
        _abstandAussenK = abstandAussenK;
    }

    /// <summary>
    /// Einschaltschwelle je Datenstunde = Kühl-Sollwert der Stunde − 3 K. Der
    /// Konstruktor mit fester Schwelle (Default 23 °C) bleibt für Berechnungen ohne
    /// stündliche Kühlsollwerte zulässig.
    /// </summary>
    internal Sommerlueftungsregel(double[] kuehlsollwerteC, double abstandAussenK = 2.0)
    {
        _kuehlsollwerteC = kuehlsollwerteC ?? throw new ArgumentNullException(nameof(kuehlsollwerteC));
        if (!double.IsFinite(abstandAussenK) || abstandAussenK < 0.0)
        {
            throw new ArgumentOutOfRangeException(nameof(abstandAussenK));
        }

        // Only the overload without an hour index uses this fixed threshold.
        _schwelle = 23.0;
        _abstandAussenK = abstandAussenK;
    }

    /// <summary>
    /// Sperrt die Sommerlüftung in Stunden, in denen die Raumtemperatur den
    /// Heizsollwert der Stunde nicht überschreitet; an Tagen, die laut
    /// Außentemperatur zur Heizperiode gehören, entfällt diese Sperre.
    /// </summary>
    internal void HeizsollwertBedingungSetzen(double[] heizsollwerteC, bool[] heizperiodeAussenTage)
    {
        _heizsollC = heizsollwerteC ?? throw new ArgumentNullException(nameof(heizsollwerteC));
        // A null day array is allowed; the block then applies on every day.
        _heizperiodeAussenTage = heizperiodeAussenTage;
    }

    /// <summary>
    /// Zeitmaske je Datenstunde. In Stunden mit gesperrter Maske ist die
    /// Sommerlüftung aus; jenseits der Maskenlänge wirkt keine Sperre. Fehlt die
    /// Maske, wirkt die Regel ganzjährig.
    /// </summary>
    internal void ZeitmaskeSetzen(bool[] stunden)
    {
        _zeitmaske = stunden ?? throw new ArgumentNullException(nameof(stunden));
    }

    internal bool MitZeitmaske => _zeitmaske != null;

    internal bool MitHeizsollwertBedingung => _heizsollC != null;

    internal bool Aktiv => _aktiv;

    internal void Zuruecksetzen()
    {
        _aktiv = false;
    }

    /// <summary>Setzt den Schaltzustand der Sommerlüftung direkt.</summary>
    internal void Setzen(bool aktiv)
    {
        _aktiv = aktiv;
    }

    /// <summary>Einschaltschwelle der Datenstunde h; ein nicht endlicher Sollwert fällt auf 23 °C zurück.</summary>
    internal double SchwelleDerStunde(int h)
    {
        if (_kuehlsollwerteC == null)
        {
            return _schwelle;
        }

        // h must be a valid index into the setpoint array, because it is not bounds-checked here.
        double sollwert = _kuehlsollwerteC[h];
        // Example: a cooling setpoint of 26 °C gives a threshold of 23 °C.
        return !double.IsNaN(sollwert) && !double.IsInfinity(sollwert) ? sollwert - 3.0 : 23.0;
    }

    /// <summary>
    /// Aktualisiert die Regel für einen Stundenschritt anhand der Innen- und
    /// Außenlufttemperatur des vorangegangenen Stundenschritts.
    /// </summary>
    internal bool Stunde(double thetaAirVorstunde, double thetaOutVorstunde)
        => Schalten(thetaAirVorstunde, thetaOutVorstunde, _schwelle);

    /// <summary>Stundenschritt mit stundenindividueller Kühlschwelle und Zeitmaske.</summary>
    internal bool Stunde(int h, double thetaAirVorstunde, double thetaOutVorstunde)
    {
        // A masked hour forces the state off, so the hysteresis starts again from off once the
        // mask opens.
        if (_zeitmaske != null && h >= 0 && h < _zeitmaske.Length && !_zeitmaske[h])
        {
            _aktiv = false;
            return false;
        }

        bool ergebnis = Schalten(thetaAirVorstunde, thetaOutVorstunde, SchwelleDerStunde(h));
        // The heating-setpoint block is only checked when switching gave on, and only for hours
        // inside the setpoint array; later hours are never blocked.
        if (!ergebnis || _heizsollC == null || h < 0 || h >= _heizsollC.Length)
        {
            return ergebnis;
        }

        bool heizperiode = _heizperiodeAussenTage == null
            || !_heizperiodeAussenTage[(h / 24) % _heizperiodeAussenTage.Length];
        double sollwertC = _heizsollC[h];
        if (heizperiode && double.IsFinite(sollwertC) && thetaAirVorstunde <= sollwertC)
        {
            _aktiv = false;
        }

        return _aktiv;
    }

    private bool Schalten(double thetaAirVorstunde, double thetaOutVorstunde, double schwelle)
    {
        // Any NaN input resets the state to off; infinite values still go through the comparisons.
        if (double.IsNaN(thetaAirVorstunde) || double.IsNaN(thetaOutVorstunde))
        {
            _aktiv = false;
            return false;
        }

        // Strikter Außentemperatur-Abstand: Innen − Außen > Δθ_Außen. Im Grenzfall
        // Innen = Außen + Δθ_Außen schaltet die Sommerlüftung nicht ein.
        double abstand = thetaAirVorstunde - thetaOutVorstunde;
        if (!_aktiv)
        {
            // Einschaltbedingung: Raumtemperatur über Schwelle und
            // Außentemperatur-Abstand überschritten.
            _aktiv = thetaAirVorstunde > schwelle && abstand > _abstandAussenK;
        }
        else if (_abstandAussenK > 0.0)
        {
            // Folgebedingung mit 1 K Hysterese: Die Sommerlüftung endet erst, wenn die
            // Raumtemperatur die Schwelle oder der Abstand den Außentemperatur-Abstand
            // um mehr als 1 K unterschreitet.
            _aktiv = !(thetaAirVorstunde < schwelle - 1.0)
                && !(abstand < _abstandAussenK - 1.0);
        }
        else
        {
            // Ohne Abstandsschwelle: Folgebedingung ohne Hysterese; aus, sobald die
            // Raumtemperatur unter die Schwelle fällt oder außen nicht kälter als innen ist.
            _aktiv = !(thetaAirVorstunde < schwelle) && !(abstand <= 0.0);
        }

        return _aktiv;
    }
}
