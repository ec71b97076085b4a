using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Anzeigeplan der Modellübertragung (Gebäudegruppen-Zuordnung / Schritt B).
    /// Pro gewähltem Quell-Gebäude das Ziel, die Zonen-Zuordnung (mit
    /// Übersprungen-Gründen) und die ausgeschlossenen Ziele.
    /// </summary>
    public sealed record Uebertragungsplan(int IdZQuelle,
                               IReadOnlyList<Zielgebaeudeplan> Ziele,
                               IReadOnlyList<GebaeudeAusgeschlossen> Ausgeschlossen,
                               IReadOnlyList<NichtKopiertesFeld> NichtKopiert)
    {
        /// <summary>Zonen-Zuordnungen über alle Ziele zusammen.</summary>
        public int Zonen => Ziele.Sum(z => z.Paare.Count);

        /// <summary>
        /// Zonen ohne Gegenstück in ihrem Ziel, mit Grund: §5-exklusiv, nur in der
        /// Quelle (Rückbau/Entfall) oder nur im Ziel (Neubau).
        /// </summary>
        public IReadOnlyList<string> OhneGegenstueck =>
            Ziele.SelectMany(z => z.Uebersprungen.Where(u => u.Grund == Zonenuebersprung.OhneGegenstueck).Select(u => z.Name + " › " + u.Zone)).ToList();
    }

    /// <summary>
    /// Ein zeitgebundenes Betriebs-Feld [gd-by-year], das zur Quell-Version
    /// existiert, aber nicht pro Version übertragen wird (diese
    /// Region-Tabelle wird nicht kopiert). Nur zur Sichtbarkeit
    /// gespart – die Übertragung selbst ändert sich nicht.
    /// </summary>
    public sealed record NichtKopiertesFeld(string Zone, string Feld, double Wert);

}
