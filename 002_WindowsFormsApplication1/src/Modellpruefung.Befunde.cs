using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    // Vorschlag einer Prüfstelle: Art, Herkunft, Text und die optionalen Werte,
    // mit denen der Vorschlag angewendet werden kann.
    public sealed record Pruefvorschlag(
        Vorschlagsart Art,
        Vorschlagsherkunft Herkunft,
        string Text,
        int? IdAufbau = null, string Typaufbau = null,
        long? IdProfil = null, string Name = null,
        int? IdQuelle = null, double? U = null,
        string Randbedingung = null, double? Neigung = null,
        double? Flaeche = null,
        int? IdNachbarzone = null,
        double? UBauteil = null,
        bool NurU = false,
        int? IdTraegerzone = null);

    // Befund einer Prüfstelle.
    // Ampel (Farbe) · Code (Prüfstellenkennung) · Text · IdZone/IdBauteil/Flaeche
    // · Vorschlag (optional).
    public sealed record Modellbefund(
        Pruefgruppe Gruppe,
        string Code,
        Pruefampel Ampel,
        string Text,
        int? IdZone = null,
        int? IdBauteil = null,
        double? Flaeche = null,
        Pruefvorschlag Vorschlag = null)
    {
        // Roter Befund, dessen Code eine Hüllenlücke bezeichnet.
        public bool Huellenluecke => Ampel == Pruefampel.Rot && Modellpruefung.IstHuellenluecke(Code);

        // Rote Befunde, die keine Hüllenlücke sind, sperren die Rechnung.
        public bool SperrtRechnung => Ampel == Pruefampel.Rot && !Huellenluecke;
    }

    // Ergebnis einer Prüfgruppe: Ampel der Gruppe, ihre Befunde und das Sprungziel.
    public sealed record Pruefgruppenergebnis(
        Pruefgruppe Gruppe,
        Pruefampel Ampel,
        IReadOnlyList<Modellbefund> Befunde,
        Pruefsprungziel Sprungziel)
    {
        /// <summary>
        /// Anzahl counts every finding in the group, with or without a suggestion; Vorschlaege
        /// counts only those carrying one, so Vorschlaege never exceeds Anzahl.
        /// </summary>
        public int Anzahl => Befunde.Count;
        public int Vorschlaege => Befunde.Count(b => b.Vorschlag != null);
        /// <summary>
        /// Findings without an area add zero, so a group with no areas, or no findings at all, sums
        /// to 0.0. Example: areas 12.5, null and 7.5 give 20.0.
        /// </summary>
        public double Flaeche => Befunde.Sum(b => b.Flaeche ?? 0.0);

        // Zahl der Befunde je Prüfstellenkennung.
        public IReadOnlyDictionary<string, int> JeCode =>
            Befunde.GroupBy(b => b.Code, StringComparer.Ordinal)
                   .ToDictionary(g => g.Key, g => g.Count(), StringComparer.Ordinal);
    }
}
