using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Seiten.Simulation;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die dezentrale Kälte des Projekts: die Deckung einer Kältebedarfszeile
    /// (<c>Z_Projekt_Kaeltebedarf</c>, Schritt <see cref="KaeltebedarfDeckungSchema.SCHRITT"/>) liest
    /// und schreibt die Bedarfsseite der Kälte; Zeilen mit Deckung „split“ füllen die dezentrale Tabelle
    /// des Kältebereichs der Simulationskonfiguration, deren „Bearbeiten“ den Kältebedarf des Projekts öffnet.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        private const string DECKUNG_SPALTEN = "\"Deckung\", \"EerWeg\", \"Eer1\", \"Taussen1\", \"Eer2\", \"Taussen2\", \"Kuehl_CarrierId\", \"Kuehl_EigenerZaehler\"";

        /// <summary>Die Deckung der Zeilen aus ihrer Zuordnung; ohne die Spalten bleibt sie <c>null</c> (die Seite zeigt keine).</summary>
        private static void KaeltedeckungLesen(int idProjekt, List<BedarfsProfilZeile> zeilen)
        {
            if (zeilen.Count == 0 || !KaeltebedarfDeckungSchema.Vollstaendig()) return;
            var modelle = Kaeltedeckungszeilen(idProjekt).ToDictionary(t => t.Modell.ID_Z, t => t.Modell);
            foreach (BedarfsProfilZeile z in zeilen)
                if (modelle.TryGetValue(z.IdZ, out var m)) z.Deckung = DeckungsartDaten.Aus(m);
        }

        /// <summary>Schreibt die Deckung der Zeilen, die eine tragen, in ihre Zuordnung.</summary>
        private static void KaeltedeckungSchreiben(int idProjekt, IEnumerable<BedarfsProfilZeile> zeilen)
        {
            if (!KaeltebedarfDeckungSchema.Vollstaendig()) return;
            using DbVorgang v = DataRepository.Vorgang();
            foreach (BedarfsProfilZeile z in zeilen.Where(z => z.Deckung != null))
            {
                var m = new Z_ProjektKaeltebedarfModel();
                z.Deckung!.InModell(m);
                v.Ausfuehren("UPDATE \"Z_Projekt_Kaeltebedarf\" SET \"Deckung\" = ?, \"EerWeg\" = ?, \"Eer1\" = ?, \"Taussen1\" = ?, \"Eer2\" = ?, \"Taussen2\" = ?, "
                    + "\"Kuehl_CarrierId\" = ?, \"Kuehl_EigenerZaehler\" = ? WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                    new DbParam("?", m.Deckung), new DbParam("?", (object?)m.EerWeg ?? DBNull.Value),
                    new DbParam("?", (object?)m.Eer1 ?? DBNull.Value), new DbParam("?", (object?)m.Taussen1 ?? DBNull.Value),
                    new DbParam("?", (object?)m.Eer2 ?? DBNull.Value), new DbParam("?", (object?)m.Taussen2 ?? DBNull.Value),
                    new DbParam("?", (object?)m.KuehlIdCarrier ?? DBNull.Value), new DbParam("?", m.KuehlEigenerZaehler ? 1 : 0),
                    new DbParam("?", z.IdZ), new DbParam("?", idProjekt));
            }
            v.Commit();
        }

        /// <summary>
        /// Die Kältearten zur Wahl der Bedarfsseite (Raum- und Prozesskälte), wo die Zuordnungen der Kälteprofile
        /// die Kälteart führen (<see cref="KaelteArtSchema.ProfilLesbar"/>), und die Kältespeicher des Projekts, an die
        /// Prozesskälte gebunden wird, wo sie die Bindung führen.
        /// </summary>
        private static void KaelteartGaben(int idProjekt, Dictionary<string, object> gaben)
        {
            if (!KaelteArtSchema.ProfilLesbar()) return;
            gaben[nameof(BedarfsProfileDialog.KaelteArten)] = (IReadOnlyList<(string, string)>)new[]
                { ("RAUM", Resource.KAELTE_ART_RAUM), (KaelteArtSchema.PROZESS, Resource.KAELTE_ART_PROZESS) };
            if (KaelteWaermeKopplungSpeicherSchema.BindungProfilLesbar())
                gaben[nameof(BedarfsProfileDialog.Kaeltespeicher)] = (IReadOnlyList<(int, string)>)Z_ProjektKaeltebedarfCtrl.WaehlbareKaeltespeicher(idProjekt)
                    .Select(k => (k.Id, k.Bezeichner)).ToList();
        }

        /// <summary>
        /// Die Kälteart der Zeilen aus ihrer Zuordnung, ohne eigene der Vorschlag ihrer Projektkopie
        /// (<see cref="KaeltebedarfsprofilVorlagenSchema.ArtVorschlag"/>), sonst Raumkälte, dazu ihr gebundener Kältespeicher.
        /// </summary>
        private static void KaelteartLesen(int idProjekt, List<BedarfsProfilZeile> zeilen)
        {
            if (zeilen.Count == 0 || !KaelteArtSchema.ProfilLesbar()) return;
            bool vorschlag = DataRepository.SpalteVorhanden(KaeltebedarfsprofilVorlagenSchema.TAB_KOPF, KaelteArtSchema.SPALTE),
                speicher = KaelteWaermeKopplungSpeicherSchema.BindungProfilLesbar();
            var jeZuordnung = zeilen.ToDictionary(z => z.IdZ);
            foreach (DataRow r in DataRepository.GetDataTable("SELECT z.\"ID\", z.\"Kaelte_Art\", " + (vorschlag ? "k.\"Kaelte_Art\"" : "NULL") + ", "
                         + (speicher ? "z.\"ID_Pufferspeicher\"" : "NULL") + " FROM \"Z_Projekt_Kaeltebedarf\" z LEFT JOIN \"Tab_Kaeltebedarf\" k ON k.\"ID\" = z.\"ID_Kaeltebedarf\" WHERE z.\"ID_Projekt\" = ?",
                         new DbParam("?", idProjekt)).Rows)
                if (jeZuordnung.TryGetValue(Ganz(r[0]), out BedarfsProfilZeile? z))
                {
                    z.KaelteArt = KaeltebedarfsprofilVorlagenSchema.ArtVorschlag(r[1]) ?? KaeltebedarfsprofilVorlagenSchema.ArtVorschlag(r[2]) ?? "RAUM";
                    z.IdKaeltespeicher = r[3] is DBNull || Ganz(r[3]) <= 0 ? null : Ganz(r[3]);
                }
        }

        /// <summary>
        /// Schreibt die Kälteart der Zeilen (ohne Wahl Raumkälte) in ihre Zuordnung, wie die Simulation sie liest, und,
        /// wo die Zuordnung die Bindung führt, den Kältespeicher der Prozesskälte (sonst keinen).
        /// </summary>
        private static void KaelteartSchreiben(int idProjekt, IEnumerable<BedarfsProfilZeile> zeilen)
        {
            if (!KaelteArtSchema.ProfilLesbar()) return;
            bool speicher = KaelteWaermeKopplungSpeicherSchema.BindungProfilLesbar();
            using DbVorgang v = DataRepository.Vorgang();
            foreach (BedarfsProfilZeile z in zeilen)
            {
                bool prozess = KaelteArtSchema.IstProzess(z.KaelteArt);
                v.Ausfuehren("UPDATE \"Z_Projekt_Kaeltebedarf\" SET \"Kaelte_Art\" = ?" + (speicher ? ", \"ID_Pufferspeicher\" = ?" : "") + " WHERE \"ID\" = ? AND \"ID_Projekt\" = ?",
                    new[] { new DbParam("?", prozess ? KaelteArtSchema.PROZESS : "RAUM") }
                        .Concat(speicher ? new[] { new DbParam("?", prozess && z.IdKaeltespeicher is int id ? id : (object)DBNull.Value) } : Array.Empty<DbParam>())
                        .Append(new DbParam("?", z.IdZ)).Append(new DbParam("?", idProjekt)).ToArray());
            }
            v.Commit();
        }

        /// <summary>Je Zuordnung das Modell der Deckung und die Summe [MWh]; leer ohne die Spalten.</summary>
        private static List<(Z_ProjektKaeltebedarfModel Modell, double? Summe)> Kaeltedeckungszeilen(int idProjekt)
        {
            var liste = new List<(Z_ProjektKaeltebedarfModel, double?)>();
            if (idProjekt <= 0 || !KaeltebedarfDeckungSchema.Vollstaendig() || !DataRepository.TabelleVorhanden("Tab_Kaeltebedarf")) return liste;
            bool art = KaelteArtSchema.ProfilLesbar();
            foreach (DataRow r in DataRepository.GetDataTable("SELECT z.\"ID\", k.\"Bezeichner\", " + (art ? "z.\"Kaelte_Art\"" : "NULL") + ", z.\"Summe\", "
                         + string.Join(", ", DECKUNG_SPALTEN.Split(", ").Select(s => "z." + s)) + " FROM \"Z_Projekt_Kaeltebedarf\" z "
                         + "LEFT JOIN \"Tab_Kaeltebedarf\" k ON k.\"ID\" = z.\"ID_Kaeltebedarf\" WHERE z.\"ID_Projekt\" = ? ORDER BY z.\"ID\"",
                         new DbParam("?", idProjekt)).Rows)
                liste.Add((new Z_ProjektKaeltebedarfModel
                {
                    ID_Z = Ganz(r[0]),
                    Bezeichner = Text(r[1]),
                    KaelteArt = Text(r[2]).Length > 0 ? Text(r[2]) : null,
                    Deckung = Text(r[4]).Length > 0 ? Text(r[4]) : null,
                    EerWeg = Text(r[5]).Length > 0 ? Text(r[5]) : null,
                    Eer1 = Zahl(r[6]),
                    Taussen1 = Zahl(r[7]),
                    Eer2 = Zahl(r[8]),
                    Taussen2 = Zahl(r[9]),
                    KuehlIdCarrier = r[10] is DBNull ? null : Ganz(r[10]),
                    KuehlEigenerZaehler = Ganz(r[11]) != 0,
                }, Zahl(r[3])));
            return liste;
        }

        /// <summary>
        /// Ergänzt den Kältebereich um die dezentral (Deckung „split“) versorgten Kältebedarfszeilen und Kühllastgänge:
        /// Bezeichner, Quelle Profil oder Lastgang, Jahressumme, EER-Weg, Träger und Zähler des Kältestroms, dazu
        /// die Summe der dezentralen und die Zeile der zentral gedeckten Zuordnungen.
        /// </summary>
        private static KaeltebereichDaten KaeltebereichDezentral(int idProjekt, KaeltebereichDaten k)
        {
            var alle = Kaeltedeckungszeilen(idProjekt);
            var lastgaenge = Kuehllastgangzeilen(idProjekt);
            var split = alle.Where(t => Kaeltedeckung.AusProfilzeile(t.Modell).Split).Select(t => (Profil: true, t.Modell, t.Summe))
                .Concat(lastgaenge.Where(t => Kaeltedeckung.AusLastgang(t.Lastgang).Split).Select(t => (Profil: false, t.Modell, t.Summe))).ToList();
            if (split.Count == 0) return k;
            k.Dezentral = split.Select(t => new KaelteDezentralAnzeige(t.Profil, t.Modell.ID_Z, t.Modell.Bezeichner,
                t.Profil ? Resource.SIMKONF_KAELTE_DEZ_QUELLE_PROFIL : Resource.SIMKONF_KAELTE_DEZ_QUELLE_LASTGANG, t.Summe,
                Eertext(t.Modell), t.Modell.KuehlIdCarrier is int c && c > 0 ? Traegername(c) : "",
                t.Modell.KuehlEigenerZaehler ? Resource.SIMKONF_KAELTE_DEZ_ZAEHLER_EIGEN : Resource.SIMKONF_KAELTE_DEZ_ZAEHLER_ANTEILIG)).ToList();
            double dezentral = split.Sum(t => t.Summe ?? 0), gesamt = alle.Sum(t => t.Summe ?? 0) + lastgaenge.Sum(t => t.Summe ?? 0);
            k.DezentralSumme = string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_KAELTE_DEZ_SUMME, dezentral.ToString("N2", CultureInfo.CurrentCulture), split.Count);
            k.ZentralZeile = string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_KAELTE_DEZ_ZENTRAL, (gesamt - dezentral).ToString("N2", CultureInfo.CurrentCulture),
                alle.Count + lastgaenge.Count - split.Count);
            return k;
        }

        /// <summary>
        /// Die Kühllastgänge des Projekts (<c>Z_ProjektWaermebedarf</c> mit Kälteart): ihre Deckung, als Lastgang
        /// (<see cref="Z_ProjektKaeltebedarfCtrl.LastgangAusZeile"/>) und ihre Jahressumme [MWh] (Stundenwerte mal Faktor);
        /// leer ohne die Spalten.
        /// </summary>
        private static List<(Z_ProjektKaeltebedarfModel Modell, Z_ProjWaermebedarfModel Lastgang, double? Summe)> Kuehllastgangzeilen(int idProjekt)
        {
            var liste = new List<(Z_ProjektKaeltebedarfModel, Z_ProjWaermebedarfModel, double?)>();
            if (idProjekt <= 0 || !Z_ProjektKaeltebedarfCtrl.LastgangDeckungLesbar() || !KaelteArtSchema.LastgangLesbar()
                || !DataRepository.TabelleVorhanden("Tab_WaermebedarfDaten")) return liste;
            foreach (DataRow r in DataRepository.GetDataTable("SELECT z.*, g.\"Bezeichner\" AS \"Lastgangname\", IFNULL(z.\"Faktor\", 1) * (SELECT SUM(d.\"Wert\") "
                         + "FROM \"Tab_WaermebedarfDaten\" d WHERE d.\"ID_Ganglinie\" = z.\"ID_Z\" AND d.\"Wert\" > 0) / 1000.0 AS \"Lastgangsumme\" "
                         + "FROM \"Z_ProjektWaermebedarf\" z LEFT JOIN \"Tab_Waermebedarf\" g ON g.\"ID\" = z.\"ID_Z\" "
                         + "WHERE z.\"ID_Projekt\" = ? AND IFNULL(z.\"Kaelte_Art\", '') <> '' ORDER BY z.\"ID\"", new DbParam("?", idProjekt)).Rows)
            {
                Z_ProjektKaeltebedarfModel m = Z_ProjektKaeltebedarfCtrl.DeckungAusZeile(r);
                m.Bezeichner = Text(r["Lastgangname"]);
                liste.Add((m, Z_ProjektKaeltebedarfCtrl.LastgangAusZeile(r, m.Bezeichner), Zahl(r["Lastgangsumme"])));
            }
            return liste;
        }

        /// <summary>Der EER-Weg einer Split-Zeile: fest mit dem ersten, linear mit beiden Stützpunkten.</summary>
        private static string Eertext(Z_ProjektKaeltebedarfModel m) => m.EerWeg == Z_ProjektKaeltebedarfCtrl.EERWEG_LINEAR
            ? string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_KAELTE_DEZ_EER_LINEAR, m.Eer1, m.Taussen1, m.Eer2, m.Taussen2)
            : string.Format(CultureInfo.CurrentCulture, Resource.SIMKONF_KAELTE_DEZ_EER_FEST, m.Eer1);

        /// <summary>Der Name des Energieträgers (<c>energy_carrier</c>); leer ohne Satz.</summary>
        private static string Traegername(int id) => DataRepository.TabelleVorhanden("energy_carrier")
            ? Text(DataRepository.ExecuteScalar("SELECT \"name\" FROM \"energy_carrier\" WHERE \"id\" = ?", new DbParam("?", id))) : "";

        /// <summary>
        /// Öffnet die Bearbeitung einer dezentralen Kältezeile: eine Profilzeile des Projekts im
        /// Kältebedarf des Projekts (dort trägt die Zeile ihre Deckung); die Seite wird verlassen, der
        /// Nachzug bleibt ungerufen. Ein Lastgang führt keine Deckung; ohne Weg oder Zeile der Grund.
        /// </summary>
        internal static string? KaelteDezentralOeffnen(int idProjekt, bool profil, int idZuordnung)
        {
            if (!profil || idProjekt <= 0 || Kaeltedeckungszeilen(idProjekt).All(t => t.Modell.ID_Z != idZuordnung))
                return Resource.SIMKONF_ANL_OHNE_WEG;
            return Dienste.Navigation.OeffneMaske("Form_Kaeltebedarf") ? null : Resource.SIMKONF_ANL_OHNE_WEG;
        }
    }
}
