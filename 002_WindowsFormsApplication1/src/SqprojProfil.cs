namespace WindowsFormsApplication1;

/// <summary>Das Nutzungsprofil einer Zone aus einem Projektarchiv.</summary>
internal sealed class SqprojNutzungsprofil
{
    internal string Uuid { get; init; } = "";
    internal string Name { get; init; } = "";
}

/// <summary>Eine Profilgruppe (Zone, Einheit oder Gebäude), an der Profile hängen.</summary>
internal sealed class SqprojProfilgruppe
{
    internal string Uuid { get; init; } = "";
    internal string Name { get; init; } = "";
}
