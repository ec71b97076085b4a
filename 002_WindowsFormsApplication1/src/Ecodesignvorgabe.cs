namespace WindowsFormsApplication1;

/// <summary>
/// Eine Ecodesign-Zapfprofilklasse: Name und Normreferenzwert Qref je
/// Wohneinheit und Tag. Eine Ecodesign-Katalogzeile wird an diesem Wert als
/// Profil der Klasse erkannt (<see cref="EcodesignVorgabetag"/>).
/// </summary>
/// <param name="Name">Name der Klasse: M, L, XL, XXL.</param>
/// <param name="QrefKwh">Tages-Referenzbedarf Qref [kWh/(WE·d)].</param>
internal sealed record EcodesignKlasse(string Name, double QrefKwh);

/// <summary>
/// Die ermittelte Ecodesign-Vorgabe einer Auslegung: Zapfprofilklasse,
/// Katalogprofil, Haushaltzahl und Tagesbedarf.
/// </summary>
internal sealed record EcodesignVorgabe
{
    /// <summary>Zapfprofilklasse M, L, XL oder XXL (<see cref="EcodesignKlasse"/>).</summary>
    public string Klasse { get; init; }

    /// <summary>Norm-Tagesbedarf Qref [kWh/(WE·d)] der Klasse.</summary>
    public double QrefKwh { get; init; }

    /// <summary>
    /// Id des Wohneinheiten-bezogenen Katalogprofils der Klasse.
    /// </summary>
    public string Profil { get; init; }

    /// <summary>
    /// Anzahl der angeschlossenen Haushalte/Wohneinheiten; aus Wohneinheiten
    /// oder notfalls aus Personen (<see cref="HaushalteAusPersonen"/>).
    /// </summary>
    public int Haushalte { get; init; }

    /// <summary>
    /// Ob <see cref="Haushalte"/> nicht angegeben, sondern aus der
    /// Personenzahl gerechnet ist.
    /// </summary>
    public bool HaushalteAusPersonen { get; init; }

    /// <summary>Angegebene Personenzahl (0, wenn keine angegeben ist).</summary>
    public double Personen { get; init; }

    /// <summary>
    /// Gesamt-Tagesbedarf [kWh/d] aller Haushalte.
    /// </summary>
    public double TagesbedarfKwh { get; init; }

    /// <summary>
    /// Tagesbedarf je Haushalt, der der Klassenzuordnung zugrunde liegt.
    /// </summary>
    public double TagesbedarfJeHaushaltKwh { get; init; }

    /// <summary>
    /// Grenze der Haushaltzahl (<see cref="UeberGrenze"/>).
    /// </summary>
    public double GrenzeHaushalte { get; init; }

    /// <summary>
    /// Ob die Grenze zur Anpassung erreicht ist
    /// (<see cref="GrenzeHaushalte"/> und darüber).
    /// </summary>
    public bool UeberGrenze { get; init; }
}
