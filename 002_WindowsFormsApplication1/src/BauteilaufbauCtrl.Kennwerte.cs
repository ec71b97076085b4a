/*
 * Computes the thermal values of a layer build-up for a given edge condition and inclination. The
 * public entry points settle the component type and edge, then hand off to Rechnen. Rechnen
 * derives the heat-flow direction and Rsi from the inclination and gets Rse from Aufbaunormweg. It
 * turns each row into a Schicht through SchichtAusModell and either sums the per-layer resistances
 * or passes inhomogeneous build-ups to InhomogeneSchichten. The first reason a row fails is kept,
 * and the result then carries only the partial values; both heat capacities come from the layers
 * that could be computed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    public partial class BauteilaufbauCtrl
    {
        /// <summary>Bis zu dieser Tiefe von der Raumseite zählt die Masse zur wirksamen Wärmekapazität, in m.</summary>
        public const double WIRKSAM_TIEFE_M = 0.10;

        /// <summary>
        /// Die Kennwerte eines Aufbaus mit den Standard-Randbedingungen seiner Bauteilart.
        /// <paramref name="halbiert"/>: siehe <see cref="KennwerteAmBauteil"/>.
        /// </summary>
        public static BauteilaufbauKennwerte Kennwerte(BauteilaufbauModel m, bool halbiert)
            => KennwerteAmBauteil(m, m?.Bauteilart, RandVorgabe(m?.Bauteilart), null, halbiert);

        /// <summary>Die Kennwerte eines Aufbaus an einem Rand und bei einer Neigung.</summary>
        internal static BauteilaufbauKennwerte Kennwerte(BauteilaufbauModel m, Bauteilrand rand, double? neigungGrad, bool halbiert)
            => Rechnen(m, m?.Bauteilart, rand, neigungGrad, halbiert);

        /// <summary>
        /// Die Kennwerte eines Aufbaus am Bauteil: Bauteilart, Randbedingung und Neigung des
        /// Bauteils bestimmen Wärmestromrichtung und Übergangswiderstände; ohne Neigung gilt die
        /// Vorgabe der Bauteilart. Mit <paramref name="halbiert"/> zählt bei einem Bauteil zwischen
        /// zwei Räumen nur die raumseitige Hälfte zur wirksamen Wärmekapazität.
        /// </summary>
        public static BauteilaufbauKennwerte KennwerteAmBauteil(BauteilaufbauModel m, string bauteilart,
            string randbedingung, double? neigungGrad, bool halbiert = false)
        {
            // A blank or whitespace type given by the caller falls back to the model's own
            // Bauteilart.
            string art = string.IsNullOrWhiteSpace(bauteilart) ? m?.Bauteilart : bauteilart;
            return Rechnen(m, art, RandAus(art, randbedingung), neigungGrad, halbiert);
        }

        /// <summary>Der Rand aus der Randbedingung der Zeile; leer heißt je Bauteilart Zone oder Außenluft.</summary>
        internal static Bauteilrand RandAus(string bauteilart, string randbedingung)
        {
            string rand = (randbedingung ?? "").Trim().ToUpperInvariant();
            // An empty condition means Zone or Aussenluft, depending on whether
            // GebaeudeZonenCtrl.LeerHeisstInnen says this type faces the interior.
            if (rand.Length == 0) return GebaeudeZonenCtrl.LeerHeisstInnen(bauteilart) ? Bauteilrand.Zone : Bauteilrand.Aussenluft;
            // A prefix test, so any upper-cased text beginning with UNBEHEIZT maps to Unbeheizt.
            if (rand.StartsWith("UNBEHEIZT", StringComparison.Ordinal)) return Bauteilrand.Unbeheizt;
            // Any other unrecognised text is treated as outside air.
            return rand switch
            {
                "ERDREICH" => Bauteilrand.Erdreich,
                "ZONE" => Bauteilrand.Zone,
                "INNEN" => Bauteilrand.Innen,
                _ => Bauteilrand.Aussenluft,
            };
        }

        /// <summary>
        /// Die Rechenschicht einer Zeile: ein Widerstand aus der Quelle, eine ruhende Luftschicht
        /// oder Dicke und Leitfähigkeit. False mit Grund, wo Dicke oder Leitfähigkeit fehlen.
        /// </summary>
        public static bool SchichtAusModell(BauteilschichtModel s, int nummer, out Schicht schicht, out string grund)
        {
            // Both out values must be assigned on every path; the null! placeholders remain on the
            // failure paths.
            schicht = null!;
            grund = null!;
            if (s == null) { grund = Nummer(Resource.BAUTEIL_MSG_SCHICHT_FEHLT, nummer); return false; }
            // A resistance taken from the source wins over thickness and lambda, so such a row
            // needs neither.
            if (Aufbaunormweg.RAusQuelle(s, out double r))
            {
                schicht = Aufbaunormweg.Widerstandsschicht(s, r);
                return true;
            }
            // Writing !(Dicke > 0) also rejects NaN; infinity is rejected separately.
            if (!(s.Dicke > 0) || double.IsInfinity(s.Dicke)) { grund = Nummer(Resource.BAUTEIL_MSG_SCHICHT_DICKE, nummer); return false; }
            // An air layer with no lambda is computed as still air from its thickness alone. An
            // air layer that does carry a lambda takes the normal path below, still flagged as
            // air.
            if (s.IstLuftschicht && s.Lambda == null)
            {
                schicht = Schicht.RuhendeLuft(s.Dicke);
                return true;
            }
            if (!(s.Lambda > 0)) { grund = Nummer(Resource.BAUTEIL_MSG_SCHICHT_LAMBDA, nummer); return false; }
            // Missing density or heat capacity become NaN. Kapazitaet keeps only positive
            // products, so a non-positive or NaN result does not enter its sum.
            schicht = new Schicht(s.Dicke, s.Lambda!.Value, s.Rho ?? double.NaN, s.Cp ?? double.NaN, s.IstLuftschicht, double.NaN);
            return true;
        }

        /// <summary>
        /// Appends the row number in the current culture, e.g. "text (3)".
        /// </summary>
        private static string Nummer(string text, int nummer) =>
            text + " (" + nummer.ToString(CultureInfo.CurrentCulture) + ")";

        private static BauteilaufbauKennwerte Rechnen(BauteilaufbauModel m, string art, Bauteilrand rand,
            double? neigungGrad, bool halbiert)
        {
            // Without a given inclination, the default of the component type decides direction and
            // Rsi.
            double neigung = neigungGrad ?? GebaeudeZonenCtrl.NeigungVorgabe(art);
            Waermestromrichtung richtung = Bauteilreduktion.RichtungAusNeigung(neigung);
            double rSi = Bauteilreduktion.InnererUebergang(richtung);
            List<BauteilschichtModel> zeilen = (m?.Schichten ?? new List<BauteilschichtModel>()).Where(s => s != null).ToList();
            Aufbaunormweg.Ergebnis normweg = Aufbaunormweg.Hinterlueftung(m);
            // Rse comes from Aufbaunormweg, which sees the plain outer resistance, Rsi, whether
            // the build-up is ventilated, and the edge.
            double rSe = Aufbaunormweg.RSe(rSi, Bauteilreduktion.AeussererUebergang(rand, rSi), normweg.Hinterlueftet, rand);
            // The label used in messages from the per-layer calculations.
            string wer = string.IsNullOrWhiteSpace(m?.Bezeichner) ? Resource.BTA_WER_AUFBAU : m!.Bezeichner!.Trim();

            var herkunft = new Schichtherkunft[zeilen.Count];
            var rJe = new double?[zeilen.Count];
            // wirksam and wirksamZeilen are filled together, so index i refers to the same layer
            // in both lists.
            var wirksam = new List<Schicht>();
            var wirksamZeilen = new List<BauteilschichtModel>();
            string grund = "";
            for (int i = 0; i < zeilen.Count; i++)
            {
                herkunft[i] = normweg.Entfaellt[i] ? Schichtherkunft.Entfallen : Schichtherkunft.Muster;
                if (normweg.Entfaellt[i]) continue;
                if (!SchichtAusModell(zeilen[i], i + 1, out Schicht schicht, out string g))
                {
                    // Only the first reason is kept, but later rows are still processed so their
                    // resistances appear in rJe.
                    if (grund.Length == 0) grund = g ?? "";
                    continue;
                }
                // A GebaeudeModellException from the per-layer resistance is handled like missing
                // data: the reason is recorded and the layer skipped.
                try { rJe[i] = Bauteilreduktion.Waermedurchlasswiderstand(schicht, richtung, wer, i + 1); }
                catch (GebaeudeModellException ex) { if (grund.Length == 0) grund = ex.Message; continue; }
                wirksam.Add(schicht);
                wirksamZeilen.Add(zeilen[i]);
            }
            // This gives a reason when every row was dropped or ventilated away and no other
            // failure was reported.
            if (wirksamZeilen.Count == 0 && grund.Length == 0) grund = Resource.BAUTEIL_MSG_KEINE_SCHICHT;

            // The record is built even when a reason exists, so callers still see Rsi, Rse and
            // per-layer values. The halving of the effective capacity applies only at Zone, Innen
            // or Unbeheizt edges.
            var k = new BauteilaufbauKennwerte
            {
                NeigungGrad = neigung,
                RSi_M2KW = rSi,
                RSe_M2KW = rSe,
                RJeSchicht_M2KW = rJe,
                HerkunftJeSchicht = herkunft,
                Hinterlueftet = normweg.Hinterlueftet,
                RSiQuelle_M2KW = Bauteilkatalog.Zahl(m?.Zusatz, Aufbaunormweg.SPALTE_RSI),
                RSeQuelle_M2KW = Bauteilkatalog.Zahl(m?.Zusatz, Aufbaunormweg.SPALTE_RSE),
                UQuelle_WM2K = Bauteilkatalog.Zahl(m?.Zusatz, "U_Quelle"),
                Kapazitaet_KJM2K = Kapazitaet(wirksam),
                KapazitaetWirksam_KJM2K = KapazitaetWirksam(wirksam, wirksamZeilen,
                    halbiert && rand is Bauteilrand.Zone or Bauteilrand.Innen or Bauteilrand.Unbeheizt),
            };
            // With a reason, R, RT and U stay null.
            if (grund.Length > 0) return k with { Grund = grund };

            // Inhomogene Ebenen rechnen über die Grenzen des Wärmedurchgangswiderstands.
            BauteilaufbauModel wirksamerAufbau = m!.Kopie();
            // The copy holds only the effective rows, so the inhomogeneity check and the
            // calculation see the same layers as wirksam.
            wirksamerAufbau.Schichten = wirksamZeilen;
            if (InhomogeneSchichten.Inhomogen(wirksamerAufbau))
            {
                try
                {
                    var (grenzen, _) = InhomogeneSchichten.Rechnen(wirksamerAufbau, wirksam, richtung, rSi, rSe, wer);
                    // R is derived back from RT by subtracting both surface resistances, and U is
                    // the inverse of the mean RT.
                    return k with
                    {
                        RT_Oben_M2KW = grenzen.RT_Oben_M2KW,
                        RT_Unten_M2KW = grenzen.RT_Unten_M2KW,
                        RT_M2KW = grenzen.RT_M2KW,
                        Fehlerschranke = grenzen.Fehlerschranke,
                        R_M2KW = grenzen.RT_M2KW - rSi - rSe,
                        U_WM2K = 1.0 / grenzen.RT_M2KW,
                    };
                }
                catch (GebaeudeModellException ex) { return k with { Grund = ex.Message }; }
            }
            // Null entries from skipped or dropped rows do not count toward the sum.
            double rSumme = rJe.Where(x => x.HasValue).Sum(x => x!.Value);
            double rt = rSi + rSumme + rSe;
            // Example: Rsi 0.13 + 2.00 + Rse 0.04 = 2.17, so U ≈ 0.461. A non-positive total
            // leaves U null.
            return k with { R_M2KW = rSumme, RT_M2KW = rt, U_WM2K = rt > 0 ? 1.0 / rt : null };
        }

        /// <summary>Σ ρ·c·d der Schichten in kJ/(m²K); null, wenn keine Schicht ρ und c trägt.</summary>
        private static double? Kapazitaet(IReadOnlyList<Schicht> schichten)
        {
            // Products are in J/(m²K) and are divided by 1000 to give kJ/(m²K).
            var je = schichten.Select(Bauteilreduktion.FlaechenbezogeneKapazitaet).Where(c => c > 0).ToList();
            return je.Count == 0 ? null : je.Sum() / 1000.0;
        }

        /// <summary>
        /// Die raumseitig wirksame Wärmekapazität in kJ/(m²K): die Masse von der Raumseite (der
        /// letzten Schicht) her bis zur ersten Dämmschicht, höchstens bis <see cref="WIRKSAM_TIEFE_M"/>;
        /// <paramref name="halbiert"/> begrenzt die Tiefe zudem auf die halbe Bauteildicke.
        /// </summary>
        private static double? KapazitaetWirksam(IReadOnlyList<Schicht> schichten,
            IReadOnlyList<BauteilschichtModel> zeilen, bool halbiert)
        {
            if (schichten.Count == 0) return null;
            // Reihenfolge orders the layers only when every row has a positive value; otherwise
            // list position decides. Descending order starts from the room side.
            bool geordnet = zeilen.All(s => s.Reihenfolge > 0);
            List<int> folge = Enumerable.Range(0, schichten.Count)
                .OrderByDescending(i => geordnet ? zeilen[i].Reihenfolge : i).ToList();
            double tiefe = WIRKSAM_TIEFE_M;
            // Example: layers totalling 0.15 m give min(0.10, 0.075) = 0.075 m.
            if (halbiert) tiefe = Math.Min(tiefe, schichten.Sum(s => s.Dicke_M > 0 ? s.Dicke_M : 0) / 2);
            double c = 0, weg = 0;
            foreach (int i in folge)
            {
                Schicht s = schichten[i];
                // The walk stops at the first non-air layer whose lambda lies in (0,
                // DAEMMSTOFF_LAMBDA_MAX]. Air layers never stop it.
                if (!s.IstLuftschicht && s.Lambda_WmK is > 0 and <= Aufbauherleitung.DAEMMSTOFF_LAMBDA_MAX) break;
                double d = s.Dicke_M > 0 ? s.Dicke_M : 0;
                if (d <= 0) continue;
                // A layer that crosses the depth counts in part. Example: depth 0.10, weg 0.08, d
                // 0.05 gives anteil 0.4, so 0.02 m counts.
                double anteil = Math.Min(d, tiefe - weg) / d;
                c += anteil * Bauteilreduktion.FlaechenbezogeneKapazitaet(s);
                weg += d * anteil;
                // The small tolerance ends the walk despite rounding in weg.
                if (weg >= tiefe - 1e-12) break;
            }
            // Returns 0 rather than null when the room-side layer is already insulation.
            return c / 1000.0;
        }
    }
}
