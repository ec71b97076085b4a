using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Spalten der Trinkwarmwasser-Tabellen, die die Schemaschritte nachziehen.
    /// </summary>
    public static class TwwSchema
    {
        /// <summary>
        /// Die Spalten des Anhangs A100 an <c>Tab_TwwProjekt</c>: die Erzeugerart (Werte 1 bis 7,
        /// <see cref="ZapfErzeugerart"/>), nach der A100 die Verzoegerungen waehlt.
        /// </summary>
        public static readonly IReadOnlyList<TwwSpalte> SpaltenA100 = new[]
        {
            new TwwSpalte(TwwHerkunftNormSchema.PROJEKTTABELLE, "Erzeugerart",
                "INTEGER " + TwwHerkunftNormSchema.ERZEUGERART_CHECK_NEU),
        };

        /// <summary>Der Ausdruck, der die Spalte an ihrer Tabelle anlegt.</summary>
        public static string SpalteAnlegen(TwwSpalte spalte) =>
            "ALTER TABLE \"" + spalte.Tabelle + "\" ADD COLUMN \"" + spalte.Name + "\" " + spalte.Definition;
    }
}
