using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EPOS.UI.Bausteine;

/// <summary>
/// Die Blätter, die über einer Überlagerung oder einem Fenster offen sind, das jüngste oben. Ein
/// Schließwunsch (Escape, Schließkreuz, Hintergrund) geht zuerst an das oberste Blatt, das einen
/// Schritt zurück tut; erst ohne offenes Blatt schließt das Fenster selbst.
/// </summary>
public sealed class Blattstapel
{
    private readonly List<(object Blatt, Func<Task> Zurueck)> _blaetter = new();

    /// <summary>Ist mindestens ein Blatt offen?</summary>
    public bool BlattOffen => _blaetter.Count > 0;

    /// <summary>
    /// Meldet ein offenes Blatt mit seinem Rückweg an. Meldet sich ein Blatt erneut, behält es
    /// seinen Platz und nimmt den neuen Rückweg.
    /// </summary>
    public void Anmelden(object blatt, Func<Task> zurueck)
    {
        ArgumentNullException.ThrowIfNull(blatt);
        ArgumentNullException.ThrowIfNull(zurueck);
        var stelle = _blaetter.FindIndex(b => ReferenceEquals(b.Blatt, blatt));
        if (stelle >= 0) _blaetter[stelle] = (blatt, zurueck);
        else _blaetter.Add((blatt, zurueck));
    }

    /// <summary>Nimmt ein Blatt vom Stapel; ein nicht angemeldetes bleibt ohne Wirkung.</summary>
    public void Abmelden(object blatt)
        => _blaetter.RemoveAll(b => ReferenceEquals(b.Blatt, blatt));

    /// <summary>
    /// Lässt das oberste Blatt einen Schritt zurückgehen; <c>false</c>, wenn keines offen ist.
    /// Das Blatt meldet sich selbst ab, sobald es zu ist.
    /// </summary>
    public async Task<bool> ZurueckZumVorigen()
    {
        if (_blaetter.Count == 0) return false;
        await _blaetter[^1].Zurueck();
        return true;
    }
}
