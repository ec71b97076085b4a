namespace WindowsFormsApplication1
{
    /// <summary>
    /// Immutable result of one model check; Befunde flattens Gruppen, and Gruppe(g) throws
    /// InvalidOperationException when no entry for g exists, so callers must only ask for checked
    /// groups.
    /// </summary>
    public sealed record Modellpruefergebnis(
        int IdGebaeude,
        bool Mehrzonen,
        Rechenstatus Status,
        IReadOnlyList<Pruefgruppenergebnis> Gruppen)
    {
        /// <summary>Die Ergebnisse einer einzelnen Gruppe (die erste passende Gruppe).</summary>
        public Pruefgruppenergebnis Gruppe(Pruefgruppe g) => Gruppen.First(x => x.Gruppe == g);

        /// <summary>Alle Befunde, in der Reihenfolge der Gruppen und der von der Pruefung gelieferten Reihenfolge.</summary>
        public IEnumerable<Modellbefund> Befunde => Gruppen.SelectMany(g => g.Befunde);
    }
}
