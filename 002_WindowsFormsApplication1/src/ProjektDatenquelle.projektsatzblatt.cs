using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Blatt einer Projektkopie auf den Erzeugerseiten (BHKW, Heizkessel, Photovoltaik,
    /// Solarkollektoren): dieselben Felder wie das Blatt des Katalogsatzes, gelesen aus der
    /// Projekttabelle des <see cref="Geraeteprofil"/>, und ihr Schreibweg in die Kopie.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Lesen und Speichern der Projektkopien mit dem Blatt des Katalogbrowsers (<see cref="Erzeugerfelder(KatalogBrowserArt, Geraeteprofil, DataTable)"/>).</summary>
        private static Satzbearbeitungswege Projektsatzwege(KatalogBrowserArt art, Geraeteprofil profil, int idProjekt) =>
            Projektsatzwege(profil, idProjekt, t => Erzeugerfelder(art, profil, t), (t, schluessel) => Erzeugerspalte(profil, t, schluessel));

        /// <summary>Lesen und Speichern der Projektkopien mit dem Blatt des Modulkatalogs (<see cref="Modulblatt"/>).</summary>
        private static Satzbearbeitungswege Projektsatzwege(ModulKatalogArt art, Geraeteprofil profil, int idProjekt) =>
            Projektsatzwege(profil, idProjekt, t => Modulblatt(Modulfelder(art, profil, t)), (t, schluessel) => Modulspalte(t, profil, schluessel));

        /// <summary>
        /// Lesen gibt das Blatt der Kopie (<c>ID</c> = Id und <c>ID_Projekt</c> = <paramref name="idProjekt"/>;
        /// leer, wenn sie nicht zum Projekt gehört). Speichern schreibt die bearbeitbaren Felder über die
        /// Spaltenabbildung des Blatts in die Kopien des Projekts, alle Sätze in einem Vorgang; der Name
        /// bleibt wie im Katalogblatt. Eine Zahl, die sich nicht lesen lässt, schreibt nichts und nennt das
        /// Feld. Beim BHKW folgt der Gesamtwirkungsgrad den beiden Teilen (<see cref="BhkwSummeNachziehen"/>).
        /// </summary>
        private static Satzbearbeitungswege Projektsatzwege(Geraeteprofil profil, int idProjekt,
            Func<DataTable, IReadOnlyList<BrowserFeldwert>> blatt, Func<DataTable, string, string?> spalte) => new()
        {
            Lesen = id => blatt(DataRepository.GetDataTable($"SELECT * FROM \"{profil.Projekttabelle}\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                new DbParam("?", id), new DbParam("?", idProjekt))),
            Speichern = saetze =>
            {
                using DbVorgang v = DataRepository.Vorgang();
                DataTable t = v.Lese($"SELECT * FROM \"{profil.Projekttabelle}\" LIMIT 0");
                string name = "";
                using (Vorgangsklammer.Setzen(v))
                    foreach (var (id, felder) in saetze)
                    {
                        name = Text(v.Skalar($"SELECT \"Bezeichner\" FROM \"{profil.Projekttabelle}\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                            new DbParam("?", id), new DbParam("?", idProjekt)));
                        var werte = new List<(string Spalte, object Wert)>();
                        foreach (BrowserFeldwert f in felder.Where(f => f.Editierbar))
                        {
                            string? s = spalte(t, f.Schluessel);
                            if (s == null || s == "Bezeichner") continue;
                            object? wert = BrowserFeldwertWandler.Lesen(f);
                            if (f.Art is (BrowserFeldArt.Zahl or BrowserFeldArt.Ganzzahl) && wert is string) return new KatalogSpeicherErgebnis(false, f.Feldname, name);
                            werte.Add((s, wert is bool b ? (b ? 1 : 0) : wert ?? DBNull.Value));
                        }
                        if (werte.Count == 0) continue;
                        int n = v.Ausfuehren($"UPDATE \"{profil.Projekttabelle}\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?"))
                            + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                            werte.Select(w => new DbParam("?", w.Wert)).Append(new DbParam("?", id)).Append(new DbParam("?", idProjekt)).ToArray());
                        if (n > 0 && ReferenceEquals(profil, Geraeteprofil.Bhkw)) BhkwSummeNachziehen(profil.Projekttabelle, "ID", id);
                    }
                v.Commit();
                return new KatalogSpeicherErgebnis(true, "", name);
            },
        };
    }
}
