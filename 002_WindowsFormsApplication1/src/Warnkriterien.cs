using System.Collections.Generic;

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
    }
}
