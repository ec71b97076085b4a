using System.Collections.Generic;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Schicht (Enthalten-Prinzip, ctrl) der App „Energievergleich": lädt je Variante den FERTIGEN
    /// Basislauf (ErgebnisCtrl.Load → ErgebnisModel) als VariantenDaten und ergänzt die Rohgrößen
    /// (Kaskade, Brennstoffe). Danach werden Kosten/Emissionen und Kennzahlen berechnet.
    /// Der Vergleich selbst ist pur (Energievergleich), hier nur Daten-Holen.
    /// </summary>
    public static class EnergievergleichCtrl
    {
        /// <summary>Die FERTIGE VariantenDaten für ein Projekt. istStamm markiert die eine Stamm-Variante.</summary>
        public static VariantenDaten Lade(int idProjekt, bool istStamm)
        {
            var v = new VariantenDaten { IdProjekt = idProjekt, IstStamm = istStamm };
            // A non-positive id yields a variant with only IdProjekt and IstStamm set, and every
            // other field left unset.
            if (idProjekt <= 0) return v;

            // 1) Fertiger Basislauf. Fehlt das Ergebnis, bleibt die Variante leer.
            v.Ergebnis = new ErgebnisCtrl().Load(idProjekt);
            // Without a result the variant is returned before costs and key figures are computed.
            // The caller still receives it, so list positions stay aligned.
            if (v.Ergebnis == null) return v;
            v.SimulationsStand = v.Ergebnis.Zeitstempel;

            // 2) Rohgrößen: Kaskade + Brennstoffmengen; je best-effort.
            try { v.Kaskade = KonfigurationCtrl.KaskadeLesen(idProjekt); } catch { v.Kaskade = null; }
            try { v.Brennstoffmengen = EnergieMengen.BaueBrennstoffmengen(idProjekt, false); } catch { v.Brennstoffmengen = null; }
            // Stays null unless a CHP unit exists and the result lacks its own feed-in value.
            v.BhkwEinspeisungStrommatrixMwh = BhkwEinspeisungRueckfall(v.Ergebnis, idProjekt);

            // 3) Kosten/Emissionen und Kennzahlen
            KostenEmissionRechner.Berechne(v);
            KennzahlenKatalog.Berechne(v);
            return v;
        }

        /// <summary>
        /// Einspeisung-Rückfall aus der Strommatrix, nur wenn ein BHKW da ist UND das Ergebnis die
        /// Einspeisung nicht direkt liefert.
        /// </summary>
        internal static double? BhkwEinspeisungRueckfall(ErgebnisModel ergebnis, int idProjekt)
        {
            // Returning null when feed-in is already present keeps the matrix value from replacing
            // the direct one.
            if (ergebnis?.BHKW == null || ergebnis.BHKW.StromeinspeisungMwh.HasValue) return null;
            try
            {
                var sm = new WirtschaftlichkeitCtrl().LadeStromMatrix(new List<int> { idProjekt });
                // A project missing from the matrix gives null, and so does any load error.
                return sm.TryGetValue(idProjekt, out var s) ? s.KwkEinspeisungGesamtMWh : (double?)null;
            }
            catch { return null; }
        }

        /// <summary>Baut & parst den Varianten-Jahresvergleich für eine geordnete Projektliste (1. = Stamm) — für die UI.</summary>
        public static EnergievergleichErgebnis Vergleiche(IReadOnlyList<int> projektIds, bool englisch, CultureInfo kultur)
        {
            var vs = new List<VariantenDaten>();
            // Only index 0 is flagged as Stamm. A null list gives an empty comparison. Invalid ids
            // still add a (bare) variant, preserving order.
            for (int i = 0; i < (projektIds?.Count ?? 0); i++) vs.Add(Lade(projektIds[i], i == 0));
            return Energievergleich.Vergleiche(vs, englisch, kultur);
        }
    }
}
