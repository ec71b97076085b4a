using System;
using System.Globalization;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Risiko-Modul der Wirtschaftlichkeitsparameter: Art „Zins“ schlägt einen Zinszuschlag
    /// auf den Kalkulationszins, Art „Abzug“ setzt einen erwarteten Verlust
    /// (Verlust × Eintrittswahrscheinlichkeit) an; ohne Art bleibt das Risiko aus.
    /// </summary>
    public static class RisikoModul
    {
        /// <summary>Der Zinszuschlag in Prozentpunkten; 0 außer bei Art „Zins“ mit gepflegtem Zuschlag.</summary>
        public static double Zinszuschlag(WirtschaftlichkeitParameter p)
        {
            if (p == null || Risikoart.Normiert(p.RisikoArt) != Risikoart.ZINS) return 0.0;
            double z = p.RisikoZinszuschlag ?? 0.0;
            return z > 0.0 ? z : 0.0;
        }

        /// <summary>Der erwartete Verlust in € (Verlust × Wahrscheinlichkeit in %); 0 außer bei Art „Abzug“.</summary>
        public static double ErwarteterVerlust(WirtschaftlichkeitParameter p)
        {
            if (p == null || Risikoart.Normiert(p.RisikoArt) != Risikoart.ABZUG) return 0.0;
            double verlust = p.RisikoVerlust ?? 0.0;
            double wahrscheinlichkeit = p.RisikoWahrscheinlichkeit ?? 0.0;
            if (verlust <= 0.0 || wahrscheinlichkeit <= 0.0) return 0.0;
            return verlust * wahrscheinlichkeit / 100.0;
        }

        /// <summary>Der Zusatz zum Nachweis der Eingabewerte; leer ohne wirksames Risiko.</summary>
        public static string Nachweis(WirtschaftlichkeitParameter p, CultureInfo kultur)
        {
            string kurz = Kurztext(p, kultur);
            return kurz.Length == 0 ? "" : string.Format(kultur, Text("WIRT_RISIKO_NACHWEIS", kultur, " · Risiko: {0}"), kurz);
        }

        /// <summary>Die Herleitung des Risikos als Zeile unter der Risikogruppe.</summary>
        public static string Herleitung(WirtschaftlichkeitParameter p, CultureInfo kultur)
        {
            string art = p == null ? null : Risikoart.Normiert(p.RisikoArt);
            if (art == Risikoart.ZINS && Zinszuschlag(p) > 0.0)
            {
                return string.Format(kultur, Text("WIRT_RISIKO_HERLEITUNG_ZINS", kultur, "i* = i + z = {0} % + {1} % = {2} %"),
                    p.Zinssatz.ToString("N1", kultur), Zinszuschlag(p).ToString("N1", kultur),
                    (p.Zinssatz + Zinszuschlag(p)).ToString("N1", kultur));
            }
            if (art == Risikoart.ABZUG && ErwarteterVerlust(p) > 0.0)
            {
                return string.Format(kultur, Text("WIRT_RISIKO_HERLEITUNG_ABZUG", kultur, "Erwarteter Verlust = {0} € × {1} % = {2} €"),
                    (p.RisikoVerlust ?? 0.0).ToString("N0", kultur), (p.RisikoWahrscheinlichkeit ?? 0.0).ToString("N1", kultur),
                    ErwarteterVerlust(p).ToString("N0", kultur));
            }
            return Text("WIRT_RISIKO_HERLEITUNG_AUS", kultur, "Kein Risiko angesetzt.");
        }

        private static string Kurztext(WirtschaftlichkeitParameter p, CultureInfo kultur)
        {
            if (Zinszuschlag(p) > 0.0)
                return string.Format(kultur, Text("WIRT_RISIKO_KURZ_ZINS", kultur, "Zinszuschlag {0} %"), Zinszuschlag(p).ToString("N1", kultur));
            if (ErwarteterVerlust(p) > 0.0)
                return string.Format(kultur, Text("WIRT_RISIKO_KURZ_ABZUG", kultur, "Abzug {0} €"), ErwarteterVerlust(p).ToString("N0", kultur));
            return "";
        }

        /// <summary>Der Text zum Schlüssel; fehlt er oder gleicht er dem Schlüssel, der deutsche Rückfall.</summary>
        private static string Text(string schluessel, CultureInfo kultur, string rueckfall)
        {
            string t = null;
            try { t = MyResource.Resource.ResourceManager.GetString(schluessel, kultur); }
            catch { }
            return !string.IsNullOrEmpty(t) && t != schluessel ? t : rueckfall;
        }
    }
}
