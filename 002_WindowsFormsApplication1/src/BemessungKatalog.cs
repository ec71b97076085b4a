using System;
using System.Collections.Generic;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Katalog der Bemessungen einer Kostenposition: je Kennung die Einheit des Satzes, die
    /// Einheit der Menge und ob der Wert als Betrag (absolut) geführt wird. Die Kennungen sind
    /// die, nach denen <see cref="BetriebskostenCtrl.Betrag(string, double, double?, double?, bool)"/> rechnet.
    /// </summary>
    internal static class BemessungKatalog
    {
        /// <summary>Ein Eintrag des Katalogs.</summary>
        internal sealed class Info
        {
            public string Kennung = "";
            /// <summary>Einheit des Satzes (Spalte Satz).</summary>
            public string Einheit = "";
            /// <summary>Einheit der Menge, auf die der Satz wirkt; leer bei absoluten Bemessungen.</summary>
            public string Mengeneinheit = "";
            /// <summary>Der Wert steht als Betrag der Position, nicht als Einheitpreis.</summary>
            public bool Absolut;
        }

        private static Info E(string kennung, string einheit, string menge, bool absolut = false)
            => new Info { Kennung = kennung, Einheit = einheit, Mengeneinheit = menge, Absolut = absolut };

        private static readonly Dictionary<string, Info> Eintraege = Baue(
            E("BETRAG", "€", "", absolut: true),
            E("JAHRESBETRAG", "€/a", "", absolut: true),
            E("PROZENT_INVESTITION", "%", "€"),
            E("PROZENT_BRENNSTOFFKOSTEN", "%", "€"),
            E("PROZENT_ERZEUGERKOSTEN", "%", "€"),
            E("PROZENT_STROMKOSTEN", "%", "€"),
            E("PROZENT_ENDENERGIEKOSTEN", "%", "€"),
            E("PROZENT_ENDENERGIEBEDARF", "%", "kWh"),
            E("EUR_PRO_H", "€/h", "h"),
            E("EUR_PRO_KWH", "€/kWh", "kWh"),
            E("EUR_PRO_KWH_THERMISCH", "€/kWh", "kWh"),
            E("EUR_PRO_KWH_ELEKTRISCH", "€/kWh", "kWh"),
            E("EUR_PRO_KW_LEISTUNG", "€/kW", "kW"),
            E("EUR_PRO_KW_HEIZLEISTUNG", "€/kW", "kW"),
            E("EUR_PRO_KW_ELEKTRISCH", "€/kW", "kW"),
            E("EUR_PRO_KWP", "€/kWp", "kWp"),
            E("EUR_PRO_KWH_KAPAZITAET", "€/kWh", "kWh"),
            E("EUR_PRO_M2_KOLLEKTOR", "€/m²", "m²"));

        private static Dictionary<string, Info> Baue(params Info[] eintraege)
        {
            var d = new Dictionary<string, Info>(StringComparer.Ordinal);
            foreach (Info i in eintraege) d[i.Kennung] = i;
            return d;
        }

        /// <summary>Der Eintrag zur Bemessung, oder <c>null</c>, wenn sie leer oder unbekannt ist.</summary>
        internal static Info Finde(string bemessung)
        {
            if (string.IsNullOrEmpty(bemessung)) return null;
            return Eintraege.TryGetValue(bemessung, out Info i) ? i : null;
        }

        /// <summary>
        /// Einheit des Satzes. Ein Prozentsatz auf die Investition ist im Betrieb ein Satz je Jahr
        /// (%/a). Die Einheit hängt nicht von der Komponente ab. Unbekannte Bemessungen: €.
        /// </summary>
        internal static string Einheit(string bemessung, int komponente, bool betrieb)
        {
            Info i = Finde(bemessung);
            if (i == null) return "€";
            if (betrieb && string.Equals(i.Kennung, "PROZENT_INVESTITION", StringComparison.Ordinal)) return "%/a";
            return i.Einheit;
        }

        /// <summary>
        /// Einheit der Menge, auf die der Satz wirkt; leer bei absoluten und unbekannten Bemessungen.
        /// Die Einheit hängt nicht von der Komponente ab.
        /// </summary>
        internal static string Mengeneinheit(string bemessung, int komponente)
        {
            return Finde(bemessung)?.Mengeneinheit ?? "";
        }
    }
}
