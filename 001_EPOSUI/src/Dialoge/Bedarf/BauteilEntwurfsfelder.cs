namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Die aenderbaren Merkmale eines Bauteiles.
/// <c>Aus</c> liest alle Felder, <c>Setzen</c> schreibt sie zurueck.</summary>
public sealed class BauteilEntwurfsfelder
{
    /// <summary>Die Zonen des Zonenkatalogs: Name und Eintrag-ID.</summary>
    public IReadOnlyList<(int Id, string Name)> Zonen { get; init; } = [];

    /// <summary>Die Nachbarzonen einer Zone, zur Wahl der Nachbarzone.</summary>
    public Func<int, IReadOnlyList<(int Id, string Name)>>? Nachbarzonen { get; init; }

    /// <summary>Der Grund, aus dem die Kopplung gesperrt ist; <c>null</c> ohne Sperre.</summary>
    public string? KopplungSperre { get; init; }

    /// <summary>Liest die Felder aus dem Bauteil, zusammen mit der Zone.</summary>
    public static BauteilEntwurfsfelder Aus(
        BauteilDaten b, int idZone,
        IReadOnlyList<(int Id, string Name)>? zonen = null,
        Func<int, IReadOnlyList<(int Id, string Name)>>? nachbarzonen = null,
        string? kopplungSperre = null) => new()
    {
        // KopplungSperre und Zonen kommen von aussen.
        KopplungSperre = kopplungSperre,
        Zonen = zonen ?? [],
        Nachbarzonen = nachbarzonen,
        Bezeichner = b.Bezeichner ?? "",
        Bauteilart = b.Bauteilart ?? "",
        IdZone = idZone,
        IdNachbarzone = b.IdNachbarzone,
        TrennflaecheZuordnung = b.TrennflaecheZuordnung,
        AbsorptionsgradSolar = b.AbsorptionsgradSolar,
        Emissionsgrad = b.Emissionsgrad,
        PsiL = b.PsiL,
        Verschattung = b.Verschattung,
    };

    /// <summary>Schreibt die Felder zurueck.</summary>
    public void Setzen(BauteilDaten b)
    {
        // A null name is written back as the empty string, matching how Aus reads a null name.
        b.Bezeichner = Bezeichner ?? "";
        // An empty type never overwrites the stored one, so a component read with a null type
        // keeps that null after the round trip.
        if (!string.IsNullOrEmpty(Bauteilart)) b.Bauteilart = Bauteilart;
        b.IdNachbarzone = IdNachbarzone;
        // The assignment only applies when the boundary condition is "ZONE"; for any other
        // boundary it is cleared to null, whatever the field holds.
        b.TrennflaecheZuordnung = b.Randbedingung == "ZONE" ? TrennflaecheZuordnung : null;
        // IdZone is not written back; the zone travels outside BauteilDaten, as Aus takes it as a
        // separate argument.
        b.AbsorptionsgradSolar = AbsorptionsgradSolar;
        b.Emissionsgrad = Emissionsgrad;
        b.PsiL = PsiL;
        b.Verschattung = Verschattung;
    }

    public string Bezeichner { get; set; } = "";
    public string Bauteilart { get; set; } = "";
    public int IdZone { get; set; }
    public int? IdNachbarzone { get; set; }
    public string? TrennflaecheZuordnung { get; set; }
    public double? AbsorptionsgradSolar { get; set; }
    public double? Emissionsgrad { get; set; }
    public double? PsiL { get; set; }
    public double? Verschattung { get; set; }
}
