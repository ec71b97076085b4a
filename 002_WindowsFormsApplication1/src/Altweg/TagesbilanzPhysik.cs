/*
 * Computes hourly and daily heat figures on a 365-day, 24-hour grid. StdWerte spreads daily loads
 * over the hours using a 24-hour profile per day type and adds the result into an 8760-entry
 * hourly array. SolareGewinneC and SpezWaermeverlusteC each reduce building data to one
 * coefficient scaled by 100. TaeglHeizlastWG takes a solar gain, a loss coefficient and a capacity
 * and simulates one day hour by hour, summing the heating demand. It passes the indoor temperature
 * from one call to the next through a Tagesbilanzzustand, so days must be run in order starting
 * with day 1.
 */
using System;

namespace WindowsFormsApplication1.Altweg
{
    public static class TagesbilanzPhysik
    {
        private const int Days = 365;
        private const int HoursPerDay = 24;

        /// <summary>
        /// Precondition: tagTyp has 365 entries, each at least 1; tagesgang has 24 values per type
        /// up to the highest type; waermebedarf has 8760 entries. It always returns 0, and its
        /// results are written into waermebedarf and tagesgang in place.
        /// </summary>
        public static int StdWerte(double[] waermebedarf, int[] tagTyp, double[] tagesgang, double[] tageslast)
        {
            int maxTagTyp = 0;
            for (int i = 0; i < Days; i++)
            {
                if (maxTagTyp < tagTyp[i])
                {
                    maxTagTyp = tagTyp[i];
                }
            }

            for (int typ = 1; typ <= maxTagTyp; typ++)
            {
                double sum = 0d;
                int start = (typ - 1) * HoursPerDay;

                for (int hour = 0; hour < HoursPerDay; hour++)
                {
                    sum += tagesgang[start + hour];
                }

                // Scales each type's 24 hours so they sum to 1, so the profile only splits the
                // day's load; e.g. hourly values 2 and 6 out of a sum of 40 become 0.05 and 0.15.
                for (int hour = 0; hour < HoursPerDay; hour++)
                {
                    tagesgang[start + hour] = tagesgang[start + hour] / sum;
                }
            }

            for (int day = 0; day < Days; day++)
            {
                for (int hour = 0; hour < HoursPerDay; hour++)
                {
                    double wb = waermebedarf[day * HoursPerDay + hour];
                    int index = (tagTyp[day] - 1) * HoursPerDay + hour;
                    // Example: a tageslast of 48 and a share of 0.05 add 2.4 to that hour, on top
                    // of what waermebedarf already held.
                    double tag = tageslast[day] * tagesgang[index];
                    waermebedarf[day * HoursPerDay + hour] = tag + wb;
                }
            }

            return 0;
        }

        public static double SolareGewinneC(
            double en,
            double an,
            double ew,
            double eo,
            double awo,
            double es,
            double uAs,
            double transmissionsgrad)
        {
            // East and west are averaged into one value weighted by awo; e.g. eo 100 and ew 60
            // give 80.
            double a = (eo + ew) * 0.5;
            return (en * an + a * awo + es * uAs) * transmissionsgrad * 100d;
        }

        public static double SpezWaermeverlusteC(
            double kw,
            double aw,
            double kf,
            double af,
            double kd,
            double ad,
            double kg,
            double ag,
            double ks,
            double uAs,
            double kwb1,
            double lwb1,
            double kwb2,
            double lwb2,
            double kwb3,
            double lwb3,
            double aussenTemp,
            double wohnflaeche,
            double raumhoehe,
            double lwr)
        {
            double hT_ue = 0.83 * kw * aw + kf * af + 0.95 * kd * ad + 0.45 * kg * ag + ks * uAs;
            double hT_w = (kwb1 * lwb1 + kwb2 * lwb2 + kwb3 * lwb3) * 0.83;
            double hv;

            // Below 0 the ventilation term is scaled by 1 + 0.025 × aussenTemp, so -10 gives 0.75;
            // at or above 0 the factor is 1.
            if (aussenTemp < 0d)
            {
                hv = (aussenTemp * 0.025 + 1d) * wohnflaeche * raumhoehe * 1.2 * lwr * 0.2777777777777778;
            }
            else
            {
                hv = wohnflaeche * raumhoehe * 1.2 * lwr * 0.2777777777777778;
            }

            return (hT_ue + hT_w + hv) * 100d;
        }

