using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Sicht <c>Abfrage_Projektgebaeude</c>: die Gebaeude, die einem Projekt angehoeren
    /// (<c>Tab_Gebaeude</c> ueber <c>Z_ProjektGebaeude</c>), mit allen Spalten des Gebaeudes.
    /// Schemaschritt 291 (<see cref="GebaeudeSommerlueftungSchema"/>) baut sie neu, wenn ihr die
    /// Spalten der Sommerlueftung fehlen.
    /// </summary>
    public static partial class GebaeudeSchema
    {
        /// <summary>Der Name der Sicht.</summary>
        public const string SICHT = "Abfrage_Projektgebaeude";

        /// <summary>Die Spalten der Sommerlueftung, die die Sicht fuehren muss.</summary>
        public static readonly string[] SICHT_SOMMERLUEFTUNG =
        {
            GebaeudeSommerlueftungSchema.SPALTE_LUFTWECHSEL,
            GebaeudeSommerlueftungSchema.SPALTE_ABSTAND
        };

        /// <summary>
        /// Legt die Sicht an: jedes Gebaeude mit Projektzuordnung, alle seine Spalten (so auch die
        /// der Sommerlueftung).
        /// </summary>
        public const string SQL_VIEW_SOMMERLUEFTUNG =
            "CREATE VIEW \"" + SICHT + "\" AS SELECT g.* FROM \"Tab_Gebaeude\" g "
            + "INNER JOIN \"Z_ProjektGebaeude\" z ON z.\"ID\" = g.\"ID_ProjektGebaeude\"";

        /// <summary>Die Spalten, die die Sicht in der offenen Datenbank zeigt; leer ohne Sicht.</summary>
        public static IEnumerable<string> SichtSpalten() => DataRepository.SpaltenVonTabelle(SICHT);
    }
}
