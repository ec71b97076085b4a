using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1
{
    public sealed partial class Raumnutzungsprofil
    {
        /// <summary>Die Nummer des Profils in der Datenbank; 0 bei einem noch nicht gespeicherten Profil.</summary>
        public long Id { get; set; }

        /// <summary>
        /// Eine Kopie mit eigenen Listen: Vorgabezeilen werden einzeln kopiert, so dass eine Änderung
        /// der Kopie das Original nicht berührt.
        /// </summary>
        public Raumnutzungsprofil Kopie()
        {
            var kopie = (Raumnutzungsprofil)MemberwiseClone();
            kopie.Zeilen = Zeilen?.Select(z => z == null ? null : new Vorgabezeile
            {
                Groesse = z.Groesse,
                Zeile = z.Zeile,
                Wert = z.Wert,
                Aus = z.Aus,
                Von = z.Von,
                Bis = z.Bis,
                BedingtK = z.BedingtK,
                HeizsollwertBedingung = z.HeizsollwertBedingung
            }).ToList();
            kopie.Stunden = Stunden == null ? null : new List<Raumnutzungsstunden>(Stunden);
            return kopie;
        }
    }
}
