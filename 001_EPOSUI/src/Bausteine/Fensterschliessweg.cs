/*
 * While a sheet is open in Stapel, it turns a close request into a step back to the previous
 * sheet, run through Verteiler if set, and keeps that task in LetzterRueckweg.
 */
using System;
using System.Threading.Tasks;

namespace EPOS.UI.Bausteine;

public sealed class Fensterschliessweg
{
    public Blattstapel Stapel { get; } = new();

    public Func<Func<Task>, Task>? Verteiler { get; set; }

    public Task LetzterRueckweg { get; private set; } = Task.CompletedTask;

    public bool SchliessenAbfangen()
    {
        if (!Stapel.BlattOffen) return false;
        Func<Task> rueckweg = () => Stapel.ZurueckZumVorigen();
        LetzterRueckweg = Verteiler is null ? rueckweg() : Verteiler(rueckweg);
        return true;
    }
}
