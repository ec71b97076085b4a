using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Warum eine Projektkopie nicht auf ihren Ursprung im Katalog zurückgeschrieben werden darf;
    /// <see cref="Keine"/>, wenn nichts dagegen steht.
    /// </summary>
    public enum Rueckwegabsage
    {
        /// <summary>Nichts steht dem Überschreiben entgegen.</summary>
        Keine,
        /// <summary>Gleichbedeutend mit <see cref="Keine"/>.</summary>
        Erlaubt = Keine,
        /// <summary>Der Ursprung der Kopie ist nicht bekannt.</summary>
        UrsprungUnbekannt,
        /// <summary>Der genannte Ursprung steht nicht mehr im Katalog.</summary>
        UrsprungFehlt,
        /// <summary>Der Ursprung ist ausgeliefert und schreibgeschützt.</summary>
        UrsprungGesperrt,
        /// <summary>Der Ursprung trägt kein Ladeprofil, das ersetzt werden könnte.</summary>
        UrsprungProfilFehlt,
        /// <summary>Der gewünschte Name ist im Katalog schon vergeben.</summary>
        NameBelegt,
        /// <summary>Der Katalogsatz ist keinem Projekt zugeordnet.</summary>
        SatzOhneProjekt,
        /// <summary>Das Projekt führt den Satz nicht.</summary>
        ProjektOhneSatz,
    }

    /// <summary>
    /// Eine Zeile der Vorschau des Rückwegs: die Kopie im Projekt, ihr Ursprung im Katalog, ob
    /// dieser überschrieben werden darf, und der vorgeschlagene Name für einen neuen Satz.
    /// </summary>
    public sealed record Rueckwegzeile(
        Int32 Id,
        String NameKopie,
        Int32? IdUrsprung,
        String NameUrsprung,
        Rueckwegabsage Ueberschreiben,
        String Namensvorschlag);
}

namespace WindowsFormsApplication1
{
    /// <summary>Wie eine Projektkopie in den Katalog zurückgeht.</summary>
    public enum Rueckwegart
    {
        /// <summary>Als neuer Katalogsatz unter einem eigenen Namen.</summary>
        Neu,
        /// <summary>Über ihren Ursprung im Katalog.</summary>
        Ueberschreiben,
    }

    /// <summary>
    /// Ein Auftrag des Rückwegs: die Kopie im Projekt, die Art und der Name eines neuen
    /// Katalogsatzes.
    /// </summary>
    public sealed record Rueckwegauftrag(int IdKopie, Rueckwegart Art, string Name);
}
