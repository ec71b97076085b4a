using System;
using ClosedXML.Excel;

namespace WindowsFormsApplication1 {
    internal static class HilfsstromStromsteuer {
        internal const string HERKUNFT = "STROMSTEUER_HILFSSTROM";

        /// <summary>
        /// Returns null for zero, negative or NaN quantities, so that input yields neither a cost
        /// item nor a notice.
        /// </summary>
        internal static Ergebnis Rechne(Double mengeMWh, Double? regelsatzEurJeMWh, Double? anteilImPreisEurJeMWh) {
            if (!(mengeMWh > 0)) return null;
            var e = new Ergebnis {MengeMWh = mengeMWh, RegelsatzEurJeMWh = regelsatzEurJeMWh};
            // A rate of zero or below keeps its value, leaving both parts zero, so Nachweis still
            // builds a zero item and HinweisOhneSatz stays silent.
            if (!regelsatzEurJeMWh.HasValue || !(regelsatzEurJeMWh.Value > 0)) return e;

            var anteil = regelsatzEurJeMWh.Value;
            // Ist der — in der verbrauchsverrechneten Kilowattstunde enthaltene —
            // anteil der Steuer am Preis angegeben, wird nur der nicht darin
            // enthaltene Teil gesondert ausgewiesen (VDI 2067).
            var enthalten = anteilImPreisEurJeMWh.HasValue
                ? Math.Min(anteil, Math.Max(0, anteilImPreisEurJeMWh.Value))
                : 0;
            // The contained part is clamped to 0..rate. With a rate of 20.50, a stated 25 gives
            // 20.50 contained and 0 separate, while -3 gives 0 contained. With no stated share,
            // nothing counts as contained and the whole rate is shown separately.
            e.EnthaltenEurJeMWh = enthalten;
            e.GesondertEurJeMWh = anteil - enthalten;
            return e;
        }

        /// <summary>Liefert den gesondert auszuweisenden Teil der Stromsteuer
        /// mit Herkunft als Kostenposition. Ohne hinterlegten
        /// Regelsatz entsteht keine Position.</summary>
        internal static KostenPositionNachweis Nachweis(Ergebnis e) {
            if (e == null || !e.RegelsatzEurJeMWh.HasValue) return null;
            var kultur = BerichtTexte.Kultur;
            // Quantity is converted to kWh and price to €/kWh, so the product still equals
            // GesondertEur. For example, 12 MWh at 5 €/MWh gives 12000 × 0.005 = 60 €.
            return new KostenPositionNachweis {
                Id = 0,
                Komponente = 0,
                Anlage = 0,
                Bezeichnung = string.Format(kultur, Text(
                    "HILFS_STROMSTEUER_POSITION",
                    "Stromsteuer auf Hilfsstrom ({0} €/MWh, davon {1} €/MWh im Arbeitspreis enthalten)"),
                    e.RegelsatzEurJeMWh.Value.ToString("N2", kultur),
                    e.EnthaltenEurJeMWh.ToString("N2", kultur)),
                Gruppe = "Betriebskosten VDI 2067",
                Kostenart = "BEDARFSGEBUNDEN",
                Bemessung = "EUR_PRO_KWH_ELEKTRISCH",
                Menge = e.MengeMWh * 1000.0,
                Einheitpreis = e.GesondertEurJeMWh / 1000.0,
                SatzHerkunft = HERKUNFT,
                BetragJahr = e.GesondertEur
            };
        }

        /// <summary>Arbeitsblatt-Hinweis, falls der Regelsatz im Katalog fehlt.</summary>
        internal static String HinweisOhneSatz(Ergebnis e) {
            // This applies only when the rate is null, the exact opposite of the Nachweis
            // condition.
            if (e == null || e.RegelsatzEurJeMWh.HasValue) return null;
            return string.Format(BerichtTexte.Kultur, Text(
                "HILFS_STROMSTEUER_OHNE_SATZ",
                "Stromsteuer auf {0} MWh/a Hilfsstrom nicht angesetzt: Der Gesetzkatalog führt keinen Regelsatz der Stromsteuer."),
                e.MengeMWh.ToString("N2", BerichtTexte.Kultur));
        }

        private static String Text(string schluessel, string rueckfall) {
            try {
                // Ein fehlender Schlüssel oder eine fehlende Ressource fällt auf
                // den Inline-Rückfall zurück statt die Berechnung abzubrechen.
                var s = WindowsFormsApplication1.MyResource.Resource.ResourceManager
                    .GetString(schluessel, BerichtTexte.Kultur);
                // An empty resource string also falls back to the inline text.
                return string.IsNullOrEmpty(s) ? rueckfall : s;
            } catch (System.Resources.MissingManifestResourceException) {
                return rueckfall;
            }
        }

        internal sealed class Ergebnis {
            /// <summary>Hilfsstrommenge in MWh.</summary>
            public Double MengeMWh;
            /// <summary>Regelsatz je MWh — null, wenn der Katalog keinen führt.</summary>
            public Double? RegelsatzEurJeMWh;
            /// <summary>Je MWh im Arbeitspreis enthaltener Teil.</summary>
            public Double EnthaltenEurJeMWh;
            /// <summary>Je MWh gesondert auszuweisender Teil (Regelsatz abzüglich
            /// des enthaltenen Anteils).</summary>
            public Double GesondertEurJeMWh;

            /// <summary>
            /// For a positive rate, this equals EnthaltenEur plus GesondertEur.
            /// </summary>
            public Double SteuerEur => MengeMWh * (RegelsatzEurJeMWh ?? 0);
            public Double EnthaltenEur => MengeMWh * EnthaltenEurJeMWh;
            public Double GesondertEur => MengeMWh * GesondertEurJeMWh;
        }
    }
}
