namespace EPOS.UI.Dialoge.Import;

/// <summary>Auf welchem Weg ein Gebäude eingelesen wird.</summary>
public enum GebaeudeImportWeg
{
    /// <summary>Nur die Gebäudedatei.</summary>
    Datei,
    /// <summary>Die Gebäudedatei, ergänzt um die zugehörige Projektdatei.</summary>
    MitProjektdatei,
    /// <summary>Nur die Projektdatei, ohne Gebäudedatei.</summary>
    NurProjektdatei,
}
