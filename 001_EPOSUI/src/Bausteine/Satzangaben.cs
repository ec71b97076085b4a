using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1;
using Res = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Bausteine
{
    /// <summary>
    /// Bausteine der Satzangaben, die Katalog- und Projektdialoge neben einem gewählten Satz zeigen:
    /// eine Zahl mit Einheit, das Temperaturpaar, die Kosten und die Kenndaten aus dem Katalogprofil.
    /// </summary>
    public static class Satzangaben
    {
        /// <summary>Eine Zahl in der aktuellen Kultur mit höchstens zwei Nachkommastellen, dahinter die Einheit.</summary>
        public static string Zahl(double wert, string einheit)
        {
            string zahl = wert.ToString("#,0.##", CultureInfo.CurrentCulture);
            return string.IsNullOrEmpty(einheit) ? zahl : zahl + " " + einheit;
        }

        /// <summary>
        /// Vorlauf und Rücklauf als „70/50 °C“; ein fehlender Wert steht als Strich, fehlen beide,
        /// entfällt die Angabe.
        /// </summary>
        public static void Temperaturpaar(ICollection<Satzangabe> angaben, double? vorlauf, double? ruecklauf)
        {
            if (vorlauf is null && ruecklauf is null) return;
            var kultur = CultureInfo.CurrentCulture;
            angaben.Add(new Satzangabe(Res.AUSWAHL_ZF_VORLAUF_RUECKLAUF,
                (vorlauf?.ToString("0.#", kultur) ?? "–") + "/" + (ruecklauf?.ToString("0.#", kultur) ?? "–") + " °C"));
        }

        /// <summary>Investition und Betriebskosten je Jahr; ohne Kosten entfallen beide Angaben.</summary>
        public static void Kosten(ICollection<Satzangabe> angaben, (double Invest, double Betrieb)? kosten)
        {
            if (kosten is not { } k) return;
            angaben.Add(new Satzangabe(Res.AUSWAHL_ZF_INVEST, Zahl(k.Invest, Res.AUSWAHL_ZF_EURO)));
            angaben.Add(new Satzangabe(Res.AUSWAHL_ZF_BETRIEB, Zahl(k.Betrieb, Res.AUSWAHL_ZF_EURO_JAHR)));
        }

        /// <summary>
        /// Die versorgten Senken einer Projektzeile; der Kopf der Senkenzeile (der Text vor „{0}“
        /// in <c>ANL_SENKEN_ZEILE</c>) entfällt. Ohne Senken entfällt die Angabe.
        /// </summary>
        public static void Senken(ICollection<Satzangabe> angaben, string senken)
        {
            if (string.IsNullOrWhiteSpace(senken)) return;
            string kopf = Res.ANL_SENKEN_ZEILE.Split("{0}")[0];
            string wert = kopf.Length > 0 && senken.StartsWith(kopf, System.StringComparison.Ordinal)
                ? senken[kopf.Length..].Trim() : senken.Trim();
            if (wert.Length > 0) angaben.Add(new Satzangabe(Res.AUSWAHL_ZF_SENKEN, wert));
        }

        /// <summary>
        /// Die Kenndaten eines Katalogsatzes: je genannter Spalte des Profils ihr Kopftext und der
        /// Text der Zeile, bei Zahlen mit der Einheit der Spalte. Spalten, die das Profil nicht
        /// kennt, und leere Werte entfallen.
        /// </summary>
        public static void Katalog(ICollection<Satzangabe> angaben, Katalogfilterzeile zeile, Katalogfilterprofil profil,
            params string[] schluessel)
        {
            if (zeile is null || profil is null || schluessel is null) return;
            foreach (string s in schluessel)
            {
                Katalogspalte? spalte = null;
                foreach (var sp in profil.Spalten)
                    if (sp.Schluessel == s) { spalte = sp; break; }
                if (spalte is null) continue;
                string wert = zeile.Text(s);
                if (wert.Length == 0 || wert == "–") continue;
                if (spalte.Art == Katalogspaltenart.Zahl && spalte.Einheit.Length > 0) wert += " " + spalte.Einheit;
                angaben.Add(new Satzangabe(spalte.Kopftext, wert));
            }
        }
    }
}
