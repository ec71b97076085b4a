using System;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Eine Zeile der Projektliste: Nummer, Name, Kunde, Beschreibung, letzte Änderung,
    /// Klimaregion und Ausstattung sowie – bei einer Variante – der Stamm, aus dem sie
    /// hervorging, und ihr Bezeichner.
    /// </summary>
    public sealed record ProjektKopfZeile(
        int Id,
        string Name,
        string Kunde,
        string Beschreibung,
        DateTime? Geaendert,
        string Klimazone,
        string Ausstattung,
        int StammId,
        string StammName,
        string Bezeichner)
    {
        /// <summary>Ist das Projekt eine Variante, trägt es also einen Stamm?</summary>
        public bool IstVariante => StammId > 0;
    }
}
