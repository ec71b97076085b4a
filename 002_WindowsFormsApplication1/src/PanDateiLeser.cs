using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Liest eine PAN-Datei (Textform: je Zeile <c>Schlüssel=Wert</c>, Blöcke mit <c>PVObject_=…</c>
    /// und <c>End of PVObject …</c>) als einen Satz des Geräteimports: ein Wörterbuch von den
    /// Feldschlüsseln der Importansicht (<c>MODULNAME</c>, <c>HERSTELLER</c>, <c>PMP</c>, …) zum Wert;
    /// Zahlen als <see cref="double"/>. Die Temperaturbeiwerte stehen in der Datei in mA/K
    /// (<c>muISC</c>) und mV/K (<c>muVocSpec</c>) und werden auf %/K des Nennwerts umgerechnet;
    /// <c>muPmpReq</c> ist schon %/K. Die Fläche ist Länge mal Breite, die Effizienz die
    /// Nennleistung je Fläche bei 1000 W/m².
    /// </summary>
    public static class PanDateiLeser
    {
        /// <summary>Die Quelle, unter der die Sätze geführt werden.</summary>
        public const string QUELLE = "PAN";

        /// <summary>
        /// Der Satz aus dem Dateiinhalt; <c>null</c>, wenn der Text kein Modul (<c>pvModule</c>) mit
        /// Modellnamen beschreibt.
        /// </summary>
        public static Dictionary<string, object?>? Lesen(string text)
        {
            var werte = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            bool modul = false;
            foreach (string roh in (text ?? "").Split('\n'))
            {
                string zeile = roh.Trim();
                int gleich = zeile.IndexOf('=');
                if (gleich <= 0) continue;
                string schluessel = zeile.Substring(0, gleich).Trim();
                string wert = zeile.Substring(gleich + 1).Trim();
                if (schluessel == "PVObject_" && wert.Equals("pvModule", StringComparison.OrdinalIgnoreCase)) modul = true;
                // Der erste Wert eines Schlüssels gilt (die Blöcke wiederholen keine Modulangabe).
                if (!werte.ContainsKey(schluessel)) werte[schluessel] = wert;
            }
            string name = Feld(werte, "Model");
            if (!modul || name.Length == 0) return null;

            double? Zahl(string s) => double.TryParse(Feld(werte, s), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && double.IsFinite(d) ? d : null;
            double? laenge = Zahl("Height"), breite = Zahl("Width"), pnom = Zahl("PNom");
            double? isc = Zahl("Isc"), voc = Zahl("Voc"), imp = Zahl("Imp"), vmp = Zahl("Vmp");
            double? flaeche = laenge > 0 && breite > 0 ? Math.Round(laenge.Value * breite.Value, 4) : null;
            double? pmp = imp > 0 && vmp > 0 ? Math.Round(imp.Value * vmp.Value, 1) : pnom;
            double? bifazial = Zahl("BifacialityFactor");
            string technologie = Zelltechnik(Feld(werte, "Technol"));
            string jahr = Feld(werte, "YearBeg");
            if (jahr.Length == 0) jahr = Feld(werte, "Year");

            return new Dictionary<string, object?>(StringComparer.Ordinal)
            {
                ["MODULNAME"] = name,
                ["HERSTELLER"] = Feld(werte, "Manufacturer"),
                ["TECHNOLOGIE"] = technologie,
                ["BAUJAHR"] = jahr,
                ["JAHR"] = jahr,
                ["LAENGE"] = laenge,
                ["BREITE"] = breite,
                ["FLAECHE"] = flaeche,
                ["BIFAZIAL"] = bifazial > 0 ? bifazial : null,
                ["EFFIZIENZ"] = pnom > 0 && flaeche > 0 ? Math.Round(pnom.Value / (flaeche.Value * 1000.0) * 100.0, 2) : null,
                ["STC"] = pnom,
                ["PTC"] = null,
                ["PMP"] = pmp,
                ["VMP"] = vmp,
                ["IMP"] = imp,
                ["VOC"] = voc,
                ["ISC"] = isc,
                ["TNOCT"] = Zahl("NOCT"),
                ["ALPHA_ISC"] = Zahl("muISC") is double mi && isc > 0 ? Math.Round(mi / 1000.0 / isc.Value * 100.0, 4) : null,
                ["BETA_VOC"] = Zahl("muVocSpec") is double mv && voc > 0 ? Math.Round(mv / 1000.0 / voc.Value * 100.0, 4) : null,
                ["GAMMA_PMP"] = Zahl("muPmpReq"),
                ["QUELLE"] = QUELLE,
            };
        }

        /// <summary>Liest die Datei (UTF-8, sonst Latin-1, wie PAN-Dateien oft geschrieben sind).</summary>
        public static Dictionary<string, object?>? Datei(string pfad)
        {
            byte[] bytes = File.ReadAllBytes(pfad);
            string text;
            try { text = new System.Text.UTF8Encoding(false, true).GetString(bytes); }
            catch (System.Text.DecoderFallbackException) { text = System.Text.Encoding.Latin1.GetString(bytes); }
            return Lesen(text);
        }

        /// <summary>
        /// Die Zelltechnik der Datei (<c>mtSiMono</c>, <c>mtSiPoly</c>, <c>mtHIT</c>, <c>mtAmorphous</c>, <c>mtCdTe</c>,
        /// <c>mtCIS</c> …) als Wahl des Modulblatts (<c>PVM_TECHNOLOGIE_*</c>): kristallines Silizium (auch
        /// Heteroübergang) C_SI, amorphes A_SI, CdTe CDTE, CIS/CIGS CIS, jede andere Angabe SONSTIGE; leer ohne Angabe.
        /// </summary>
        internal static string Zelltechnik(string technol)
        {
            string t = technol.StartsWith("mt", StringComparison.Ordinal) ? technol.Substring(2) : technol;
            if (t.Length == 0) return "";
            if (t.StartsWith("Si", StringComparison.OrdinalIgnoreCase) || t.Equals("HIT", StringComparison.OrdinalIgnoreCase)) return "C_SI";
            if (t.Contains("Amorph", StringComparison.OrdinalIgnoreCase) || t.StartsWith("aSi", StringComparison.OrdinalIgnoreCase)) return "A_SI";
            if (t.Equals("CdTe", StringComparison.OrdinalIgnoreCase)) return "CDTE";
            if (t.StartsWith("CI", StringComparison.OrdinalIgnoreCase)) return "CIS";
            return "SONSTIGE";
        }

        private static string Feld(Dictionary<string, string> werte, string schluessel) =>
            werte.TryGetValue(schluessel, out string? w) ? w : "";
    }
}
