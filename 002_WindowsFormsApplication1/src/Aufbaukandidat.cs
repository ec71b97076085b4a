namespace WindowsFormsApplication1
{
    /// <summary>Ein Kandidat mit aufbereiteten Anzeigewerten (Klasse, U, Schichten, Randbedingung).</summary>
    public sealed record Aufbaukandidat(
        int Id,
        string Bezeichner,
        string? Bauteilart,
        string? GruppeCode,
        string? KlasseCode,
        double? U,
        int Schichten,
        bool Ungeeignet = false,
        string? Altnamen = null,
        string? Randbedingung = null,
        string? Bauweise = null,
        string? KlasseVon = null,
        string? KlasseBis = null,
        string? BaualterHerkunft = null,
        string? Herkunft = null,
        string? Typaufbau = null,
        bool Projekt = false,
        BauteilaufbauModel? Modell = null);
}
