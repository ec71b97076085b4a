/*
 * Fills 12-entry arrays with the first and last hour index of each month in the non-leap year
 * 2025, giving 8760 hours in all.
 */
using System;
namespace WindowsFormsApplication1.Classes.Simulation
{
   
    class Monatsgrenzen
    {
        private const int REFERENZJAHR = 2025;

        public void Monatswerte_berechnen(int[] mo_anfang, int[] mo_ende)
        {
            int st = DateTime.DaysInMonth(REFERENZJAHR, 1) * 24;
            mo_anfang[0] = 0;
            mo_ende[0] = mo_anfang[0] + st - 1;

            // Each month starts one hour after the previous one ends, e.g. January 0 to 743 and
            // February 744 to 1415.
            for (int i = 2; i <= 12; i++)
            {
                st = DateTime.DaysInMonth(REFERENZJAHR, i) * 24;
                mo_anfang[i - 1] = mo_ende[i - 2] + 1;
                mo_ende[i - 1] = mo_anfang[i - 1] + st - 1;
            }

        }

    }
}
