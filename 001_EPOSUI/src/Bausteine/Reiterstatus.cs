namespace EPOS.UI.Bausteine;

/// <summary>Wie laut der Status eines Reiterblatts ist.</summary>
public enum Statusstufe
{
    /// <summary>Ein gewöhnlicher Status.</summary>
    Normal,

    /// <summary>Der Status verlangt Aufmerksamkeit; der Reiter wird markiert.</summary>
    Warnung,
}

/// <summary>Der Status eines Reiterblatts: der Text unter dem Titel, seine Kurzform und die Stufe.</summary>
public sealed record Reiterstatus(string Text, string Kurz = "", Statusstufe Stufe = Statusstufe.Normal);
