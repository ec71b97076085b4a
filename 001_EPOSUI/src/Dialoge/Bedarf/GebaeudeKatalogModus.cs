namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Wofür der Gebäudekatalogdialog geöffnet ist.</summary>
public enum GebaeudeKatalogModus
{
    /// <summary>Einen Satz des Gebäudekatalogs bearbeiten.</summary>
    Katalog,
    /// <summary>Einen neuen Katalogsatz anlegen.</summary>
    Neu,
    /// <summary>Ein Gebäude des Projekts bearbeiten.</summary>
    Projekt,
}
