using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WindowsFormsApplication1
{
    public partial class SimulationControl
    {
        /// <summary>Die dezentrale Kälte eines Laufs.</summary>
        internal sealed partial class Laufergebnis
        {
            /// <summary>
            /// Die Kältezeilen mit Deckung „split“ (<see cref="Kaeltesplit"/>); ihre Kälte deckt das
            /// Split-Gerät des Raumes, nicht die Kältefolge.
            /// </summary>
            public List<Kaeltesplit> KaelteDezentral = new List<Kaeltesplit>();
        }

        /// <summary>
        /// Eine Kältezeile des Projekts (<c>Z_Projekt_Kaeltebedarf</c>) oder ein Kühllastgang, deren Raum ein Split-Gerät
        /// kühlt (<see cref="Kaeltedeckung.Split"/>): je Stunde ihre Kälte [kWh] aus dem Profil der
        /// Zeile und der Strom des Geräts, die Kälte durch die Leistungszahl bei der Außentemperatur
        /// der Stunde (<see cref="Kaeltedeckung.Eer"/>). Ohne Außentemperatur gilt beim linearen Weg
        /// der Stützpunkt der höheren Temperatur, wie die Kältemaschine dann mit ihrer höchsten
        /// Rückkühltemperatur rechnet.
        /// </summary>
        internal sealed class Kaeltesplit
        {
            public int IdZuordnung;
            public string Bezeichner = "";
            public Kaeltedeckung Deckung;
            public double[] Kaelte = new double[STUNDEN_JAHR];
            public double[] Strom = new double[STUNDEN_JAHR];
            /// <summary>Woher die Zeile kommt: Kältezeile (<c>profil</c>) oder Kühllastgang (<c>lastgang</c>).</summary>
            public string Quelle = KaeltebedarfSplitAbrechnungSchema.QUELLE_PROFIL;

            /// <summary>
            /// Mit eigenem Träger und Zähler (<see cref="KaeltestromAbgrenzung.EigenerZaehler"/>) läuft
            /// der Strom des Geräts neben der Strombilanz des Laufs: er kommt ganz über seinen Zähler.
            /// </summary>
            public bool NebenDerStufenrechnung => KaeltestromAbgrenzung.EigenerZaehler(Deckung?.KuehlIdCarrier, Deckung?.EigenerZaehler);

            /// <summary>
            /// Die Split-Zeile aus der Zuordnung <paramref name="zeile"/> mit dem Stundenprofil
            /// <paramref name="profil"/> [kWh]; <c>null</c>, wenn die Zeile zentral gedeckt ist oder
            /// ihre Deckung die Prüfung nicht besteht (<see cref="Kaeltedeckung.Pruefgrund"/>): dann
            /// rechnet die Kältefolge sie wie bisher.
            /// </summary>
            internal static Kaeltesplit Aus(DataRow zeile, string name, double[] profil, IReadOnlyList<SolardatenModel> klima)
            {
                Z_ProjektKaeltebedarfModel modell = Z_ProjektKaeltebedarfCtrl.DeckungAusZeile(zeile);
                modell.Bezeichner = name;
                Kaeltedeckung d = Kaeltedeckung.AusProfilzeile(modell);
                if (!d.Split || d.Pruefgrund != null) return null;
                return Aus(d, modell.ID_Z, name, profil, klima, KaeltebedarfSplitAbrechnungSchema.QUELLE_PROFIL);
            }

            /// <summary>Die Split-Zeile der geprüften Deckung <paramref name="d"/> mit dem Stundenprofil <paramref name="profil"/> [kWh].</summary>
            internal static Kaeltesplit Aus(Kaeltedeckung d, int idZuordnung, string name, double[] profil, IReadOnlyList<SolardatenModel> klima, string quelle)
            {
                var s = new Kaeltesplit { IdZuordnung = idZuordnung, Bezeichner = name, Deckung = d, Quelle = quelle };
                for (int h = 0; h < STUNDEN_JAHR && h < profil.Length; h++)
                {
                    if (!(profil[h] > 0)) continue;
                    double eer = d.Eer(klima != null && h < klima.Count ? klima[h].Außen_Temp : double.NaN);
                    if (double.IsNaN(eer)) eer = d.Eer(double.MaxValue);
                    s.Kaelte[h] = profil[h];
                    s.Strom[h] = profil[h] / eer;
                }
                return s;
            }
        }

        /// <summary>Die Stundenreihen der Split-Zeilen zusammen: ihre Kälte und ihr Strom [kWh].</summary>
        internal const string REIHE_KAELTE_DEZENTRAL = "KAELTE:DEZENTRAL", REIHE_KAELTESTROM_DEZENTRAL = "KAELTE:DEZENTRAL:STROM";

        /// <summary>Schreibt die Kälte und den Strom der Split-Zeilen je Stunde (<see cref="REIHE_KAELTE_DEZENTRAL"/>).</summary>
        private static void KaelteDezentralReihenSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            if (e.KaelteDezentral.Count == 0) return;
            ReiheSchreiben(v, id, REIHE_KAELTE_DEZENTRAL, null, Enumerable.Range(0, STUNDEN_JAHR).Select(h => e.KaelteDezentral.Sum(s => s.Kaelte[h])).ToArray());
            ReiheSchreiben(v, id, REIHE_KAELTESTROM_DEZENTRAL, null, Enumerable.Range(0, STUNDEN_JAHR).Select(h => e.KaelteDezentral.Sum(s => s.Strom[h])).ToArray());
        }

        /// <summary>
        /// Schreibt je Split-Zeile ihre Bilanz in <c>Tab_ErgebnisKaelteDezentral</c> (Schritt
        /// <see cref="KaeltebedarfSplitAbrechnungSchema.SCHRITT"/>): Kälte und Strom, ihre Spitzen,
        /// die Jahresarbeitszahl (Kälte durch Strom), Träger und Zähler des Kältestroms und den Teil
        /// des Stroms aus dem Netz: je Stunde ihr Anteil am Strombedarf der Bilanz mal deren
        /// Netzbezug, neben der Bilanz (<see cref="Kaeltesplit.NebenDerStufenrechnung"/>) der ganze Strom.
        /// </summary>
        private static void KaelteDezentralSchreiben(DbVorgang v, int id, Laufergebnis e)
        {
            if (e.KaelteDezentral.Count == 0 || !KaeltebedarfSplitAbrechnungSchema.Vollstaendig()) return;
            foreach (Kaeltesplit s in e.KaelteDezentral)
            {
                double netz = s.NebenDerStufenrechnung ? s.Strom.Sum() : 0;
                for (int h = 0; h < STUNDEN_JAHR && e.Strom != null && !s.NebenDerStufenrechnung; h++)
                    if (e.Strom.Bedarf[h] > 0) netz += s.Strom[h] * Math.Min(1, e.Strom.Netzbezug[h] / e.Strom.Bedarf[h]);
                double kaelte = Mwh(s.Kaelte), strom = Mwh(s.Strom);
                v.Ausfuehren(
                    "INSERT INTO \"" + KaeltebedarfSplitAbrechnungSchema.TAB_ERGEBNIS + "\" (\"ID_Ergebnis\", \"Quelle\", \"ID_Zuordnung\", \"Bezeichner\", "
                    + "\"Kaelte_MWh\", \"Strom_MWh\", \"Kaelte_Spitze_kW\", \"Jahres_EER\", \"Kaeltestrom_Netzbezug_MWh\", \"Kuehl_ID_Carrier\", "
                    + "\"Kuehl_EigenerZaehler\", \"Stromspitze_kW\") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new DbParam("@e", id), new DbParam("@q", s.Quelle), new DbParam("@z", s.IdZuordnung),
                    new DbParam("@b", s.Bezeichner), new DbParam("@k", kaelte), new DbParam("@s", strom), new DbParam("@ks", s.Kaelte.Max()),
                    new DbParam("@j", strom > 0 ? kaelte / strom : (object)DBNull.Value), new DbParam("@n", netz / 1000.0),
                    new DbParam("@c", s.Deckung.KuehlIdCarrier is int c && c > 0 ? c : (object)DBNull.Value),
                    new DbParam("@ez", s.Deckung.EigenerZaehler ? 1 : 0), new DbParam("@ss", s.Strom.Max()));
            }
        }
    }
}
