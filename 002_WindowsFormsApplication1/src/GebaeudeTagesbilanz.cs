using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Altweg;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Rechenweg Tagesbilanz eines Gebäudes ohne Zonen (<see cref="TagesbilanzPhysik"/>): je Tag der
    /// Leitwert aus der Hülle (<see cref="TagesbilanzPhysik.SpezWaermeverlusteC"/>), der Sonnengewinn der
    /// Fenster (<see cref="TagesbilanzPhysik.SolareGewinneC"/>) und daraus die Tageslast
    /// (<see cref="TagesbilanzPhysik.TaeglHeizlastWG"/>, der Raum zieht über <see cref="Tagesbilanzzustand"/>
    /// von Tag zu Tag weiter); die Kurven des Gebäudetyps verteilen sie auf die Stunden
    /// (<see cref="TagesbilanzPhysik.StdWerte"/>).
    /// <para>
    /// Die Felder des Gebäudes gehen so ein: Flächen in m², U-Werte (<c>k_Wert_*</c>) in W/(m²K),
    /// ψ-Werte (<c>WBVK_*</c>) in W/(mK) mal ihrer Länge (<c>Abmessung_Anschluß_*</c>) in m, die Fenster Ost und
    /// West als eine Fläche (<c>awo</c>) mit dem Mittel ihrer Einstrahlung; der Luftwechsel wie im
    /// Zweiknotenmodell (<see cref="Gebaeudemodellvorgaben.WirksamerLuftwechsel(double?, double?, double?)"/>) in 1/h.
    /// Die Tageswerte des Klimas (<see cref="KlimakalenderAltweg"/>) sind Mittel der 24 Stunden: Außentemperatur in °C,
    /// Einstrahlung je Richtung in W/m²; der Sonnengewinn ist so eine mittlere Leistung des Tags, die
    /// <c>TaeglHeizlastWG</c> in den Stunden 9 bis 14 vierfach einsetzt (6 · 4 = 24).
    /// </para>
    /// <para>
    /// <c>SpezWaermeverlusteC</c> und <c>SolareGewinneC</c> geben das Hundertfache von W/K und W
    /// (<see cref="MASSSTAB"/>). Die übrigen Leistungsgrößen gehen darum im selben Maßstab in <c>TaeglHeizlastWG</c>:
    /// innere Gewinne = <c>Interne_Waermegewinne</c> [W/m²] · Nutzfläche · 100, Speicherfähigkeit =
    /// <c>Bauweise</c> [Wh/(m²K)] · Nutzfläche · 100, ohne Angabe nach der <c>Bauart</c> des Editors
    /// (<see cref="Gebaeudebauweise.BauweiseAusBauart"/>: leicht 20, schwer 50, sehr schwer 100 Wh/(m²K)). Ihr Ergebnis ist das
    /// Hundertfache der Tageswärme in Wh: geteilt durch 100 und 1000 die Tageslast in kWh. Gesamt- und Wohnfläche
    /// sind beide die Nutzfläche (Faktor 1). Die Stundenwerte sind kWh je Stunde, also mittlere kW.
    /// </para>
    /// </summary>
    internal static class GebaeudeTagesbilanz
    {
        private const int TAGE = 365;
        private const int STUNDEN_TAG = 24;

        /// <summary>Der gemeinsame Maßstab der Leistungsgrößen in <see cref="TagesbilanzPhysik"/> (siehe oben).</summary>
        private const double MASSSTAB = 100.0;

        /// <summary>
        /// Die Heizleistung je Stunde des Jahres in kW nach der Tagesbilanz. <paramref name="wochenende"/> je Tag
        /// (wie der Gebäudelauf), <paramref name="ferien"/> die wirksamen Ferien in Jahrestagen (ab 1),
        /// <paramref name="typkurven"/> die Kurven des Gebäudetyps (je Kurve 24 Stundenwerte; <c>null</c> ohne Typ).
        /// <c>null</c> für ein Gebäude mit Zonen (die Tagesbilanz kennt nur die Hülle des Gebäudes), ohne Nutzfläche
        /// oder ohne ganzes Klimajahr.
        /// </summary>
        internal static double[] Stundenwerte(ProjektGebaeudeModel g, IReadOnlyList<SolardatenModel> klima, bool[] wochenende,
            IReadOnlyList<Ferienzeitraum> ferien, double[,] typkurven)
        {
            if (g == null || g.Zonen is { Count: > 0 } || g.Nutzflaeche <= 0 || klima == null || klima.Count < TAGE * STUNDEN_TAG) return null;
            var tage = new KlimakalenderAltweg();
            for (int t = 0; t < TAGE; t++)
            {
                for (int h = t * STUNDEN_TAG; h < (t + 1) * STUNDEN_TAG; h++)
                {
                    SolardatenModel s = klima[h];
                    tage.A_Temp[t] += s.Außen_Temp / STUNDEN_TAG;
                    tage.Sol_N[t] += s.Sol_Nord / STUNDEN_TAG;
                    tage.Sol_O[t] += s.Sol_Ost / STUNDEN_TAG;
                    tage.Sol_S[t] += s.Sol_Sued / STUNDEN_TAG;
                    tage.Sol_w[t] += s.Sol_West / STUNDEN_TAG;
                }
            }

            double flaeche = g.Nutzflaeche;
            double tag = g.Raumsolltemperatur_Tag ?? GebaeudeRegelungSchema.HeizsollwertNeu(g.Wohngebaeude_Nicht_Wohngebaeude);
            double nacht = g.Raumsolltemperatur_Nachtabsenkung ?? tag;
            double we = g.Raumsolltemperatur_Wochenende ?? 0;
            double fe = g.Raumsolltemperatur_Ferien ?? 0;
            bool weWirkt = Gebaeudemodellvorgaben.WochenendsollwertWirksam(we);
            bool feWirkt = Gebaeudemodellvorgaben.FeriensollwertWirksam(fe);
            double luftwechsel = Gebaeudemodellvorgaben.WirksamerLuftwechsel(g.Luftwechselrate, g.Luftwechsel_Infiltration, g.Luftwechsel_Nutzer);
            double ostWest = (g.Fensterflaeche_Ost ?? 0) + (g.Fensterflaeche_West ?? 0);
            double fenster = (g.Fensterflaeche_Nord ?? 0) + ostWest + (g.Fensterflaeche_Sued ?? 0);
            double innere = (g.Interne_Waermegewinne ?? 0) * flaeche * MASSSTAB;
            double kapazitaet = (g.Bauweise is > 0 ? g.Bauweise.Value * flaeche
                : Gebaeudebauweise.BauweiseAusBauart(g.Bauart ?? Gebaeudebauweise.LEICHT, flaeche)) * MASSSTAB;
            double maxRaum = g.Maximaleraumtemperatur is double m && m > 0 ? m : double.PositiveInfinity;
            int wochentag0 = Math.Max(GebaeudeModellEingang.WochentagDesErstenTags(wochenende), 0);

            var zustand = new Tagesbilanzzustand();
            var tageslast = new double[TAGE];
            var ferientag = new bool[TAGE];
            for (int t = 0; t < TAGE; t++)
            {
                ferientag[t] = ferien != null && ferien.Any(z => z.Beginn <= z.Ende
                    ? t + 1 >= z.Beginn && t + 1 <= z.Ende
                    : t + 1 >= z.Beginn || t + 1 <= z.Ende);
                bool wochenendtag = wochenende != null && t < wochenende.Length && wochenende[t];
                double hs = TagesbilanzPhysik.SpezWaermeverlusteC(
                    g.k_Wert_Außenwand ?? 0, g.Flaeche_Außenwand ?? 0, g.k_Wert_Fenster ?? 0, fenster,
                    g.k_Wert_Dachflaeche ?? 0, g.Dachflaeche ?? 0, g.k_Wert_Grundflaeche ?? 0, g.Grundflaeche ?? 0,
                    g.k_Wert_Sonstiges ?? 0, g.Sonstige_Flaechen ?? 0,
                    g.WBVK_Fenster_Wand ?? 0, g.Abmessung_Anschluß_Fenster_Wand ?? 0,
                    g.WBVK_Außenwand_Kellerdecke ?? 0, g.Abmessung_Anschluß_Außenwand_Kellerdecke,
                    g.WBVK_Wand_Dach ?? 0, g.Abmessung_Anschluß_Wand_Dach ?? 0,
                    tage.A_Temp[t], flaeche, g.Raumhoehe ?? 0, luftwechsel);
                double qs = TagesbilanzPhysik.SolareGewinneC(tage.Sol_N[t], g.Fensterflaeche_Nord ?? 0, tage.Sol_w[t], tage.Sol_O[t],
                    ostWest, tage.Sol_S[t], g.Fensterflaeche_Sued ?? 0, g.Fensterdurchlassgrad);
                tageslast[t] = TagesbilanzPhysik.TaeglHeizlastWG(zustand, t + 1, weWirkt && wochenendtag ? 1 : 0, we,
                    feWirkt && ferientag[t] ? 1 : 0, fe, tag, nacht, innere, qs, hs, kapazitaet, tage.A_Temp[t], maxRaum,
                    flaeche, flaeche) / MASSSTAB / 1000.0;
                tage.TagTyp_W[t] = Tagtyp(typkurven?.GetLength(0) ?? 0, (wochentag0 + t) % 7, ferientag[t]);
            }

            int kurven = Math.Max(typkurven?.GetLength(0) ?? 0, 1);
            var tagesgang = new double[kurven * STUNDEN_TAG];
            for (int k = 0; k < kurven; k++)
            {
                double summe = 0;
                for (int h = 0; h < STUNDEN_TAG; h++) summe += typkurven == null ? 0 : typkurven[k, h];
                // Ohne Typ oder mit einer leeren Kurve (Summe 0) geht die Tageslast gleichmäßig auf die Stunden.
                for (int h = 0; h < STUNDEN_TAG; h++) tagesgang[k * STUNDEN_TAG + h] = summe > 0 ? typkurven[k, h] : 1.0;
            }
            var stunden = new double[TAGE * STUNDEN_TAG];
            TagesbilanzPhysik.StdWerte(stunden, tage.TagTyp_W, tagesgang, tageslast);
            return stunden;
        }

        /// <summary>
        /// Die Kurve (ab 1) eines Tags mit dem Wochentag <paramref name="wochentag"/> (0 = Montag … 6 = Sonntag):
        /// bei acht Kurven Montag bis Sonntag die Kurven 1 bis 7 und Ferientage die 8; bei fünf Kurven
        /// Montag 1, Dienstag bis Donnerstag 2, Freitag 3, Samstag 4, Sonntag und Ferientage 5; ohne Typ die eine
        /// gleichmäßige Kurve.
        /// </summary>
        private static int Tagtyp(int kurven, int wochentag, bool ferientag)
        {
            if (kurven >= 8) return ferientag ? 8 : wochentag + 1;
            if (kurven >= 5) return ferientag || wochentag == 6 ? 5 : wochentag == 0 ? 1 : wochentag <= 3 ? 2 : wochentag == 4 ? 3 : 4;
            return 1;
        }
    }
}
