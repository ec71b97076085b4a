using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using WindowsFormsApplication1.Zeichnung;

namespace EPOS.UI.Dialoge.Bedarf
{
    public partial class GebaeudeZeitreihenKarte
    {
        /// <summary>Speichert die gewählte Farbe einer Rolle beim Aufrufer; fehlt er, geht die Wahl über den Farbwahlkanal.</summary>
        [Parameter] public Func<Farbrolle, Farbe, Task>? FarbeSetzen { get; set; }

        /// <summary>Setzt die Farbe einer Rolle beim Aufrufer auf die Hausfarbe zurück.</summary>
        [Parameter] public Func<Farbrolle, Task>? FarbeZuruecksetzen { get; set; }

        /// <summary>
        /// Übernimmt die Ortswahl der Liste: höchstens vier Orte, jeder einmal, in der gemeldeten Reihenfolge. Eine leere
        /// Wahl ändert nichts, damit immer ein Ort gezeigt wird.
        /// </summary>
        public void OrteGewaehlt(IReadOnlyList<int> orte)
        {
            if (orte == null || orte.Count == 0) return;
            _orte = orte.Distinct().Take(4).ToList();
            // Die neuen Bilder kennen das Fenster noch nicht.
            _fensterAnwenden = true;
        }
    }
}
