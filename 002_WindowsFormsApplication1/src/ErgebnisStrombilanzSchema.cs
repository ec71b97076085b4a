using System.Collections.Generic;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 357: der Strombedarf der Bilanz des Laufs (<c>Strombedarf_Bilanz</c> in
/// <c>Tab_ErgebnisEnergiebedarf</c>): die Verbraucher samt Wärmeerzeugern und Kältemaschinen, wie
/// ihn die Strombilanz je Stunde deckt. <c>Strombedarf_Gesamt</c> ist der Bedarf der Verbraucher,
/// zu dem die Kennzahl „Strombedarf mit Erzeugern“ den Strom der Erzeuger zählt; Ergebnisse, die
/// dort noch die Bilanz führen (neben <c>Strombedarf_Verbraucher</c>), werden umgestellt.
/// </summary>
public static class ErgebnisStrombilanzSchema
{
    public const int SCHRITT = 357;

    public const string TABELLE = "Tab_ErgebnisEnergiebedarf", SPALTE = "Strombedarf_Bilanz";

    public static bool Vollstaendig() => DataRepository.SpalteVorhanden(TABELLE, SPALTE);

    /// <summary>Legt die Spalte an und stellt die gespeicherten Ergebnisse um.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE) || Vollstaendig()) return;
        DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + SPALTE + "\" REAL");
        bericht?.Add(TABELLE + "." + SPALTE + " angelegt");
        if (!DataRepository.SpalteVorhanden(TABELLE, "Strombedarf_Verbraucher")) return;
        int n = DataRepository.ExecuteNonQuery("UPDATE \"" + TABELLE + "\" SET \"" + SPALTE + "\" = \"Strombedarf_Gesamt\", "
                                               + "\"Strombedarf_Gesamt\" = \"Strombedarf_Verbraucher\" WHERE \"Strombedarf_Verbraucher\" IS NOT NULL");
        bericht?.Add(TABELLE + ": " + n + " Ergebnisse mit Strombedarf der Verbraucher");
    }
}
