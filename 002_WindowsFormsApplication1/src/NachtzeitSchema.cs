using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schemaschritt 144 - die Nachtzeiten der Umgebung.
    /// Pruefung und Ausfuehrung liegen bei <see cref="GebaeudeSchema"/>.
    /// </summary>
    public static class NachtzeitSchema
    {
        /// <summary>
        /// This class only forwards. The check and execution for this step live in GebaeudeSchema,
        /// so changes belong there.
        /// </summary>
        public const int SCHRITT = 144;

        public static bool Vollstaendig() => GebaeudeSchema.NachtzeitVollstaendig();

        public static int Alle(IList<string> bericht) => GebaeudeSchema.NachtzeitAlle(bericht);
    }
}
