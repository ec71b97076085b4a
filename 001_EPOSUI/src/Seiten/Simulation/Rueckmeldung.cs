namespace EPOS.UI.Seiten.Simulation;

/// <summary>Die Rueckmeldung einer Bedienung - sowohl die gelungene wie jene, die gescheitert ist.</summary>
public sealed record Rueckmeldung(bool Erfolg, string Text)
{
    /// <summary>Die leere Rückmeldung: erfolgreich, ohne Text.</summary>
    public static readonly Rueckmeldung Still = new(true, "");
}
