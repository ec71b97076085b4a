using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 250: die Spalte <c>Herkunft</c> an <c>Tab_Raumnutzungszuordnung</c>, mit der
/// gelernte Zuordnungen (GELERNT) von Einträgen und Vorgaben unterschieden werden, und die Arten
/// der Codes, die ein Import lernen darf.
/// </summary>
public static class RaumnutzungszuordnungLernenSchema
{
    public const int SCHRITT = 250;

    public const string TABELLE = "Tab_Raumnutzungszuordnung";
    public const string SPALTE_HERKUNFT = "Herkunft";

    /// <summary>Die Arten der Codes aus Modelldateien, die gelernt werden können.</summary>
    public static readonly IReadOnlySet<string> ARTEN = new HashSet<string>(System.StringComparer.Ordinal)
    {
        "IFC_RAUMTYP", "IFC_KATEGORIE", "HOTTCAD_RAUMTYP", "GBXML_RAUMTYP",
    };

    /// <summary>Ob die Tabelle mit der Spalte <c>Herkunft</c> in der aktiven Datei steht.</summary>
    public static bool Lesbar() =>
        DataRepository.TabelleVorhanden(TABELLE) && DataRepository.SpalteVorhanden(TABELLE, SPALTE_HERKUNFT);
}
