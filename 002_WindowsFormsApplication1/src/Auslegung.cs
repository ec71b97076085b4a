namespace WindowsFormsApplication1;

/// <summary>
/// Auslegungsempfehlung: das Auslegungsverfahren (ZAP-Baum),
/// das Volumen, die Nennheizleistung und der technische Nenninhalt je Appendix I;
/// wo das Verfahren keinen Wert empfiehlt, nennt Grund den ablehnenden ZAP-Begriff.
/// Immutabel; Vermerke sind die ZAP-Aussagen des gewaehlten Pfads in Reihenfolge.
/// </summary>
internal sealed record Auslegungsempfehlung(
    ZapfAuslegungsverfahren Verfahren,
    bool Rechenbar,
    double? VolumenL,
    double? LeistungKw,
    double? NenninhaltL,
    bool Schnellauslegung,
    IReadOnlyList<ZapfSatz> Vermerke,
    ZapfSatz Grund)
{
    /// <summary>Alle Vermerke mit "; " verbunden (leere Liste: leerer Text).</summary>
    public string Vermerk => string.Join("; ", (Vermerke ?? Array.Empty<ZapfSatz>())
        .Select(v => v.Klartext));

    /// <summary>Klartext des ablehnenden ZAP-Begriffs (ohne Grund leer).</summary>
    public string GrundText => Grund?.Klartext ?? "";

    /// <summary>unterer technischer Nenninhalt VB bnd (Appendix I.2.2.1-6), wenn gesetzt.</summary>
    public double? UntergrenzeL { get; init; }

    /// <summary>technischer Zuschlag ssw (Appendix I.2.2.1-8), wenn gesetzt.</summary>
    public double? Zuschlag { get; init; }
}

/// <summary>
/// Ablehnung der Auslegung mit Herkunft: welcher Baum (Bereich) abwies und mit welchem
/// ZAP-Begriff.
/// </summary>
internal sealed record Auslegungsablehnung(string Zone, ZapfSatz Satz)
{
    /// <summary>Klartext des ablehnenden ZAP-Begriffs (leer ohne Satz).</summary>
    public string Klartext => Satz?.Klartext ?? "";
}
