using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Auslieferungskennzeichen (Spalte <c>ReadOnly</c>) an den Sätzen eines Stammkatalogs: gesetzt ist ein
    /// Satz gesperrt und lässt sich weder ändern noch löschen, bis das Kennzeichen wieder gelöst ist.
    /// </summary>
    public static class Auslieferungskennzeichen
    {
        /// <summary>Ausgang des Setzens: wie viele Sätze das Kennzeichen nun tragen bzw. nicht mehr tragen.</summary>
        public sealed record Ergebnis(int Geaendert, int Angefragt);

        /// <summary>Die Katalogtabelle je Katalogschlüssel.</summary>
        private static readonly IReadOnlyDictionary<string, string> Tabellen = new Dictionary<string, string>(StringComparer.Ordinal)
        {
            [KaeltemittelCtrl.KATALOG_SCHLUESSEL] = KaeltemittelCtrl.TABLE,
            [WPCtrl.TABLE_STAMM] = WPCtrl.TABLE_STAMM,
            // Die Kopftabellen der Bedarfskataloge unter ihrem eigenen Namen.
            [BedarfStammCtrl.KopfTabelle(BedarfsArt.Brauchwasser)] = BedarfStammCtrl.KopfTabelle(BedarfsArt.Brauchwasser),
            [BedarfStammCtrl.KopfTabelle(BedarfsArt.Prozesswaerme)] = BedarfStammCtrl.KopfTabelle(BedarfsArt.Prozesswaerme),
            [BedarfStammCtrl.KopfTabelle(BedarfsArt.Kaelte)] = BedarfStammCtrl.KopfTabelle(BedarfsArt.Kaelte),
            [BedarfStammCtrl.KopfTabelle(BedarfsArt.Stromverbraucher)] = BedarfStammCtrl.KopfTabelle(BedarfsArt.Stromverbraucher),
            // Die Kopftabellen der PV- und Solarganglinien unter ihrem eigenen Namen.
            ["Tab_PvGanglinie_STAMM"] = "Tab_PvGanglinie_STAMM",
            ["Tab_Solarganglinie_STAMM"] = "Tab_Solarganglinie_STAMM",
        };

        /// <summary>
        /// Setzt (<paramref name="gesperrt"/>) oder löst das Kennzeichen an den Sätzen <paramref name="ids"/> des
        /// Katalogs <paramref name="katalog"/>; doppelte Nummern zählen einmal, unbekannte Nummern ändern nichts.
        /// </summary>
        public static Ergebnis Setzen(string katalog, IReadOnlyList<int> ids, bool gesperrt)
        {
            if (katalog == null || !Tabellen.TryGetValue(katalog, out string tabelle))
                throw new ArgumentException("Unbekannter Katalog: " + katalog, nameof(katalog));
            List<int> nummern = (ids ?? Array.Empty<int>()).Distinct().ToList();
            int geaendert = 0;
            foreach (int id in nummern)
                geaendert += DataRepository.ExecuteNonQuery(
                    "UPDATE \"" + tabelle + "\" SET \"ReadOnly\" = ? WHERE \"ID\" = ?",
                    new DbParam("@ro", gesperrt ? 1 : 0), new DbParam("@id", id));
            return new Ergebnis(geaendert, nummern.Count);
        }
    }
}
