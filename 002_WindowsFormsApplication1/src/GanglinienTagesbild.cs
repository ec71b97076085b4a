using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;
using WindowsFormsApplication1.Zeichnung;

namespace WindowsFormsApplication1
{
   /// <summary>Ableitung des Ganglinien-Tagesbildes aus einer eingelesenen Messreihe.
   /// <para>
   /// <b>Tagesbild:</b> Menge je Tagesstunde 00–23 des ersten vollständig erfassten Tages.
   /// </para>
   /// <para>
   /// <b>Tagesreihe:</b> bei Tageswerten (Aufloesung &gt;= 1440 min) die ersten bis zu 31 Tageswerte.
   /// </para>
   /// </summary>
   internal static class GanglinienTagesbild
   {
      internal const int STUNDEN_JE_TAG = 24;
      internal const int TAGE_TAGESREIHE = 31;

      /// <summary>Einheit der Ganglinie: kWh bzw. m³ nach Messgröße.</summary>
      internal static string Einheit(ZapfMessgroesse? groesse)
      {
         if (!groesse.HasValue) return"";
         return groesse.Value == ZapfMessgroesse.Volumen ? "m³" : "kWh";
      }

      /// <summary>Erster Schritt innerhalb des ersten Tages, der um 00:00 Uhr liegt und dem noch
      /// ein voller Tag (1440/Aufloesung Schritte) folgt; -1, wenn es keinen gibt.</summary>
      internal static int ErsterVollerTag(Messreihe reihe)
      {
         // A non-positive resolution would divide by zero below, and daily or coarser steps have
         // no time of day to search.
         if (reihe == null || reihe.AufloesungMin <= 0 || reihe.AufloesungMin >= 1440) return -1;
         int sp = 1440 / reihe.AufloesungMin;
         // Only starts within the first day are tried, and each start must leave sp steps after
         // it. At 15 min, sp is 96, so starts 0–95 are checked.
         for (int start = 0; start + sp <= reihe.Schritte && start < sp; start++)
            if (reihe.Zeitpunkt(start).TimeOfDay == TimeSpan.Zero) return start;
         return -1;
      }

      /// <summary>Werte des Tagesbildes und ihr <paramref name="beginn"/>: bei Tagesauflösung die ersten
      /// bis zu 31 Tageswerte, sonst die 24 Stundensummen des ersten vollständig erfassten Tages.</summary>
      internal static double[] Werte(Messreihe reihe, out DateTime beginn)
      {
         beginn = reihe.Beginn;
         IReadOnlyList<double> werte = reihe.MengeJeSchritt;
         if (reihe.AufloesungMin >= 1440)
         {
            return werte.Take(Math.Min(TAGE_TAGESREIHE, werte.Count)).ToArray();
         }
         int erster = ErsterVollerTag(reihe);
         // Without a midnight start the profile begins at step 0, so hour 0 need not be 00:00.
         if (erster < 0) erster = 0;          // Lieferung kürzer als ein Tag
         beginn = reihe.Zeitpunkt(erster);    // 00:00 des ersten vollständigen Tages

         int schritteJeTag = 1440 / reihe.AufloesungMin;
         double[] stunden = new double[STUNDEN_JE_TAG];
         // Stops at the end of the series, so a short delivery leaves the remaining hours at zero.
         for (int i = 0; i < schritteJeTag && erster + i < werte.Count; i++)
         {
            // Integer division assigns each step to its hour. At 15 min, step 5 begins at minute
            // 75 and is added to hour 1.
            int stunde = i * reihe.AufloesungMin / 60;
            if (stunde < STUNDEN_JE_TAG) stunden[stunde] += werte[erster + i];
         }
         return stunden;
      }

      internal static GanglinienDateibild AusMessreihe(Messreihe reihe)
      {
         if (reihe == null) return GanglinienDateibild.Abgelehnt(Resource.IMPORT_PROT_DATEI_LEER);
         CultureInfo ci = CultureInfo.CurrentCulture;

         // Uses the same threshold as Werte, so axis label and probe text match the kind of values
         // returned.
         bool jahresWerte = reihe.AufloesungMin >= 1440;
         double[] werte;
         DateTime beginn;
         werte = Werte(reihe, out beginn);

         string einheit = reihe.IstVolumen ? "m³" : "kWh";
         string titel = reihe.IstVolumen ? Resource.IMPORT_ACHSE_TWW_VOLUMEN : Resource.IMPORT_ACHSE_TWW_ENERGIE;
         string xAchse = jahresWerte ? Resource.IMPORT_ACHSE_TAG_DER_REIHE : Resource.IMPORT_ACHSE_TAGESSTUNDE;

         Zeichenmodell modell = ChartRenderer.StundenprofilModell("", werte, jahresWerte ? 0 : 3, xAchse, titel, einheit);
         string zeitraum = reihe.Tage.ToString("N1", ci);
         string probe = jahresWerte
            ? string.Format(ci, Resource.IMPORT_PROBE_TAGE_TAGESREIHE, zeitraum, werte.Length.ToString("N0", ci))
            : string.Format(ci, Resource.IMPORT_PROBE_TAGE, zeitraum, beginn.ToString("d", ci));

         // The chart shows only the profile, but the full per-step series is passed on.
         return new GanglinienDateibild(modell, reihe.MengeJeSchritt.ToArray(), probe, "", einheit);
      }
   }
}
