using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        internal sealed partial class Laufanlage
        {
            /// <summary>Die gesperrten Stunden des Jahres (<see cref="Sperrprofil"/>); <c>null</c> ohne Sperre.</summary>
            public Sperrprofil? Sperre;

            /// <summary>Der Erzeuger ist in Stunde <paramref name="h"/> gesperrt und deckt nichts.</summary>
            public bool Gesperrt(int h) => Sperre?.Gesperrt(h) == true;

            /// <summary>Das Wochenzeitprogramm der Anlage; <c>null</c> ohne gepflegtes Programm.</summary>
            public Anlagenzeitprogramm Zeitprogramm;

            /// <summary>Der Anteil der Leistung, den das Zeitprogramm in Stunde <paramref name="h"/> freigibt (ohne Programm 1).</summary>
            public double Fahrfaktor(int h) => Zeitprogramm?.Faktor(h) ?? 1d;
        }

        /// <summary>
        /// Die Sperre der Erzeuger einer Anlagenzeile aus ihren Sperrfenstern (<c>Tab_Sperrfenster</c>)
        /// oder, ohne Fenster, aus der einfachen Sperrzeit (<c>Sperrung</c>, täglich von
        /// <c>Sperrzeit_von</c> bis vor <c>Sperrzeit_bis</c>), gebildet von <see cref="Sperrprofil.Bilden"/>.
        /// Der Heizstab ist nur in den Fenstern mitgesperrt, die ihn sperren
        /// (<see cref="Sperrfenster.HeizstabGesperrt"/>); die einfache Sperrzeit gilt wie ein Fenster
        /// mit der Vorgabe, also auch für ihn. Ihr Wochenzeitprogramm (Schritt 494) begrenzt die Leistung jeder Stunde
        /// (<see cref="Laufanlage.Fahrfaktor"/>). Die Woche liegt im Kalenderraster des Projekts
        /// (<see cref="Konditionierungdatenweg.Raster"/>) wie die Wochenprofile des Laufs.
        /// </summary>
        private static void SperreLesen(DataRow r, int id, List<Laufanlage> liste)
        {
            int wochentag0 = Konditionierungdatenweg.Raster(StilleDb.Zahl(StilleDb.Feld(r, "ID_Projekt"))).W0;
            Anlagenzeitprogramm programm = Anlagenzeitprogramm.Lesen(StilleDb.Text(StilleDb.Feld(r, "Zeitprogramm")), StilleDb.Text(StilleDb.Feld(r, "Bezeichner")), wochentag0);
            if (programm.Gepflegt) foreach (Laufanlage a in liste.Where(a => a.IdAnlage == id)) a.Zeitprogramm = programm;
            List<Sperrfenster> fenster = Sperrprofil.Lesen(id);
            bool sperrung = StilleDb.Zahl(StilleDb.Feld(r, "Sperrung")) != 0
                && StilleDb.Feld(r, "Sperrzeit_von") != null && StilleDb.Feld(r, "Sperrzeit_bis") != null;
            if (!sperrung && fenster.Count == 0) return;
            int von = StilleDb.Zahl(StilleDb.Feld(r, "Sperrzeit_von")), bis = StilleDb.Zahl(StilleDb.Feld(r, "Sperrzeit_bis"));
            Sperrprofil erzeuger = Sperrprofil.Bilden(sperrung, von, bis, fenster, wochentag0);
            Sperrprofil stab = fenster.Count == 0 ? erzeuger
                : Sperrprofil.Bilden(false, von, bis, fenster.Where(f => f.HeizstabGesperrt).ToList(), wochentag0);
            foreach (Laufanlage a in liste.Where(a => a.IdAnlage == id))
                a.Sperre = a.Schluessel == "HEIZSTAB" ? stab : erzeuger;
        }

        /// <summary>Sperre und Wochenzeitprogramm eines Kälteerzeugers aus seiner Anlage wie bei den Wärmeerzeugern.</summary>
        private static void SperreLesen(Kaeltelauf k)
        {
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?", new DbParam("@id", k.IdAnlage));
            if (t.Rows.Count == 0) return;
            var a = new List<Laufanlage> { new Laufanlage { IdAnlage = k.IdAnlage } };
            SperreLesen(t.Rows[0], k.IdAnlage, a);
            (k.Sperre, k.Zeitprogramm) = (a[0].Sperre, a[0].Zeitprogramm);
        }
    }
}
