using System.Collections.Generic;
using EPOS.UI.Bausteine;

namespace EPOS.UI.Seiten.Simulation
{
    /// <summary>
    /// Eine wählbare Größe eines Bilanzbildes (etwa Deckung oder Bezug) mit ihren schaltbaren
    /// Reihen und dem Vorlagenfeld ihres Jahresbildes.
    /// </summary>
    /// <param name="Schluessel">Der Schlüssel der Größe, unter dem die Wahl gemerkt wird.</param>
    /// <param name="Name">Die Beschriftung des Größenknopfs.</param>
    /// <param name="Reihen">Die Reihen, die sich im Jahresbild schalten lassen.</param>
    /// <param name="Jahresfeld">Das Vorlagenfeld des Jahresbildes; leer ohne Feld.</param>
    /// <param name="JahresfeldStufe">Wie genau das Vorlagenfeld dem Bild entspricht.</param>
    /// <param name="JahresfeldHinweis">Der Hinweis zur Stufe des Vorlagenfelds.</param>
    public sealed record Bildgroesse(
        string Schluessel,
        string Name,
        IReadOnlyList<Bildreihe> Reihen,
        string Jahresfeld = "",
        Vorlagenfeldstufe JahresfeldStufe = Vorlagenfeldstufe.Aehnlich,
        string JahresfeldHinweis = "");

    /// <summary>
    /// Eine schaltbare Reihe einer <see cref="Bildgroesse"/>.
    /// </summary>
    /// <param name="Schluessel">Der Schlüssel der Reihe, wie ihn das Wahlmodell zeichnet.</param>
    /// <param name="Name">Die Beschriftung des Schalters.</param>
    /// <param name="Vorgabe">Ob die Reihe ohne gemerkte Wahl eingeschaltet ist.</param>
    /// <param name="Temperatur">Eine Temperaturreihe auf eigener Achse; sie entfällt in der sortierten Folge.</param>
    /// <param name="Vorlagenfeld">Das Vorlagenfeld der Reihe; leer ohne Feld.</param>
    /// <param name="Stufe">Wie genau das Vorlagenfeld der Reihe entspricht.</param>
    /// <param name="StufenHinweis">Der Hinweis zur Stufe des Vorlagenfelds.</param>
    /// <param name="Spanne">Ob die Reihe ihre Spanne (Tiefst- bis Höchstwert) schaltbar anbietet.</param>
    /// <param name="Flaeche">Ob die Reihe als Fläche statt als Linie steht; ohne Angabe nach dem Bild.</param>
    /// <param name="MitCsv">Ob die Reihe in die CSV-Ausgabe des Bildes eingeht.</param>
    public sealed record Bildreihe(
        string Schluessel,
        string Name,
        bool Vorgabe = true,
        bool Temperatur = false,
        string Vorlagenfeld = "",
        Vorlagenfeldstufe Stufe = Vorlagenfeldstufe.Aehnlich,
        string StufenHinweis = "",
        bool? Spanne = null,
        bool? Flaeche = null,
        bool MitCsv = false)
    {
        /// <summary>Das Anhängsel, das aus dem Reihenschlüssel den Schlüssel der Spanne macht.</summary>
        public const string SPANNE = ":SPANNE";

        /// <summary>Ob sich die Spanne der Reihe schalten lässt: nur wenn sie ausdrücklich angeboten ist.</summary>
        public bool MitSpanne => Spanne == true;

        /// <summary>Der Schlüssel, unter dem der Schalter der Spanne gemerkt und gemeldet wird.</summary>
        public string Spannenschluessel => Schluessel + SPANNE;

        /// <summary>Die Beschriftung des Spannenschalters.</summary>
        public string Spannenname => WindowsFormsApplication1.Zeichnung.Spannenband.Name(Name);
    }
}
