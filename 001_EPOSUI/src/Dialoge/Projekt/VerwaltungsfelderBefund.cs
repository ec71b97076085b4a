namespace EPOS.UI.Dialoge.Projekt;

/// <summary>Wie das Schreiben der Verwaltungsfelder (Beschreibung, Kunde, Bearbeiter) zur Kopie ausging.</summary>
public enum VerwaltungsfelderBefund
{
    /// <summary>Die Felder sind geschrieben.</summary>
    Geschrieben,
    /// <summary>Das kopierte Projekt ist nicht zu finden.</summary>
    ZielFehlt,
    /// <summary>Die Felder lassen sich an der Kopie nicht aufschlagen.</summary>
    NichtAufschlagbar,
    /// <summary>Das Schreiben schlug fehl; der Fehlertext nennt den Grund.</summary>
    SchreibenFehlgeschlagen
}
