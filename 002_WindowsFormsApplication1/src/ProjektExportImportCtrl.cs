using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>Export und Import von Projektpaketen: die Wahl bei einem vorhandenen Projekt und die Importfolge.</summary>
    public static class ProjektExportImportCtrl
    {
        /// <summary>Was der Import tut, wenn das Projekt schon vorhanden ist.</summary>
        public enum BeiVorhandenem
        {
            /// <summary>Unter einem neuen, freien Namen anlegen.</summary>
            NeuerName,
            /// <summary>Das vorhandene Projekt ersetzen.</summary>
            Ueberschreiben,
            /// <summary>Das Paket nicht importieren.</summary>
            Abbrechen,
        }

        /// <summary>
        /// Die Folge, in der Pakete importiert werden: ein Paket, das den Stamm eines anderen
        /// trägt (dessen <see cref="Paketkopf.StammQuelle"/> sein Quellprojekt nennt), kommt vor
        /// diesem; sonst bleibt die gegebene Folge. Ketten über mehrere Stufen werden ganz
        /// geordnet; ein Ring bricht an der ersten Stelle ab, die schon eingereiht ist.
        /// </summary>
        public static IReadOnlyList<Paketkopf> Reihenfolge(IReadOnlyList<Paketkopf> pakete)
        {
            var folge = new List<Paketkopf>();
            if (pakete == null) return folge;
            var nachProjekt = new Dictionary<string, Paketkopf>(StringComparer.OrdinalIgnoreCase);
            foreach (Paketkopf k in pakete)
                if (k != null && !string.IsNullOrEmpty(k.Quellprojekt) && !nachProjekt.ContainsKey(k.Quellprojekt))
                    nachProjekt[k.Quellprojekt] = k;
            var gesetzt = new HashSet<Paketkopf>(ReferenceEqualityComparer.Instance);
            var unterwegs = new HashSet<Paketkopf>(ReferenceEqualityComparer.Instance);
            void Einreihen(Paketkopf k)
            {
                if (gesetzt.Contains(k) || !unterwegs.Add(k)) return;
                if (!string.IsNullOrEmpty(k.StammQuelle) && nachProjekt.TryGetValue(k.StammQuelle, out Paketkopf stamm)
                    && !ReferenceEquals(stamm, k))
                    Einreihen(stamm);
                unterwegs.Remove(k);
                if (gesetzt.Add(k)) folge.Add(k);
            }
            foreach (Paketkopf k in pakete)
                if (k != null) Einreihen(k);
            return folge;
        }
    }
}
