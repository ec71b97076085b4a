/*
 * Builds one report row for each refrigeration unit of a project whose sorption record carries a
 * non-blank drive path. Units from the project list are each looked up in their sorption record,
 * and units without a path are skipped. Coupled drives collect their source units, while other
 * drives resolve a carrier name from a project-wide list that is fetched only once, when first
 * needed. When a positive machine key exists, the machine's design sets the adsorption and NH3
 * flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Zeile des Kältemaschinen-Berichtsabschnitts.
    /// </summary>
    public sealed class SorptionBerichtszeile
    {
        /// <summary>Primaerschluessel der zugeordneten Kaeltemaschine.</summary>
        public int? IdKaeltemaschine { get; init; }

        /// <summary>Bezeichnung der Anlage.</summary>
        public string Anlage { get; init; } = "";

        /// <summary>Antriebsweg der Anlage, getrimmt.</summary>
        public string Weg { get; init; }

        /// <summary>Gekoppelter Antrieb mit Waermefuehrung.</summary>
        public bool Mitnahme { get; init; }

        /// <summary>genutzter Antriebstraeger, wo er zugewiesen ist.</summary>
        public string Traeger { get; init; } = "";

        /// <summary>Sorptionsmittelpaar: true Adsorption, false Absorption.</summary>
        public bool Adsorption { get; init; }

        /// <summary>Kaeltemittel NH3.</summary>
        public bool Nh3 { get; init; }

        /// <summary>
        /// Antriebsquellen eines gekoppelten Antriebs, Schluessel die Primaerschluessel der Quellanlagen.
        /// </summary>
        public IReadOnlyDictionary<int, string> Quellen { get; init; } =
            new Dictionary<int, string>();

        /// <summary>
        /// Alle Sorptionsanlagen eines Projekts, die einen Antriebsweg tragen.
        /// </summary>
        /// <param name="projektId">Primaerschluessel des Projekts.</param>
        /// <returns>Eine Zeile je Sorptionsanlage.</returns>
        public static List<SorptionBerichtszeile> Sammeln(int projektId)
        {
            var liste = new List<SorptionBerichtszeile>();
            // A non-positive project key, or a failed check for the schema columns, returns an
            // empty list without touching any unit.
            if (projektId <= 0 || !SorptionsantriebSchema.AnlagenspaltenVorhanden()) return liste;

            // Stays null until the first non-coupled unit with a positive carrier id needs it, so
            // the carrier list is loaded at most once per call.
            List<KeyValuePair<int, string>> traeger = null;

            foreach (KaeltemaschineAnlageModel anlage in KaeltemaschineAnlageCtrl.ListeStill(projektId))
            {
                if (anlage == null) continue;
                SorptionsanlageModel ana = KaeltemaschineSorptionCtrl.AnlageLaden(anlage.AnlagenId);
                // A blank or whitespace-only path counts as missing; otherwise the trimmed value
                // is what later goes into Weg.
                string weg = string.IsNullOrWhiteSpace(ana?.Antrieb_Weg) ? null : ana.Antrieb_Weg.Trim();
                if (weg == null) continue;   // kein Sorptionsantrieb

                // The comparison ignores case, so "gekoppelt" also counts as a coupled drive.
                bool koppelnd = string.Equals(weg, "GEKOPPELT", StringComparison.OrdinalIgnoreCase);

                string name = "";
                if (!koppelnd && ana.Antrieb_ID_Carrier is int carrierId && carrierId > 0)
                {
                    traeger ??= KaeltemaschineSorptionCtrl.AntriebstraegerDesProjekts(projektId);
                    // An id missing from the list yields the default pair, whose null Value
                    // becomes "".
                    name = traeger.FirstOrDefault(t => t.Key == ana.Antrieb_ID_Carrier.Value).Value ?? "";
                }

                var quellen = new Dictionary<int, string>();
                if (koppelnd)
                {
                    // A null source list is treated as empty.
                    foreach (SorptionsAntriebsquelle q in
                             KaeltemaschineSorptionCtrl.QuellenLesen(anlage.AnlagenId) ?? Array.Empty<SorptionsAntriebsquelle>())
                    {
                        // Null entries are skipped, and for a repeated source id the first name is
                        // kept.
                        if (q != null && !quellen.ContainsKey(q.QuellAnlageId))
                            quellen[q.QuellAnlageId] = q.QuellName ?? "";
                    }
                }

                // Without a positive machine key the design stays null, which makes both
                // Adsorption and Nh3 false.
                SorptionsBauart? bauart = anlage.IdKaeltemaschine is int ik && ik > 0
                    ? KaeltemaschineSorptionCtrl.Laden(ik, false)?.Bauart : null;

                // Mitnahme is true only for coupled drives whose trimmed guidance equals "WAERME",
                // ignoring case.
                liste.Add(new SorptionBerichtszeile
                {
                    IdKaeltemaschine = anlage.IdKaeltemaschine,
                    Anlage     = anlage.Bezeichner ?? "",
                    Weg        = weg,
                    Mitnahme   = koppelnd
                                 && string.Equals((ana.Antrieb_Fuehrung ?? "").Trim(), "WAERME",
                                                  StringComparison.OrdinalIgnoreCase),
                    Traeger    = name,
                    Quellen    = quellen,
                    Adsorption = bauart.HasValue && Sorptionskaeltemaschine.IstAdsorption(bauart.Value),
                    Nh3        = bauart.HasValue && Sorptionskaeltemaschine.IstNh3(bauart.Value),
                });
            }
            // Rows follow the order returned by ListeStill.
            return liste;
        }
    }
}
