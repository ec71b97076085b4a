/*
 * Passes colour-role changes to the storage functions registered last and raises Geaendert after
 * each attempt. Until Anmelden is called, or after Abmelden, Setze and Zuruecksetzen do nothing
 * and report true without raising the event.
 */
using System;
using System.Threading.Tasks;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Bausteine;

public static class Farbwahlkanal
{
    private static Func<Farbrolle, Farbe, Task<bool>>? _setzen;
    private static Func<Farbrolle, Task<bool>>? _zuruecksetzen;

    public static bool Angemeldet => _setzen is not null;

    public static event Action? Geaendert;

    public static void Anmelden(
        Func<Farbrolle, Farbe, Task<bool>> setzen,
        Func<Farbrolle, Task<bool>> zuruecksetzen)
    {
        // Both functions are required, and a later Anmelden replaces the earlier pair.
        _setzen = setzen ?? throw new ArgumentNullException(nameof(setzen));
        _zuruecksetzen = zuruecksetzen ?? throw new ArgumentNullException(nameof(zuruecksetzen));
    }

    public static void Anmelden(
        Func<Farbrolle, Farbe, Task> setzen,
        Func<Farbrolle, Task> zuruecksetzen)
    {
        ArgumentNullException.ThrowIfNull(setzen);
        ArgumentNullException.ThrowIfNull(zuruecksetzen);
        // Adapts plain Task functions: completion counts as saved (true), and a fault still
        // reaches Gespeichert as an exception.
        Anmelden(
            async (rolle, farbe) =>
            {
                await setzen(rolle, farbe);
                return true;
            },
            async rolle =>
            {
                await zuruecksetzen(rolle);
                return true;
            });
    }

    public static void Abmelden()
    {
        _setzen = null;
        _zuruecksetzen = null;
    }

    public static async Task<bool> Setze(Farbrolle rolle, Farbe farbe)
    {
        if (_setzen is null) return true;
        // A failed save, whether false or an exception, still raises Geaendert; only the return
        // value reports the failure.
        var gespeichert = await Gespeichert(() => _setzen(rolle, farbe));
        Melden();
        return gespeichert;
    }

    public static async Task<bool> Zuruecksetzen(Farbrolle rolle)
    {
        if (_zuruecksetzen is null) return true;
        var gespeichert = await Gespeichert(() => _zuruecksetzen(rolle));
        Melden();
        return gespeichert;
    }

    /// <summary>
    /// Any exception from the write, thrown at once or while awaited, becomes false, so callers get
    /// a result instead of a throw.
    /// </summary>
    private static async Task<bool> Gespeichert(Func<Task<bool>> schreiben)
    {
        try
        {
            return await schreiben();
        }
        catch (Exception)
        {
            return false;
        }
    }

    public static void Melden() => Geaendert?.Invoke();
}
