namespace WindowsFormsApplication1
{
    /// Ziel-U, Typtreffer, Begründung und der gerechnete Schichtenverbund in einem Stück.
    internal sealed record Ersatzergebnis(
        TypaufbauSaat Typ,
        BauteilaufbauModel Aufbau,
        double UZiel,
        double? USchichten,
        Typabgleich Abgleich,
        double? Wert,
        double? Bedarf,
        Ersatzvermerk Vermerk)
    {
        /// Der gekapselte Katalogaufbau.
        internal Aufbaukandidat Katalog { get; init; }

        /// Die Erklärung der Zusammenstellung für das so erzeugte Bauteil.
        internal string Begruendung { get; init; }
    }
}
