
namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Ein Eintrag des Körperfelds: die Bereiche der Punkte, Dreiecke und Kanten eines Raums.</summary>
public sealed record GebaeudeAnsichtKoerperfeldEintrag(string Raum, int PunkteAb, int PunktZahl, int DreieckeAb, int DreieckZahl, int KantenAb, int KantenZahl)
{
    /// <summary>
    /// Defaults to -1, which lies outside any array index, so an entry without group data can be
    /// told apart from one whose groups start at index 0.
    /// </summary>
    public int GruppenAb { get; init; } = -1;

    /// <summary>
    /// Has no initializer, so it stays null unless set with an init, despite its non-nullable type.
    /// </summary>
    public string Bauteil { get; init; }

    /// <summary>
    /// Stays -1 unless set, so 0 remains a real group number rather than meaning none.
    /// </summary>
    public int Gruppe { get; init; } = -1;

    /// <summary>
    /// Same -1 convention as GruppenAb: any reader of the step range must check for -1 before
    /// indexing.
    /// </summary>
    public int StufenAb { get; init; } = -1;

    /// <summary>
    /// Stays -1 when no step is assigned.
    /// </summary>
    public int Stufe { get; init; } = -1;

    /// <summary>
    /// Stays -1 until set; only a value of 0 or more marks the start of this entry's
    /// component-group range.
    /// </summary>
    public int BauteilgruppenAb { get; init; } = -1;
}

/// <summary>Zuordnung der Bauteilarten zu den neun Bauteilartgruppen des Modells.</summary>
public static class GebaeudeAnsichtBauteilartgruppen
{
    /// <summary>Anzahl der Bauteilartgruppen.</summary>
    public const int ZAHL = 9;

    /// <summary>Kennzeichen eines Dreiecks ohne Bauteilartgruppe.</summary>
    public const byte KEINE = 0xFF;

    /// <summary>Bauteilartgruppe einer Bauteilart.</summary>
    public static Bauteilartgruppe Von(string art) => art switch
    {
        "Aussenwand" => Bauteilartgruppe.Aussenwand,
        "Innenwand" => Bauteilartgruppe.Innenwand,
        "Dach" => Bauteilartgruppe.Dach,
        "Decke" => Bauteilartgruppe.Decke,
        "Boden" or "Bodenplatte" => Bauteilartgruppe.Boden,
        "Fenster" => Bauteilartgruppe.Fenster,
        "Tuer" => Bauteilartgruppe.Tuer,
        "Vorhangfassade" => Bauteilartgruppe.Vorhangfassade,
        _ => Bauteilartgruppe.Sonstiges,
    };

    /// <summary>Schlüssel einer Bauteilartgruppe: ihr Name in Kleinbuchstaben.</summary>
    public static string Schluessel(Bauteilartgruppe g) => g.ToString().ToLowerInvariant();
}

/// <summary>Kennung eines Geschosses und seine Lage in Metern, sofern bekannt.</summary>
public sealed record GebaeudeAnsichtGeschosslage(string Kennung, double? LageM);

/// <summary>
/// Der Körper eines Raums in der Ansicht: Unterkante, Höhe, ob die Höhe vorgegeben ist, und die Angaben,
/// aus denen die Prismen entstehen.
/// </summary>
public sealed record GebaeudeAnsichtKoerper(
    GebaeudeAnsichtRaum Raum,
    double UnterkanteM,
    double HoeheM,
    bool HoeheVorgabe,
    GebaeudeAnsichtKoerperraum? Angaben)
{
    /// <summary>
    /// Der Körper ist schematisch, wenn der Raum schematisch ist oder die Höhe vorgegeben wurde.
    /// </summary>
    public bool Schematisch => Raum.Schematisch || HoeheVorgabe;

    /// <summary>Die Herkunft des Körpers: Grundriss, Umriss oder schematisch.</summary>
    public Koerperherkunft Herkunft =>
        Angaben?.Prismen is { Count: > 0 } ? Koerperherkunft.Grundriss :
        Schematisch ? Koerperherkunft.Schematisch :
        Koerperherkunft.Umriss;
}
