/*
 * Holds a body's surface result: boundary pieces per room, room descriptors, and a list of planar
 * faces (Treffer), each with normal, plane distance, area and triangles. Both queries read only
 * Treffer, so it must be filled before they are called. RaeumeAn finds faces whose plane passes
 * near a point and whose triangles contain the point's in-plane projection. Anteile measures how
 * far an opening body's triangles overlap each face when their normals are nearly parallel, then
 * turns those overlaps into normalized shares with reversed normals. The Koerperflaechen helpers
 * do the geometric work: dot products, plane basis, 2D projection, containment and overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Ein begrenzendes Flächenstück eines Raums.
    /// </summary>
    internal sealed class Koerperflaechenstueck
    {
        /// <summary>
        /// Erfasster Raum.
        /// </summary>
        internal int Raum
        {
            get; init;
        }
        /// <summary>
        /// Gleichheitsschlüssel der Fläche.
        /// </summary>
        internal string Schluessel
        {
            get; init;
        } = "";
        /// <summary>
        /// Gleichheitsschlüssel der Gegenseite zur Bestimmung der Gegenflächen.
        /// </summary>
        internal string Gegenschluessel
        {
            get; init;
        }
        /// <summary>
        /// Fläche in Quadratmetern.
        /// </summary>
        internal double FlaecheM2
        {
            get; init;
        }
        /// <summary>
        /// Normale der Fläche.
        /// </summary>
        internal double[] Normale
        {
            get; init;
        }
        /// <summary>
        /// Räumlicher Flächenmittelpunkt.
        /// </summary>
        internal double[] SchwerpunktM
        {
            get; init;
        }
        /// <summary>
        /// Randbedingung der Fläche.
        /// </summary>
        internal Randbedingung Lage
        {
            get; init;
        }
        /// <summary>
        /// Schwerpunkt-Lage relativ zum Gelände.
        /// Null, wenn noch nicht relativ zum Gelände bestimmt.
        /// </summary>
        internal double? UnterGelaendeM
        {
            get; init;
        }
        internal int Seite
        {
            get; init;
        } = 0;
        /// <summary>
        /// Raum der Gegenfläche; -1, wenn keine Gegenfläche vorhanden ist.
        /// </summary>
        internal int Gegenraum
        {
            get; init;
        } = -1;
    }
    /// <summary>
    /// Ein Raum des Körpermodells.
    /// </summary>
    internal sealed class Koerperflaechenraum
    {
        /// <summary>
        /// Zugehöriger Körper.
        /// </summary>
        internal Dateikoerper Koerper
        {
            get; init;
        }
        /// <summary>
        /// True, wenn der Raum unterirdisch liegt.
        /// </summary>
        internal bool Unterirdisch
        {
            get; init;
        }
        /// <summary>
        /// True, wenn der Raum zu den untersten Räumen zählt.
        /// </summary>
        internal bool Unterster
        {
            get; init;
        }
    }
    /// <summary>
    /// Erfasst und verwaltet Flächen innerhalb des Körpers und die Gegenstückrelation.
    /// </summary>
    internal sealed class Koerperflaechenergebnis
    {
        internal List<Koerperflaechenstueck> Stuecke { get; } = new List<Koerperflaechenstueck>();
        internal double SeiteM2
        {
            get; init;
        }
        /// <summary>
        /// Ebene Flächen mit Normale, Abstand, Fläche und Dreiecken.
        /// </summary>
        internal List<(int Raum, int Flaeche, double[] Normale, double AbstandM, double FlaecheM2, List<double[][]> Dreiecke)> Treffer { get; } = new List<(int, int, double[], double, double, List<double[][]>)>();
        /// <summary>
        /// Findet zu einem Punkt die Räume, deren Dreiecke den Punkt enthalten.
        /// </summary>
        internal List<int> RaeumeAn(double[] punktM, double abstandMaxM)
        {
            var raumIndex = new List<int>();
            // A null point yields an empty list rather than an exception.
            if (punktM == null)
            {
                return raumIndex;
            }

            foreach (var treffer in Treffer)
            {
                // Each Flaeche value is reported at most once, even when several Treffer entries
                // carry it.
                if (raumIndex.Contains(treffer.Flaeche))
                {
                    continue;
                }
                // The point's dot product with the face normal is compared with the face's
                // AbstandM. For example, with normal (0,0,1), AbstandM 3, a point at z 3.02 and
                // abstandMaxM 0.05, the offset is 0.02, so the face is tested further.
                if (Math.Abs(Koerperflaechen.Punkt(treffer.Normale, punktM) - treffer.AbstandM) > abstandMaxM)
                {
                    continue;
                }
                // The point and every triangle are projected onto the same two basis vectors
                // derived from the normal, so containment becomes a 2D test.
                var (u, v) = Koerperflaechen.Basis(treffer.Normale);
                var punkt = new[] { Koerperflaechen.Punkt(punktM, u), Koerperflaechen.Punkt(punktM, v) };
                foreach (var polygon in treffer.Dreiecke)
                {
                    var flaeche = Koerperflaechen.Eben(polygon, u, v);
                    if (Koerperflaechen.Enthaelt(flaeche, punkt))
                    {
                        raumIndex.Add(treffer.Flaeche);
                        // One containing triangle is enough, so the remaining triangles of this
                        // face are not examined.
                        break;
                    }
                }
            }
            return raumIndex;
        }
        /// <summary>
        /// Bestimmt gemeinsame Flächenanteile in Richtung einer Körperfläche.
        /// </summary>
        internal List<(int Raum, double Uebereinst, double[] Normale)> Anteile(Dateikoerper oeffnung, double abstandMaxM)
        {
            var anteile = new List<(int Raum, double Uebereinst, double[] Normale)>();
            // An opening that is null or has no triangles yields an empty list.
            if ((oeffnung == null) || (oeffnung.Dreiecke.Count == 0))
            {
                return anteile;
            }

            // A triangle counts as parallel when the dot product of its normal with the face
            // normal exceeds cos 5°, about 0.9962.
            var cosMax = Math.Cos(5 * Math.PI / 180.0);
            var dreieck = new List<(double[][] Punkte, double[] Norm)>();
            foreach (var item in oeffnung.Dreiecke)
            {
                var pa = oeffnung.PunkteM[item[0]];
                var pb = oeffnung.PunkteM[item[1]];
                var pc = oeffnung.PunkteM[item[2]];
                var norm = Koerperflaechen.Normale(pa, pb, pc);
                // Degenerate triangles with no computable normal are dropped.
                if (norm == null)
                {
                    continue;
                }
                dreieck.Add((new[] { pa, pb, pc }, norm));
            }
            var raumGesamt = new SortedDictionary<int, List<(int Raum, double Uebereinst, double[] Normale)>>();
            foreach (var treffer in Treffer)
            {
                // The opening's extent along the face normal must overlap the band from AbstandM
                // minus abstandMaxM to AbstandM plus abstandMaxM; otherwise none of its points lie
                // near the plane.
                var min = oeffnung.PunkteM.Min(k => Koerperflaechen.Punkt(treffer.Normale, k));
                var max = oeffnung.PunkteM.Max(k => Koerperflaechen.Punkt(treffer.Normale, k));
                if ((min > treffer.AbstandM + abstandMaxM) || (max < treffer.AbstandM - abstandMaxM))
                {
                    continue;
                }
                // Same-facing triangles are preferred. Opposite-facing ones are used only when
                // none exist, so an opening oriented either way still matches.
                var poly = dreieck.Where(x => Koerperflaechen.Punkt(x.Norm, treffer.Normale) > cosMax).Select(x => x.Punkte).ToList();
                if (poly.Count == 0)
                {
                    poly = dreieck.Where(x => Koerperflaechen.Punkt(x.Norm, treffer.Normale) < -cosMax).Select(x => x.Punkte).ToList();
                }
                if (poly.Count == 0)
                {
                    continue;
                }
                double flaecheM2 = Koerperflaechen.Ueberdeckung(poly, treffer.Dreiecke, treffer.Normale, out var uebereinstimmend);
                // Overlaps below 0.0001 m² are discarded.
                if (flaecheM2 < 0.0001)
                {
                    continue;
                }
                // Overlaps are grouped by room. The SortedDictionary visits rooms in ascending
                // order, which decides which room wins an equal share in the merge below.
                if (!raumGesamt.TryGetValue(treffer.Raum, out var raums))
                {
                    raumGesamt[treffer.Raum] = raums = new List<(int Raum, double Uebereinst, double[] Normale)>();
                }
                raums.Add((treffer.Flaeche, flaecheM2, treffer.Normale));
            }
            foreach (var raums in raumGesamt.Values)
            {
                var gesamt = raums.Sum(x => x.Uebereinst);
                // Within a room, faces under 2 % of the room's total overlap are dropped. For
                // example, overlaps 1.0, 0.01 and 0.99 give a total of 2.0 and a threshold of
                // 0.04, so 0.01 is removed.
                var berue = raums.Where(x => x.Uebereinst >= 0.02 * gesamt).ToList();
                var berueAnteil = berue.Sum(x => x.Uebereinst);
                foreach (var (flaeche, uebereinstimmend, normale) in berue)
                {
                    // Shares are normalized over the kept faces only, so in the example above both
                    // remaining faces get 0.5.
                    var anteil = uebereinstimmend / berueAnteil;
                    // Results are keyed by face index, stored in the Raum field. If the same face
                    // appears for several rooms, the larger share is kept, and on a tie the
                    // earlier room wins.
                    var index = anteile.FindIndex(x => x.Raum == flaeche);
                    if ((index >= 0) && (anteile[index].Uebereinst >= anteil))
                    {
                        continue;
                    }
                    // The face normal is reversed and rounded to 6 decimals. Adding 0.0 turns a
                    // negative zero into positive zero, so a zero component never appears as -0.
                    var anteilMitFlaeche = (flaeche, anteil, normale.Select(x => Math.Round(-x, 6) + 0.0).ToArray());
                    if (index >= 0)
                    {
                        anteile[index] = anteilMitFlaeche;
                    }
                    else
                    {
                        anteile.Add(anteilMitFlaeche);
                    }
                }
            }
            return anteile;
        }
    }
}
