using System;
using System.Collections.Generic;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Simulation der Bedarfsseite (Knopf der Leiste): das Stundenprofil der genannten Profile des
    /// Projekts mit dem Stand der Seite, gezeigt im Bedarfsergebnis (<see cref="BedarfErgebnisDialog"/>).
    /// Der Kältebedarf rechnet je Profil die Vorschau des Kerns (<see cref="BedarfsVorschauCtrl"/>), die
    /// übrigen Arten verteilen die Jahressumme wie der Simulationslauf nach Monats- und Wochenprofil ihrer
    /// Projektkopie (<see cref="SimulationControl.Profilverteilen"/>); beim Brauchwasser kommen auf dem Weg des
    /// Zapfprofils die Zonen dazu (<see cref="TwwZonenbedarf"/>). Vor dem Lauf sichert die Seite im
    /// Assistenten den eingegebenen Verbrauchswert in den Zuordnungen des Profils.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ergänzt die Gaben der Bedarfsseite um Simulieren, ihre Meldung und das Sichern der Summe.</summary>
        private static void BedarfssimulationGaben(BedarfsArt art, int idProjekt, List<BedarfsProfilZeile> zeilen, Dictionary<string, object> gaben)
        {
            var meldungen = new List<string>();
            gaben[nameof(BedarfsProfileDialog.Simulieren)] = (Func<IReadOnlyList<string>, IReadOnlyDictionary<string, object>>)(namen =>
            {
                meldungen.Clear();
                return Bedarfssimulation(art, idProjekt, zeilen, namen, meldungen)!;
            });
            gaben[nameof(BedarfsProfileDialog.SimulationMeldung)] = (Func<string>)(() => string.Join(" ", meldungen));
            gaben[nameof(BedarfsProfileDialog.ProjektGespeichert)] = (Func<bool>)(() => KopfLesen(idProjekt) != null);
            gaben[nameof(BedarfsProfileDialog.SummeSichern)] = (Action<string, double>)((name, mwh) => BedarfssummeSichern(art, idProjekt, name, mwh));
        }

        /// <summary>
        /// Das Bedarfsergebnis der Profile <paramref name="namen"/> (je Name eine Art; ein Name, der mehrfach
        /// steht, zählt einmal): die Summen der Zeilen der Seite, beim Kältebedarf auch ihr Arbeitsstand.
        /// <c>null</c>, wenn kein Profil rechnet; die Gründe stehen in <paramref name="meldungen"/>.
        /// </summary>
        internal static IReadOnlyDictionary<string, object>? Bedarfssimulation(BedarfsArt art, int idProjekt, IReadOnlyList<BedarfsProfilZeile> zeilen,
            IReadOnlyList<string> namen, List<string> meldungen)
        {
            var arten = new List<Simulationsbilder.Jahresreihe>();
            var (kopie, typKopie, _, bezug) = BedarfStammCtrl.ProjektTabellen(art);
            var tabellen = new Bedarfsprofilkopie.Tabellen(kopie, typKopie, bezug);
            var grafik = zeilen.Where(z => !string.IsNullOrEmpty(z.Name)).Select(Grafikzeile).ToList();
            var summen = new Dictionary<string, double>(StringComparer.Ordinal);
            var staende = new Dictionary<string, ProfilArbeitsstand>(StringComparer.Ordinal);
            foreach (Kaeltegrafikzeile g in grafik)
            {
                summen[g.Name] = g.SummeMwh;
                staende[g.Name] = KaelteprofilgrafikCtrl.Arbeitsstand(g);
            }
            foreach (string name in (namen ?? Array.Empty<string>()).Where(n => !string.IsNullOrEmpty(n)).Distinct(StringComparer.Ordinal))
            {
                double[]? reihe = null;
                if (art == BedarfsArt.Kaelte)
                {
                    var v = BedarfsVorschauCtrl.ProjektVorschau(art, idProjekt, new[] { name }, meldungen, summen, staende);
                    reihe = v.Erfolgreich ? v.KaelteStunde : null;
                }
                else if (zeilen.FirstOrDefault(z => z.Name == name) is { } zeile)
                {
                    reihe = new double[8760];
                    SimulationControl.Profilverteilen(zeilen.Where(z => z.Name == name).Sum(z => z.Summe) * 1000.0,
                        Bedarfsprofilkopie.Monate(tabellen, zeile.IdStamm, idProjekt), Bedarfsprofilkopie.Woche(tabellen, zeile.IdStamm, idProjekt), reihe, Konditionierungdatenweg.Raster(idProjekt).W0);
                }
                else meldungen.Add(name + ": " + Resource.BPF_MSG_KEINE_ZEILE);
                if (reihe != null) arten.Add(new Simulationsbilder.Jahresreihe(name, reihe, Bedarfsrolle(art)));
            }
            // Auf dem Weg des Zapfprofils zählen die Zonen wie im Simulationslauf, auch ohne gewähltes Profil.
            if (art == BedarfsArt.Brauchwasser)
            {
                var zonen = new double[8760];
                TwwZonenbedarf.Addieren(idProjekt, zonen);
                if (zonen.Any(w => w > 0)) arten.Add(new Simulationsbilder.Jahresreihe(Resource.BPF_TITEL_ZAPFPROFILGENERATOR, zonen, Bedarfsrolle(art)));
            }
            if (arten.Count == 0) return null;
            var gaben = BedarfErgebnisGaben(arten, art switch
            {
                BedarfsArt.Kaelte => Resource.CHART_LEGENDE_SUMME_KAELTEBEDARF,
                BedarfsArt.Stromverbraucher => Resource.CHART_LEGENDE_SUMME_STROMVERBRAUCH,
                _ => Resource.CHART_LEGENDE_SUMME_WAERMEBEDARF,
            }, KopfLesen(idProjekt)?.Name ?? "");
            gaben[nameof(BedarfErgebnisDialog.ReiterKennzahlen)] = Bedarfstext("BPF_TITEL_", art);
            return gaben;
        }

        /// <summary>Die Farbe der Bedarfsart im Bild.</summary>
        private static Zeichnung.Farbrolle Bedarfsrolle(BedarfsArt art) => art switch
        {
            BedarfsArt.Kaelte => Zeichnung.Farbrolle.KAELTE,
            BedarfsArt.Stromverbraucher => Zeichnung.Farbrolle.STROM,
            BedarfsArt.Brauchwasser => Zeichnung.Farbrolle.WARMWASSER,
            _ => Zeichnung.Farbrolle.PROZESSWAERME,
        };

        /// <summary>Schreibt die Jahressumme [MWh] in jede Zuordnung des Projekts, deren Projektkopie das Profil <paramref name="name"/> ist.</summary>
        private static void BedarfssummeSichern(BedarfsArt art, int idProjekt, string name, double mwh)
        {
            var (kopie, _, zuordnung, bezug) = BedarfStammCtrl.ProjektTabellen(art);
            if (idProjekt <= 0 || !DataRepository.TabelleVorhanden(zuordnung) || !DataRepository.TabelleVorhanden(kopie)) return;
            DataRepository.ExecuteNonQuery("UPDATE \"" + zuordnung + "\" SET \"Summe\" = ? WHERE \"ID_Projekt\" = ? AND \"" + bezug
                + "\" IN (SELECT \"ID\" FROM \"" + kopie + "\" WHERE \"Bezeichner\" = ?)",
                new DbParam("?", mwh), new DbParam("?", idProjekt), new DbParam("?", name ?? ""));
        }
    }
}
