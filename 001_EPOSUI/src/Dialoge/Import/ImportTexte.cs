namespace EPOS.UI.Dialoge.Import;

/// <summary>Texte der Importdialoge aus den Programmressourcen.</summary>
public static class ImportTexte
{
    /// <summary>Der Text zum Ressourcenschlüssel; ohne Eintrag der Schlüssel selbst.</summary>
    public static string Zu(string schluessel)
        => WindowsFormsApplication1.MyResource.Resource.ResourceManager.GetString(schluessel) ?? schluessel;
}
