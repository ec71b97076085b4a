using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Das Gebäude, dessen Anlage übertragen wird: seine Projektkopie und seine Zonen.</summary>
    /// <param name="IdZ">Die Id des Projektgebäudes (<c>Z_ProjektGebaeude</c>).</param>
    /// <param name="IdGebaeude">Die Id der Projektkopie (<c>Tab_Gebaeude</c>).</param>
    /// <param name="Name">Der Name des Gebäudes.</param>
    /// <param name="Gebaeude">Die Projektkopie.</param>
    /// <param name="Zonen">Die Zonen mit ihrer Nutzung.</param>
    public sealed record Anlagequelle(int IdZ, int IdGebaeude, string Name, ProjektGebaeudeModel Gebaeude,
        IReadOnlyList<Anlagezone> Zonen);

    /// <summary>Ein Gebäude desselben Projekts, auf das die Anlage übertragen werden kann.</summary>
    /// <param name="IdZ">Die Id des Projektgebäudes (<c>Z_ProjektGebaeude</c>).</param>
    /// <param name="IdGebaeude">Die Id der Projektkopie; 0 ohne Projektkopie.</param>
    /// <param name="Name">Der Name des Gebäudes.</param>
    /// <param name="Modell">Der Rechenweg der Projektkopie (<c>Gebaeude_Modell</c>).</param>
    /// <param name="Zonen">Die Zonen mit ihrer Nutzung.</param>
    public sealed record Anlageziel(int IdZ, int IdGebaeude, string Name, string Modell,
        IReadOnlyList<Anlagezone> Zonen)
    {
        /// <summary>Ob das Gebäude eine Projektkopie hat.</summary>
        public bool HatProjektkopie => IdGebaeude > 0;

        /// <summary>Ob das Gebäude nach der Tagesbilanz statt nach VDI 6007 rechnet.</summary>
        public bool Tagesbilanz => !Gebaeuderechenweg.IstVdi6007(Modell);
    }
}
