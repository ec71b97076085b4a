using System.Collections.Generic;
using System.Globalization;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Texte, mit denen die Warnungen der Simulation Kanäle und Klassen-Sets der Speicher
    /// nennen.
    /// </summary>
    public static class Warnkriterien
    {
        /// <summary>Der Anzeigename eines Bedarfskanals (<see cref="Kanal"/>); Heizung bei unbekanntem Index.</summary>
        public static string KanalAnzeige(int kanal)
        {
            switch (kanal)
            {
                case Kanal.BRAUCHWASSER: return "Brauchwasser";
                case Kanal.PROZESS: return "Prozesswärme";
                case Kanal.KUEHLUNG: return "Kühlung";
                default: return "Heizung";
            }
        }

        /// <summary>
        /// Die Klassen eines Sets als Anzeige, in der Folge Heizung, Brauchwasser, Prozess, Kälte,
        /// durch Komma getrennt; leer bei keinem Set oder keiner Klasse.
        /// </summary>
        public static string KlassenSetAnzeige(PufferSpCtrl.KlassenSet set)
        {
            if (set == null) return "";
            var teile = new List<string>();
            if (set.Heizung) teile.Add(KanalAnzeige(Kanal.HEIZUNG));
            if (set.Brauchwasser) teile.Add(KanalAnzeige(Kanal.BRAUCHWASSER));
            if (set.Prozess) teile.Add(KanalAnzeige(Kanal.PROZESS));
            if (set.Kaelte) teile.Add(KanalAnzeige(Kanal.KUEHLUNG));
            return string.Join(", ", teile);
        }

        /// <summary>
        /// Das Kriterium einer Kältemittelregel als Text (FGAS, GWP, HFKW; Groß- und Kleinschreibung
        /// und Ränder zählen nicht); beim GWP mit der Grenze der Regel („—“ ohne Grenze). Ein
        /// unbekanntes Kriterium steht für sich selbst, ein fehlendes ergibt leer.
        /// </summary>
        public static string KaeltemittelKriteriumText(string kriterium, double? grenze)
        {
            string k = (kriterium ?? "").Trim();
            switch (k.ToUpperInvariant())
            {
                case Kaeltemittelzulaessigkeit.FEHLT_FGAS: return Resource.SIMWARN_KAELTEMITTEL_KRIT_FGAS;
                case "HFKW": return Resource.SIMWARN_KAELTEMITTEL_KRIT_HFKW;
                case Kaeltemittelzulaessigkeit.FEHLT_GWP:
                    return string.Format(CultureInfo.CurrentCulture, Resource.SIMWARN_KAELTEMITTEL_KRIT_GWP,
                        grenze.HasValue ? grenze.Value.ToString("0.###", CultureInfo.CurrentCulture) : "—");
                default: return k;
            }
        }

        /// <summary>
        /// Die Größe, an der eine Kältemittelprüfung scheiterte (Codes FEHLT_* der
        /// <see cref="Kaeltemittelzulaessigkeit"/>), als Text; ein unbekannter Code steht für sich.
        /// </summary>
        public static string KaeltemittelFehltText(string groesse)
        {
            string g = (groesse ?? "").Trim();
            switch (g.ToUpperInvariant())
            {
                case Kaeltemittelzulaessigkeit.FEHLT_GERAETEKLASSE: return Resource.SIMWARN_KAELTEMITTEL_FEHLT_GERAETEKLASSE;
                case Kaeltemittelzulaessigkeit.FEHLT_LEISTUNG: return Resource.SIMWARN_KAELTEMITTEL_FEHLT_LEISTUNG;
                case Kaeltemittelzulaessigkeit.FEHLT_KAELTEMITTEL: return Resource.SIMWARN_KAELTEMITTEL_FEHLT_KAELTEMITTEL;
                case Kaeltemittelzulaessigkeit.FEHLT_GWP: return Resource.SIMWARN_KAELTEMITTEL_FEHLT_GWP;
                case Kaeltemittelzulaessigkeit.FEHLT_FGAS: return Resource.SIMWARN_KAELTEMITTEL_FEHLT_FGAS;
                case Kaeltemittelzulaessigkeit.FEHLT_STOFFKLASSE: return Resource.SIMWARN_KAELTEMITTEL_FEHLT_STOFFKLASSE;
                default: return g;
            }
        }

        /// <summary>
        /// Passt die Geräteart (Spalte <c>Geraeteart</c>) zu einer Sorptionsmaschine? Leer oder
        /// ABSORPTION ja; eine Art der elektrischen Kältemaschinen (Kaltwassersatz, Split, VRF …)
        /// nicht, sonst liefe die Sorptionsmaschine in der Simulation als elektrische.
        /// </summary>
        public static bool SorptionAlsElektrisch(string geraeteart)
        {
            string art = (geraeteart ?? "").Trim();
            return art.Length == 0 || string.Equals(art, "ABSORPTION", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
