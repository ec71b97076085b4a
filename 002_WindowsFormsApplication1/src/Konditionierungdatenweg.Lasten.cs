using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;

namespace WindowsFormsApplication1
{
    public static partial class Konditionierungdatenweg
    {
        /// <summary>
        /// Die inneren Lasten eines Stands der Eingaben für die Zone <paramref name="zone"/>, ohne Zone für das
        /// Gebäude: die Personenzahl aus Nutzfläche durch Fläche je Nutzer des Gebäudes (ohne sie die des Nutzungsprofils), die Wärme je Person
        /// aus dem Profil (ohne Angabe 70 W), der Nennwert der Personen und der Geräte aus ihrer Nennwertzelle
        /// (W), ohne sie Personenzahl mal Wärme je Person bzw. Geräteleistung des Profils (W/m²) mal Nutzfläche;
        /// die Jahresmittel als Nennwert mal mittlerem Anteil der Stunden im Jahr (<see cref="Mittelanteil"/>).
        /// Eine Zone nimmt eine Größe ohne eigene Spalte vom Gebäude; ohne Konditionierung gelten die Zellen als leer.
        /// </summary>
        public static KonditionierungLasten Lasten(KonditionierungStand stand, long? zone, Gemeinjahrkalender raster)
        {
            KonditionierungDaten? daten = zone is long z ? stand.Zonen.GetValueOrDefault(z) ?? stand.Gebaeude : stand.Gebaeude;
            KonditionierungSpalte? Spalte(KonditionierungGroesse g) =>
                daten?.Spalte(g) ?? (zone != null ? stand.Gebaeude?.Spalte(g) : null);
            var (flaeche, profilname) = zone is long id
                ? stand.Zonenangaben.GetValueOrDefault(id)
                : (stand.Nutzflaeche, stand.Profil);
            Raumnutzungsprofil? profil = Nutzungsprofil(profilname);
            double jePerson = profil?.Personen_Waerme ?? ZonenplanCtrl.PERSONEN_WAERME_VORGABE_W;
            double? jeFlaeche = stand.FlaecheJePerson ?? profil?.Personen_Flaeche;
            double? personen = flaeche > 0 && jeFlaeche > 0 ? flaeche / jeFlaeche : null;
            KonditionierungSpalte? p = Spalte(KonditionierungGroesse.Personen), g = Spalte(KonditionierungGroesse.Geraete);
            double personenNenn = Nennwert(p) ?? personen * jePerson ?? 0;
            double geraeteNenn = Nennwert(g) ?? (flaeche > 0 ? profil?.Geraete_Leistung * flaeche : null) ?? 0;
            IReadOnlyList<int> wochenende = daten?.Wochenendtage ?? stand.Gebaeude?.Wochenendtage ?? new[] { 5, 6 };
            return new KonditionierungLasten(personen, jePerson, personenNenn, personenNenn * Mittelanteil(p, wochenende, raster),
                geraeteNenn, geraeteNenn * Mittelanteil(g, wochenende, raster), flaeche);
        }

        /// <summary>Der Wert der Nennwertzelle, wenn sie einen trägt und nicht aus ist.</summary>
        private static double? Nennwert(KonditionierungSpalte? s) =>
            s?.Nennwert is { Aus: false, Wert: double w } && !double.IsNaN(w) ? w : null;

        /// <summary>
        /// Der mittlere Anteil (0–1) einer Last über die Stunden des Jahres: aus dem angelegten Kalender
        /// (<see cref="Jahreswerte"/>), sonst aus den Zellen (an den Wochenendtagen der Wert des Wochenendes,
        /// im Nachtfenster der der Nacht, sonst der Tag; Nacht und Wochenende ohne Wert wie der Tag, ohne Tag
        /// 100 %); Anteile stehen in %, Stunden „aus“ zählen 0.
        /// </summary>
        private static double Mittelanteil(KonditionierungSpalte? s, IReadOnlyList<int> wochenende, Gemeinjahrkalender raster)
        {
            if (s == null) return 1;
            double[] werte;
            if (s.Kalender.Zustand == KonditionierungZustand.Angelegt)
                werte = Jahreswerte(s.Kalender, raster);
            else
            {
                double Anteil(KonditionierungZelle c, double sonst) => c.Aus ? 0 : c.Wert ?? sonst;
                double tag = Anteil(s.Tag, 100), nacht = Anteil(s.Nacht, tag), frei = Anteil(s.Wochenende, tag);
                werte = new double[365 * 24];
                for (int i = 0; i < werte.Length; i++)
                {
                    int h = i % 24, wochentag = (raster.W0 + i / 24) % 7;
                    bool imFenster = s.Nacht.Von is int von && s.Nacht.Bis is int bis
                        && (von < bis ? h >= von && h < bis : h >= von || h < bis);
                    werte[i] = wochenende.Contains(wochentag) ? frei : imFenster ? nacht : tag;
                }
            }
            return werte.Sum(w => double.IsNaN(w) ? 0 : w) / werte.Length / 100;
        }

        /// <summary>Das Nutzungsprofil mit dem Bezeichner aus <c>Tab_Raumnutzungsprofil</c>; null ohne Namen oder Treffer.</summary>
        private static Raumnutzungsprofil? Nutzungsprofil(string? name)
        {
            if (string.IsNullOrWhiteSpace(name) || !DataRepository.TabelleVorhanden(RaumnutzungCtrl.TAB_PROFIL)) return null;
            DataTable t = DataRepository.GetDataTable("SELECT * FROM \"Tab_Raumnutzungsprofil\" WHERE \"Bezeichner\" = ?",
                new DbParam("?", name.Trim()));
            return t.Rows.Count == 0 ? null : Profilsatz(t.Rows[0]);
        }
    }
}
