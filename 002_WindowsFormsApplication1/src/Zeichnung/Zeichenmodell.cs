using System.Collections.Generic;

namespace WindowsFormsApplication1.Zeichnung
{
    /// <summary>Ein Zeichenziel: nimmt die Befehle der Zeichenschicht auf.</summary>
    public interface IZeichenziel
    {
        void Fuege(Zeichenbefehl befehl);
    }

    /// <summary>
    /// Rasterunabhängiges Zeichenmodell: die Größe der Fläche in Pixel
    /// und die Befehle in Weltkoordinaten.
    /// </summary>
    public sealed class Zeichenmodell : IZeichenziel
    {
        private readonly List<Zeichenbefehl> _befehle = new List<Zeichenbefehl>();

        /// <summary>Der Rahmen des Eintrags.</summary>
        public Zeichenflaeche Flaeche { get; set; }

        private readonly List<Datenreihe> _reihen = new List<Datenreihe>();

        /// <summary>Satz 9: die Datenreihen.</summary>
        public IReadOnlyList<Datenreihe> Reihen => _reihen;

        /// <summary>Satz 9/12: die angeforderte Form der Darstellung.</summary>
        public Darstellung Darstellung { get; set; }

        /// <summary>Satz 8: die Tagesstundentafel.</summary>
        public Tagesstundentafel Tafel { get; set; }

        public int Breite { get; }
        public int Hoehe { get; }
        public Farbton Hintergrund { get; }

        public IReadOnlyList<Zeichenbefehl> Befehle => _befehle;

        public float Schriftmassstab { get; set; } = 1;

        /// <summary>Die x-Achse eines Bildes mit eigenen x-Werten: ihr Titel und ihre Einheit (für die CSV der Werte); leer sonst.</summary>
        public string XTitel { get; set; } = "";
        public string XEinheit { get; set; } = "";

        public Zeichenmodell(int breite, int hoehe, Farbton hintergrund)
        {
            Breite = breite;
            Hoehe = hoehe;
            Hintergrund = hintergrund;
        }

        public void Fuege(Zeichenbefehl befehl)
        {
            // Null is dropped, so Befehle never holds null entries.
            if (befehl != null) _befehle.Add(befehl);
        }

        public void FuegeReihe(Datenreihe reihe)
        {
            // Null is dropped. Gleicht calls Gleicht on every series and needs that.
            if (reihe != null) _reihen.Add(reihe);
        }

        /// <summary>Inhaltsgleichheit zweier Zeichenmodelle.</summary>
        public bool Gleicht(Zeichenmodell? andere)
        {
            // Order counts: the same commands or series in a different order are unequal.
            // Darstellung and Schriftmassstab are not compared.
            if (andere == null) return false;
            if (Breite != andere.Breite || Hoehe != andere.Hoehe) return false;
            if (!Equals(Hintergrund, andere.Hintergrund)) return false;
            if (!Equals(Flaeche, andere.Flaeche)) return false;
            if (_befehle.Count != andere._befehle.Count) return false;
            for (int i = 0; i < _befehle.Count; i++)
            {
                // The static Equals also accepts a null entry on either side.
                if (!Equals(_befehle[i], andere._befehle[i])) return false;
            }
            if (_reihen.Count != andere._reihen.Count) return false;
            for (int i = 0; i < _reihen.Count; i++)
            {
                if (!_reihen[i].Gleicht(andere._reihen[i])) return false;
            }
            // Two models without a table are equal on this point. Only one having a table makes
            // them unequal.
            if ((Tafel == null) != (andere.Tafel == null)) return false;
            if (Tafel != null && !Tafel.Gleicht(andere.Tafel)) return false;
            return true;
        }
    }
}
