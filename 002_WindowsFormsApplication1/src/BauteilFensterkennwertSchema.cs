using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Schemaschritt 433: g-Wert und Rahmenanteil eines Fensters am Projektbauteil (<c>Tab_Bauteil</c>),
/// unter den Namen der Felder des <see cref="BauteilModel"/> (<c>g_Wert</c>, <c>Rahmenanteil</c>); der
/// Bauteileditor schreibt sie, das Lesen der Zonen (<see cref="GebaeudeZonenCtrl.LesenJeGebaeude"/>) bringt sie mit.
/// </summary>
public static class BauteilFensterkennwertSchema
{
    public const int SCHRITT = 433;

    private const string TABELLE = "Tab_Bauteil";

    /// <summary>Die Spalten mit ihrem Typ.</summary>
    public static readonly (string Name, string Typ)[] SPALTEN = { ("g_Wert", "REAL"), ("Rahmenanteil", "REAL") };

    /// <summary>Legt die fehlenden Spalten an.</summary>
    public static void Ausfuehren(IList<string> bericht)
    {
        if (!DataRepository.TabelleVorhanden(TABELLE)) return;
        foreach (var (name, typ) in SPALTEN.Where(s => !DataRepository.SpalteVorhanden(TABELLE, s.Name)))
        {
            DataRepository.ExecuteNonQuery("ALTER TABLE \"" + TABELLE + "\" ADD COLUMN \"" + name + "\" " + typ);
            bericht?.Add(TABELLE + "." + name + " angelegt");
        }
    }
}
