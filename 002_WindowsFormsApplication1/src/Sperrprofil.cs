using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

#nullable disable
namespace WindowsFormsApplication1
{
    /// <summary>
    /// Das Sperrprofil eines Erzeugers über das Jahr: die Stunden, in denen der Verdichter
    /// gesperrt ist, aus den Sperrfenstern der Woche oder aus der einfachen Sperrzeit (Von/Bis je Tag).
    /// </summary>
    public sealed class Sperrprofil
    {
        /// <summary>Stunden des Jahres.</summary>
        public const int STUNDEN = 8760;

        /// <summary>Die Tabelle der Sperrfenster je Energieanlage.</summary>
        public const string TABELLE = "Tab_Sperrfenster";

        private Sperrprofil(bool[] verdichter)
        {
            Verdichter = verdichter;
            foreach (bool b in verdichter) if (b) GesperrteStunden++;
        }

        /// <summary>Je Stunde des Jahres: der Verdichter ist gesperrt.</summary>
        public bool[] Verdichter { get; }

        /// <summary>Zahl der gesperrten Stunden.</summary>
        public int GesperrteStunden { get; }

        /// <summary>Die Stunde ist gesperrt; außerhalb des Jahres nie.</summary>
        public bool Gesperrt(int stunde) => stunde >= 0 && stunde < STUNDEN && Verdichter[stunde];

        /// <summary>Die Sperrfenster der Energieanlage nach ihrer Reihenfolge; leer ohne Tabelle.</summary>
        public static List<Sperrfenster> Lesen(int idAnlage)
        {
            var liste = new List<Sperrfenster>();
            if (idAnlage <= 0 || !DataRepository.DatenbankVorhanden() || !DataRepository.TabelleVorhanden(TABELLE)) return liste;
            DataTable dt = DataRepository.GetDataTable(
                "SELECT \"ID\", \"VonH\", \"DauerH\", \"Reihenfolge\", \"Wochentage\", \"HeizstabGesperrt\" FROM \"Tab_Sperrfenster\" "
                + "WHERE \"ID_Energieanlage\" = ? ORDER BY \"Reihenfolge\", \"ID\"", new DbParam("?", idAnlage));
            foreach (DataRow r in dt.Rows)
                liste.Add(new Sperrfenster
                {
                    ID = Ganz(r[0], 0),
                    VonH = Zahl(r[1]),
                    DauerH = Zahl(r[2]),
                    Reihenfolge = Ganz(r[3], 0),
                    Wochentage = Ganz(r[4], 127),
                    HeizstabGesperrt = Ganz(r[5], 1) != 0,
                });
            return liste;
        }

        /// <summary>
        /// Das Profil: mit Sperrfenstern sperrt jedes an den Tagen seiner Wochentage ab Beginn für
        /// seine Dauer (angebrochene Stunden ganz, über Mitternacht weiter); ohne Fenster, bei
        /// gesetzter Sperrung, täglich die Stunden von <paramref name="von"/> bis vor
        /// <paramref name="bis"/> (über Mitternacht, wenn Bis vor Von liegt). Der Wochentag des
        /// 1. Januar ist <paramref name="wochentag"/> (0 = Montag).
        /// </summary>
        public static Sperrprofil Bilden(bool sperrung, int von, int bis, IReadOnlyList<Sperrfenster> fenster, int wochentag)
        {
            var gesperrt = new bool[STUNDEN];
            int wt = ((wochentag % 7) + 7) % 7;
            if (fenster != null && fenster.Count > 0)
            {
                for (int tag = 0; tag < STUNDEN / 24; tag++)
                    foreach (Sperrfenster f in fenster)
                    {
                        if (f == null || !(f.DauerH > 0) || !f.GiltAm((wt + tag) % 7)) continue;
                        double beginn = tag * 24 + f.VonH;
                        int erste = (int)Math.Floor(beginn);
                        int letzte = (int)Math.Ceiling(beginn + f.DauerH);
                        for (int h = erste; h < letzte; h++) gesperrt[((h % STUNDEN) + STUNDEN) % STUNDEN] = true;
                    }
            }
            else if (sperrung)
            {
                int a = ((von % 24) + 24) % 24, b = ((bis % 24) + 24) % 24;
                for (int h = 0; h < STUNDEN; h++)
                {
                    int s = h % 24;
                    gesperrt[h] = a < b ? s >= a && s < b : a > b && (s >= a || s < b);
                }
            }
            return new Sperrprofil(gesperrt);
        }

        private static int Ganz(object w, int leer) => w == null || w is DBNull ? leer : Convert.ToInt32(w, CultureInfo.InvariantCulture);

        private static double Zahl(object w) => w == null || w is DBNull ? 0d : Convert.ToDouble(w, CultureInfo.InvariantCulture);
    }
}
