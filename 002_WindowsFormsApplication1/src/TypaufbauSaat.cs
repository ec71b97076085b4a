using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein Typaufbau: sein Code (null für einen Aufbau, der nicht aus der Typaufbausaat stammt),
    /// Bauteilart, Bezeichner, Beschreibung, die Art, wie er an das Ziel-U angeglichen wird, die
    /// Nummer der angeglichenen Dämmschicht und die Schichten von außen nach innen.
    /// </summary>
    internal sealed record TypaufbauSaat(
        string Code,
        string Bauteilart,
        string Bezeichner,
        string Beschreibung,
        Typabgleich Abgleich,
        int Daemmschicht,
        IReadOnlyList<TypaufbauSchicht> Schichten);

    /// <summary>Eine Schicht eines Typaufbaus.</summary>
    internal sealed record TypaufbauSchicht;

    /// <summary>Wie ein Typaufbau an das Ziel-U angeglichen wird.</summary>
    internal enum Typabgleich
    {
        /// <summary>Über die Dicke der Dämmschicht.</summary>
        Daemmdicke,
    }
}