        public static double TaeglHeizlastWG(
            Tagesbilanzzustand zustand,
            int day,
            int weAbsenkung,
            double weTemp,
            int ferienAbsenkung,
            double ferienTemp,
            double raumsolltempTag,
            double raumsolltempNacht,
            double innereGewinne,
            double solareGewinne,
            double spezWaermeverluste,
            double gebaeudeKapazitaet,
            double aussenTemp,
            double maxRaumtemp,
            double gesamtflaeche,
            double wohnflaeche)
        {
            double hS = spezWaermeverluste;
            double c = gebaeudeKapazitaet;
            double hges = 0d;

            if (zustand == null) throw new ArgumentNullException("zustand");

            // Day 1 starts from the night setpoint; later days continue from the temperature the
            // previous call left in zustand.
            double ti0 = (day == 1) ? raumsolltempNacht : zustand.Vortemperatur;

            for (int hour = 1; hour <= HoursPerDay; hour++)
            {
                double ts;

                // Precedence: the holiday reduction beats the weekend reduction; otherwise hours 7
                // to 22 use the day setpoint and all other hours use the night setpoint.
                if (weAbsenkung != 0 && ferienAbsenkung == 0)
                {
                    ts = weTemp;
                }
                else if (ferienAbsenkung != 0)
                {
                    ts = ferienTemp;
                }
                else if (hour >= 7 && hour <= 22)
                {
                    ts = raumsolltempTag;
                }
                else
                {
                    ts = raumsolltempNacht;
                }

                double hg;

                // No heating is needed when the indoor temperature is already above the setpoint;
                // such hours add nothing to hges.
                if (ts < ti0)
                {
                    hg = 0d;
                }
                else
                {
                    // Demand is the loss at the current indoor temperature plus the energy to lift
                    // it to the setpoint through c, minus internal gains, minus four times the
                    // solar gain in hours 9 to 14, and it is floored at 0. E.g. ti0 18, aussenTemp
                    // 0, hS 2, ts 20, c 10 and gains 5 give 36 + 20 - 5 = 51.
                    hg = (ti0 - aussenTemp) * hS + (ts - ti0) * c - innereGewinne;

                    if (hour > 8 && hour < 15)
                    {
                        hg -= 4d * solareGewinne;
                    }

                    if (hg < 0d)
                    {
                        hg = 0d;
                    }

                    hges += hg;
                }

                // The new indoor temperature blends ti0 with the balance of gains, outdoor
                // coupling and heating, weighted by Plattformrundung.Exp(-hS / c); solar counts
                // only in hours 9 to 14, the same window as in the demand step.
                double e1 = 1d - Plattformrundung.Exp(-hS / c);
                int sun = (hour > 8 && hour < 15) ? 1 : 0;
                double tiIntermediate = e1 * (4d * solareGewinne * sun + hS * aussenTemp + innereGewinne + hg) / hS;
                double ti = Plattformrundung.Exp(-hS / c) * ti0 + tiIntermediate;

                // The cap applies before the temperature is carried into the next hour.
                if (ti > maxRaumtemp)
                {
                    ti = maxRaumtemp;
                }

                ti0 = ti;
            }

            zustand.Vortemperatur = ti0;

            // The summed daily demand is scaled by gesamtflaeche / wohnflaeche.
            return hges * gesamtflaeche / wohnflaeche;
        }
    }

    /// <summary>
    /// Holds the indoor temperature at the end of the last simulated day; only code in this
    /// assembly can set it.
    /// </summary>
    public sealed class Tagesbilanzzustand
    {
        public double Vortemperatur { get; internal set; }

        /// <summary>
        /// Sets the temperature back to 0; TaeglHeizlastWG ignores this value for day 1 anyway.
        /// </summary>
        public void ResetState()
        {
            Vortemperatur = 0d;
        }
    }
}
