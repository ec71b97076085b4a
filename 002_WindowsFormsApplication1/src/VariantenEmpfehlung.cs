namespace WindowsFormsApplication1
{
    /// <summary>Das Urteil über eine Variante nach ihrer Bandbreite.</summary>
    public enum VariantenEmpfehlung
    {
        /// <summary>Ohne Urteil (etwa ohne Bandbreite).</summary>
        Offen,
        Empfohlen,
        /// <summary>Lohnt nur im günstigen Fall.</summary>
        Bedingt,
        NichtEmpfohlen,
    }
}
