using System;
using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bauteilaufbauten des Katalogs (<c>Tab_Bauteilaufbau_STAMM</c>) und der Projekte
    /// (<c>Tab_Bauteilaufbau</c>) mit ihren Schichten, dazu die Texte und Vorgaben je Bauteilart.
    /// </summary>
    public partial class BauteilaufbauCtrl
    {
        public const string TABLE = "Tab_Bauteilaufbau_STAMM";
        public const string TABLE_PROJ = "Tab_Bauteilaufbau";

        /// <summary>Die größte Länge eines Aufbaunamens.</summary>
        public const int NAME_MAX = 80;

        /// <summary>Das Ergebnis eines Schreibvorgangs: Erfolg, Meldung und die ID des Aufbaus.</summary>
        public sealed record Ergebnis(bool Ok, string Meldung, int Id = 0);

        /// <summary>
        /// Der angezeigte Text einer Bauteilart; ohne Art „jede Bauteilart“, ein unbekannter Code
        /// bleibt stehen.
        /// </summary>
        public static string BauteilartText(string bauteilart)
        {
            string art = (bauteilart ?? "").Trim();
            return art.ToUpperInvariant() switch
            {
                "" => Resource.BTA_ART_JEDE,
                "AUSSENWAND" => Resource.BTA_ART_AUSSENWAND,
                "DACH" => Resource.BTA_ART_DACH,
                "BODENPLATTE" => Resource.BTA_ART_BODENPLATTE,
                "FENSTER" => Resource.BTA_ART_FENSTER,
                "TUER" => Resource.BTA_ART_TUER,
                "INNENWAND" => Resource.BTA_ART_INNENWAND,
                "DECKE" => Resource.BTA_ART_DECKE,
                "VORHANGFASSADE" => Resource.BTA_ART_VORHANGFASSADE,
                "SONSTIGES" => Resource.BTA_ART_SONSTIGES,
                _ => art
            };
        }

        /// <summary>
        /// Die Randbedingung, mit der ein Aufbau dieser Bauteilart ohne Bauteil gerechnet wird:
        /// Bodenplatte an Erdreich, Innenwand und Decke an eine Zone, alles andere an Außenluft.
        /// </summary>
        public static string RandVorgabe(string bauteilart)
        {
            string art = (bauteilart ?? "").Trim();
            if (art == "BODENPLATTE") return "ERDREICH";
            return GebaeudeZonenCtrl.LeerHeisstInnen(art) ? "ZONE" : "AUSSENLUFT";
        }

        /// <summary>Eine Schichtdicke in Metern als Millimeter.</summary>
        public static double DickeMm(double dickeM) => Math.Round(dickeM * 1000.0, 6);

        /// <summary>Eine Schichtdicke in Millimetern als Meter.</summary>
        public static double DickeM(double dickeMm) => Math.Round(dickeMm / 1000.0, 9);

        /// <summary>
        /// Ein Aufbauname, den es unter <paramref name="vorhanden"/> noch nicht gibt: der
        /// gewünschte Name selbst oder mit angehängter laufender Nummer „ (2)“, „ (3)“, …; der Name
        /// wird dafür so gekürzt, dass er 80 Zeichen nicht übersteigt. Ein leerer Name gilt als
        /// „Aufbau“.
        /// </summary>
        public static string FreierName(ISet<string> vorhanden, string name)
        {
            string basis = string.IsNullOrWhiteSpace(name) ? "Aufbau" : name.Trim();
            if (basis.Length > NAME_MAX) basis = basis.Substring(0, NAME_MAX).TrimEnd();
            if (vorhanden == null || !vorhanden.Contains(basis)) return basis;
            for (int nummer = 2; ; nummer++)
            {
                string zusatz = " (" + nummer.ToString(CultureInfo.InvariantCulture) + ")";
                string kopf = basis.Length + zusatz.Length > NAME_MAX
                    ? basis.Substring(0, NAME_MAX - zusatz.Length).TrimEnd() : basis;
                if (!vorhanden.Contains(kopf + zusatz)) return kopf + zusatz;
            }
        }
    }
}
