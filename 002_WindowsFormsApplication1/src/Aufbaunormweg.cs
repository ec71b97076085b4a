using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Normweg fuer hinterlueftete Aufbauten und Schichten mit Widerstand aus der Quelle.
    ///
    /// Die Katalogspalte <c>Hinterlueftet</c> an einer Schicht oder am Aufbau schaltet den
    /// Normweg an; alle Schichten ab der hinterlueifteten Schicht entfallen dann fuer die
    /// Rechnung. <c>R_Quelle</c> traegt den Widerstand einer Schicht ohne eigene Kennwerte,
    /// <c>Rsi</c> und <c>Rse</c> nennen die Waermeuebergaenge.
    /// </summary>
    internal static class Aufbaunormweg
    {
        internal const string SPALTE_R_QUELLE = "R_Quelle";
        internal const string SPALTE_HINTERLUEFTET = "Hinterlueftet";
        internal const string SPALTE_RSI = "Rsi";
        internal const string SPALTE_RSE = "Rse";

        internal static bool Schalter(IReadOnlyDictionary<string, object> zusatz,
            string spalte)
        {
            // Any non-zero number switches on, negative ones included; a value that is not a
            // number counts as off.
            return Bauteilkatalog.Zahl(zusatz, spalte) is double z && z != 0;
        }

        /// <summary>
        /// Der Widerstand einer Schicht, die keine Kennwerte hat, aus ihrer Quelle: der Wert aus
        /// einer eigenen Katalogspalte.
        /// </summary>
        internal static bool RAusQuelle(BauteilschichtModel s, out double r)
        {
            // r stays NaN whenever false is returned.
            r = double.NaN;
            if (s == null) return false;
            // An infinite thickness counts as no thickness.
            bool geometrisch = s.Dicke > 0 && !double.IsInfinity(s.Dicke);
            // Sind Dicke und Lambda da, gelten sie; eine Luftschicht mit Dicke und ohne Lambda
            // traegt ihren Tabellenwert. Sonst gilt der Widerstand aus der Quelle.
            if ((geometrisch && s.Lambda != null) || (geometrisch && s.IstLuftschicht && s.Lambda == null))
                return false;
            // Zero, negative or infinite source values are ignored.
            if (Bauteilkatalog.Zahl(s.Zusatz, SPALTE_R_QUELLE) is double z
                && z > 0 && !double.IsInfinity(z))
            {
                r = z; return true;
            }
            return false;
        }

        internal static Schicht Widerstandsschicht(BauteilschichtModel s, double r)
        {
            bool g = s.Dicke > 0 && !double.IsInfinity(s.Dicke);
            // Without a finite thickness the layer gets thickness 0; missing rho or cp are passed
            // as NaN.
            return Schicht.Widerstand(r, g ? s.Dicke : 0,
                s.Rho is double rho ? rho : double.NaN, s.Cp is double cp ? cp : double.NaN,
                s.IstLuftschicht);
        }

        /// <summary>
        /// Der aeussere Waermeuebergang: an einem hinterlueifteten Bauteil mit innenliegendem
        /// Rand gilt der innere Wert, sonst der aeussere.
        /// </summary>
        internal static double RSe(double rSi, double rSe, bool hinterlueftet, Bauteilrand rand)
        {
            // Only the combination of ventilated and inner edge swaps in the inner value.
            return hinterlueftet && rand == Bauteilrand.Innen ? rSi : rSe;
        }

        /// <summary>
        /// Der Normweg an einem Aufbau: bestimmt die hinterlueftete Schicht und meldet, welche
        /// Schichten entfallen, zusammen mit dem wirksamen Aufbau ohne diese Schichten.
        /// </summary>
        internal static Ergebnis Hinterlueftung(BauteilaufbauModel m)
        {
            List<BauteilschichtModel> zeilen =
                (m?.Schichten ?? new List<BauteilschichtModel>()).Where(s => s != null).ToList();
            bool[] entfaellt = new bool[zeilen.Count];
            // A null buildup is not ventilated, drops nothing and has no effective buildup.
            if (m == null)
                return new Ergebnis(false, entfaellt, null);
            bool mitReihenfolge = zeilen.Count > 0 && zeilen.All(s => s.Reihenfolge > 0);
            int Pos(int i) => mitReihenfolge ? zeilen[i].Reihenfolge : i + 1;

            // Die vorderste als hinterlueftet markierte Schicht; ist nur der Aufbau markiert,
            // die hinterste Luftschicht.
            int spalte = -1;
            // The smallest position among marked layers wins; on equal positions the earlier row
            // stays.
            for (int i = 0; i < zeilen.Count; i++)
                if (Schalter(zeilen[i].Zusatz, SPALTE_HINTERLUEFTET)
                    && (spalte < 0 || Pos(i) < Pos(spalte)))
                    spalte = i;
            bool hinterlueftet = Schalter(m.Zusatz, SPALTE_HINTERLUEFTET);
            // This only runs when no layer is marked. The >= lets a later row win on equal
            // positions, so the rearmost air layer is taken.
            if (spalte < 0 && hinterlueftet)
                for (int i = 0; i < zeilen.Count; i++)
                    if (zeilen[i].IstLuftschicht && (spalte < 0 || Pos(i) >= Pos(spalte)))
                        spalte = i;
            // Without a split layer the original model is returned as the effective one, even if
            // the buildup is flagged.
            if (spalte < 0)
                return new Ergebnis(hinterlueftet, entfaellt, m);

            // Die Schicht selbst und alle dahinter entfallen; der wirksame Aufbau ist eine Kopie.
            for (int i = 0; i < zeilen.Count; i++)
                entfaellt[i] = Pos(i) >= Pos(spalte);
            BauteilaufbauModel wirksam = m.Kopie();
            wirksam.Schichten = zeilen.Where((a, i) => !entfaellt[i]).ToList();
            return new Ergebnis(true, entfaellt, wirksam);
        }

        /// <summary>
        /// Das Ergebnis des Normwegs am Aufbau: ob er hinterlueftet ist, welche Schichten
        /// entfallen (<see cref="Entfaellt"/>) und der wirksame Aufbau (<see cref="Wirksam"/>).
        /// </summary>
        internal sealed record Ergebnis(bool Hinterlueftet,
            System.Collections.Generic.IReadOnlyList<bool> Entfaellt, BauteilaufbauModel Wirksam)
        {
            internal int Entfallen => Entfaellt.Count(x => x);
        }
    }
}
