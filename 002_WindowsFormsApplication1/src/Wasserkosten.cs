/*
 * Prices the yearly water demand of the chillers as a separate cost block. Rechne sums Wasser_m3
 * through MengeM3, looks up the project's water carrier through WasserTraeger (a database query
 * first, then the water price carrier map), reads that carrier's price through
 * KostenEmissionRechner.PreisSatz and multiplies. Nachweis turns the result into a demand-bound
 * cost position tagged with HERKUNFT_WASSERTRAEGER, and NachweisIn later finds that position again
 * by this tag. Herleitung and HinweisOhnePreis turn a position or a result into localized text.
 * Errors in the carrier lookups are caught and end as carrier id 0 or false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Wasserkosten als eigener Kostenblock: der Wasserbedarf der Kältemaschinen wird mit dem Preis des
    /// Wasser-Energieträgers (Preismodell "WATER") des Projekts bewertet.
    /// </summary>
    internal static class Wasserkosten
    {
        /// <summary>Herkunft der Wasserposition (SatzHerkunft)</summary>
        internal const string HERKUNFT_WASSERTRAEGER = "WASSERTRAEGER";

        /// <summary>Id des Wasser-Energieträgers des Projekts, 0 wenn keiner gefunden wird.</summary>
        internal static int WasserTraeger(int idProjekt)
        {
            // Only positive project ids are queried; any other id goes straight to the carrier map
            // fallback.
            if (idProjekt > 0)
            {
                object sc = null;
                try
                {
                    // Among the project's carriers with pricing model WATER, the query takes the
                    // lowest id, so several water carriers still give one fixed result; a failed
                    // query counts as no hit.
                    sc = StilleDb.ScalarStreng(
                        "SELECT ec.id FROM energy_project_settings AS s INNER JOIN energy_carrier AS ec " +
                        "ON s.[ID_Energieträger] = ec.id WHERE s.ID_Projekt = ? AND ec.pricing_model = ? " +
                        "ORDER BY ec.id LIMIT 1",
                        new DbParam("@p", idProjekt), new DbParam("@m", "WATER"));
                }
                catch (Exception) { sc = null; }
                if (sc != null && sc != DBNull.Value) return Convert.ToInt32(sc, CultureInfo.InvariantCulture);
            }

            // Rückfall: der Träger aus der Wasserpreis-Trägerkarte.
            long? id;
            // An exception or a missing id from the carrier map yields 0, which Rechne treats as
            // no carrier.
            try { id = WasserpreisTraegerkarteSchema.TraegerId(); }
            catch (Exception) { id = null; }
            return id.HasValue ? (int)id.Value : 0;
        }

        /// <summary>
        /// Ist der Energieträger ein Wasserträger (Preismodell WATER)?
        /// </summary>
        internal static bool IstWasserTraeger(int carrierId)
        {
            // Non-positive ids return false without a query, and any failure of the query also
            // returns false.
            if (carrierId <= 0) return false;
            try
            {
                object v = DataRepository.ExecuteScalar(
                    "SELECT pricing_model FROM energy_carrier WHERE id = ?",
                    new DbParam("@id", carrierId));
                // The comparison ignores case and surrounding blanks, so a stored " water "
                // matches.
                return v != null && v != DBNull.Value
                    && string.Equals(Convert.ToString(v, CultureInfo.InvariantCulture).Trim(), "WATER",
                        StringComparison.OrdinalIgnoreCase);
            }
            catch { return false; }
        }

        /// <summary>Preismodell-Text WATER eines Energieträgers (ohne Abfrage).</summary>
        internal static bool IstWasserPreismodell(string preismodell)
        {
            return string.Equals((preismodell ?? "").Trim(), "WATER", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Wasserbedarf des Projekts: Summe Wasser_m3 über alle Kältemaschinen.</summary>
        internal static double MengeM3(VariantenDaten v)
        {
            List<ErgebnisKaeltemaschineModel> km = v != null && v.Ergebnis != null ? v.Ergebnis.Kaeltemaschinen : null;
            if (km == null) return 0d;
            double ergebnis = 0d;
            // Only positive amounts that are not NaN count: chillers with 120, null and -5 m³ sum
            // to 120.
            foreach (ErgebnisKaeltemaschineModel k in km)
                if (k != null && k.Wasser_m3.HasValue && k.Wasser_m3.Value > 0d
                    && !double.IsNaN(k.Wasser_m3.Value)) ergebnis += k.Wasser_m3.Value;
            return ergebnis;
        }

        /// <summary>Menge x Preis des Wasser-Energieträgers im Preisszenario.</summary>
        internal static Ergebnis Rechne(int idProjekt, VariantenDaten v, string preisSzenario)
        {
            Ergebnis e = new Ergebnis();
            e.MengeM3 = MengeM3(v);
            // Without demand, no carrier or price is looked up; the result stays at 0 m³, no price
            // and 0 EUR, so OhnePreis is false.
            if (e.MengeM3 <= 0d) return e;
            e.IdTraeger = WasserTraeger(idProjekt);
            if (e.IdTraeger > 0)
            {
                double? p; double? zwz; double? oz;
                // Only the first out value p is used as the price per m³; zwz and oz are not read
                // here.
                KostenEmissionRechner.PreisSatz(idProjekt, e.IdTraeger, preisSzenario, out p, out zwz, out oz);
                // A price of zero, a negative price or NaN leaves PreisEurM3 null, so the variant
                // counts as unpriced rather than free.
                if (p.HasValue && p.Value > 0d && !double.IsNaN(p.Value)) e.PreisEurM3 = p.Value; // 0 = unbewertet
            }
            // Example: 1500 m³ at 2.40 EUR/m³ gives KostenEur 3600. Without a price the costs stay
            // 0, and OhnePreis reports the gap.
            if (e.PreisEurM3.HasValue) e.KostenEur = e.MengeM3 * e.PreisEurM3.Value;
            return e;
        }

        /// <summary>Wasserkosten-Ergebnis</summary>
        internal sealed class Ergebnis
        {
            /// <summary>m³/a.</summary>
            public double MengeM3;
            /// <summary>Preis Wasser, EUR/m³, null = ohne Preis.</summary>
            public double? PreisEurM3;
            /// <summary>EUR/a.</summary>
            public double KostenEur;
            /// <summary>Id des Wasser-Energieträgers.</summary>
            public int IdTraeger;

            /// <summary>Wasserbedarf vorhanden, aber kein Preis.</summary>
            public bool OhnePreis { get { return MengeM3 > 0d && !PreisEurM3.HasValue; } }

            public Ergebnis() { }
        }

        /// <summary>Wasserposition für den Nachweis (null ohne Preis oder ohne Bedarf).</summary>
        internal static KostenPositionNachweis Nachweis(Ergebnis e)
        {
            // Unpriced water or zero demand yields no position, so water never shows up as a 0 EUR
            // cost line.
            if (e == null || !e.PreisEurM3.HasValue || e.MengeM3 <= 0d) return null;
            // The amount is formatted with one decimal and the price with two, in the current
            // culture, into the resource text.
            CultureInfo kultur = CultureInfo.CurrentCulture;
            return new KostenPositionNachweis
            {
                Bezeichnung = string.Format(kultur, Resource.WIRT_BK_WASSER_RKW,
                    e.MengeM3.ToString("N1", kultur), e.PreisEurM3.Value.ToString("N2", kultur)),
                Kostenart = "BEDARFSGEBUNDEN",
                Bemessung = "BETRAG",
                Menge = e.MengeM3,
                Einheitpreis = e.PreisEurM3,
                SatzHerkunft = HERKUNFT_WASSERTRAEGER,
                BetragJahr = e.KostenEur
            };
        }

        /// <summary>Wasserposition im Ergebnis suchen (null wenn keine vorhanden).</summary>
        internal static KostenPositionNachweis NachweisIn(WirtschaftlichkeitErgebnis e)
        {
            if (e == null || e.Betriebskosten == null) return null;
            // The match is ordinal on SatzHerkunft, the tag that Nachweis sets, and the first
            // matching entry is returned.
            foreach (KostenPositionNachweis n in e.Betriebskosten)
                if (n != null && string.Equals(n.SatzHerkunft, HERKUNFT_WASSERTRAEGER, StringComparison.Ordinal))
                    return n;
            return null;
        }

        /// <summary>Herleitung aus Menge und Einheitpreis der Position.</summary>
        internal static string Herleitung(KostenPositionNachweis n, CultureInfo kultur)
        {
            // Without quantity or unit price the result is empty; a null culture falls back to the
            // current culture.
            if (n == null || !n.Menge.HasValue || !n.Einheitpreis.HasValue) return "";
            CultureInfo k = kultur ?? CultureInfo.CurrentCulture;
            return string.Format(k, Resource.WIRT_WASSER_HERLEITUNG,
                n.Menge.Value.ToString("N1", k), n.Einheitpreis.Value.ToString("N2", k));
        }

        /// <summary>Hinweis für Varianten mit Wasserbedarf, aber ohne Wasserpreis.</summary>
        internal static string HinweisOhnePreis(Ergebnis e)
        {
            // The result is empty unless there is demand without a price, as OhnePreis defines it.
            if (e == null || !e.OhnePreis) return "";
            CultureInfo k = CultureInfo.CurrentCulture;
            return string.Format(k, Resource.WIRT_HINWEIS_WASSER_OHNE_PREIS,
                e.MengeM3.ToString("N1", k));
        }
    }
}
