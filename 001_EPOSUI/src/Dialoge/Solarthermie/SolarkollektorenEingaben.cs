namespace EPOS.UI.Dialoge.Solarthermie;

/// <summary>
/// Die vom Nutzer einzugebenden Kollektoren-Werte. Albedo und Arbeitstemperatur
/// stehen hier, obwohl sie zum Standort beziehungsweise zum Speicher gehören.
/// </summary>
public sealed class SolarkollektorenEingaben
{
    /// <summary>
    /// Every member is a value type, so the MemberwiseClone in Kopie shares no state with the
    /// original.
    /// </summary>
    public int? Anzahl { get; set; }
    public int? Neigung { get; set; }
    public int? Azimut { get; set; }
    public double? Albedo { get; set; }
    public double? PumpenleistungW { get; set; }
    public double? VerlusteProzent { get; set; }
    public double? GraedigkeitK { get; set; }
    public double? SpreizungK { get; set; }
    public bool ArbeitstemperaturAusSpeicher { get; set; }

    /// <summary>
    /// Eine unabhängige Kopie dieser Werte, etwa als Vergleichsstand vom Laden,
    /// an dem sich messen lässt, ob noch etwas geändert wurde.
    /// </summary>
    public SolarkollektorenEingaben Kopie() => (SolarkollektorenEingaben)MemberwiseClone();

    /// <summary>
    /// Copies every value into this instance, so anyone holding a reference to it sees the new
    /// values. A new property must be added here and in Abweichend, or it is neither taken over nor
    /// compared.
    /// </summary>
    public void Uebernehmen(SolarkollektorenEingaben von)
    {
        Anzahl = von.Anzahl;
        Neigung = von.Neigung;
        Azimut = von.Azimut;
        Albedo = von.Albedo;
        PumpenleistungW = von.PumpenleistungW;
        VerlusteProzent = von.VerlusteProzent;
        GraedigkeitK = von.GraedigkeitK;
        SpreizungK = von.SpreizungK;
        ArbeitstemperaturAusSpeicher = von.ArbeitstemperaturAusSpeicher;
    }

    /// <summary>
    /// Ob diese Eingaben von anderen abweichen – etwa solchen, die den Stand
    /// vom Laden aufbewahren.
    /// </summary>
    public bool Abweichend(SolarkollektorenEingaben von)
    {
        // Nullable comparison treats two nulls as equal and null as differing from any number.
        // Doubles are compared exactly, so 0.30000000000000004 against 0.3 counts as a change.
        return Anzahl != von.Anzahl
            || Neigung != von.Neigung
            || Azimut != von.Azimut
            || Albedo != von.Albedo
            || PumpenleistungW != von.PumpenleistungW
            || VerlusteProzent != von.VerlusteProzent
            || GraedigkeitK != von.GraedigkeitK
            || SpreizungK != von.SpreizungK
            || ArbeitstemperaturAusSpeicher != von.ArbeitstemperaturAusSpeicher;
    }
}
