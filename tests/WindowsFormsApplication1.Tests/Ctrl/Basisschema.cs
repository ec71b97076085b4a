namespace WindowsFormsApplication1.Tests;

/// <summary>Die Testdatenbank mit dem Basisschema des Programms.</summary>
internal static class Basisschema
{
    /// <summary>Legt das Basisschema in der leeren Testdatenbank an.</summary>
    internal static void Anlegen() => SchemaMigration.BasisschemaAnlegen();

    /// <summary>
    /// Ergänzt Spalten, die das Basisschema (noch) nicht führt oder die erst ein Schemaschritt
    /// anlegt; vorhandene bleiben, wie sie sind.
    /// </summary>
    internal static void Spalten(string tabelle, params string[] definitionen)
    {
        foreach (string d in definitionen)
        {
            string name = d.Split(' ')[0].Trim('"');
            if (!DataRepository.SpalteVorhanden(tabelle, name))
                DataRepository.ExecuteNonQuery("ALTER TABLE \"" + tabelle + "\" ADD COLUMN " + d);
        }
    }
}
