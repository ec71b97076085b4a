namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Woher der Körper eines Raums in der Gebäudeansicht stammt.</summary>
public enum Koerperherkunft
{
    /// <summary>Aus dem Umriss des Raums, mit seiner Höhe hochgezogen.</summary>
    Umriss,
    /// <summary>Aus dem Grundriss des Raums (seinen Prismen).</summary>
    Grundriss,
    /// <summary>Schematisch: ohne eigene Geometrie oder mit vorgegebener Höhe.</summary>
    Schematisch,
    /// <summary>Wie ihn die eingelesene Gebäudedatei beschreibt.</summary>
    Datei,
    /// <summary>Aus der Gebäudedatei abgeleitet, wo sie den Körper nicht selbst beschreibt.</summary>
    Abgeleitet,
}
