using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EPOS.UI.Dialoge.Erzeuger;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die gemeinsamen Wege der Gerätetabellen zwischen Katalog und Projekt: die Abweichung einer
    /// Projektkopie von ihrem Katalogsatz und ihr Erneuern aus ihm (<see cref="Katalogabweichungswege"/>
    /// über <see cref="GeraetekatalogabweichungCtrl"/> nach dem <see cref="Geraeteprofil"/>), und die
    /// Mehrfachbearbeitung von Katalogsätzen (<see cref="Satzbearbeitungswege"/>) über das Blatt und den
    /// Schreibweg der Erzeugerseiten; ausgelieferte Sätze bleiben dabei unberührt.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Abweichung und Erneuern der Projektkopien einer Gerätetabelle: der Vergleich der gemeinsamen
        /// Spalten (und Kindtabellen) der Kopie mit ihrem Katalogsatz; Erneuern schreibt dessen Werte in
        /// die Kopie, nur wenn sie zum Projekt <paramref name="idProjekt"/> gehört.
        /// </summary>
        internal static Katalogabweichungswege Geraeteabweichungswege(Geraeteprofil profil, int idProjekt) => new()
        {
            Abweichung = idKopie => GeraetekatalogabweichungCtrl.AbweichungZumKatalog(profil, idKopie),
            Erneuern = idKopie => GeraetekatalogabweichungCtrl.AusKatalogErneuern(profil, idKopie, idProjekt),
        };

        /// <summary>Die Mehrfachbearbeitung von Katalogsätzen mit dem Blatt des Katalogbrowsers (<see cref="Katalogfelderweg"/>).</summary>
        private static Satzbearbeitungswege Katalogsatzwege(KatalogBrowserArt art, Geraeteprofil profil) =>
            Katalogsatzwege(profil, Katalogfelderweg(art, profil), KatalogfelderSpeicherweg(profil));

        /// <summary>Die Mehrfachbearbeitung von Katalogsätzen mit dem Blatt des Modulkatalogs (<see cref="Modulfelderweg"/>).</summary>
        private static Satzbearbeitungswege Modulsatzwege(ModulKatalogArt art, Geraeteprofil profil) =>
            Katalogsatzwege(profil, Modulfelderweg(art, profil), ModulfelderSpeicherweg(art, profil));

        /// <summary>
        /// Lesen und Schreiben von Katalogsätzen nach ihrer Id: Lesen gibt das Blatt des Satzes, Speichern
        /// schreibt die Blätter in einem Vorgang über den Schreibweg des Blatts. Die Sätze teilt
        /// <see cref="Satzbearbeitungsregel.Teilen"/> nach ihrem Schutz (<c>ReadOnly</c>): ausgelieferte
        /// Sätze werden nicht geschrieben, sind alle ausgeliefert, lehnt das Speichern ab. Lehnt der
        /// Schreibweg einen Satz ab, bleibt keiner geschrieben.
        /// </summary>
        private static Satzbearbeitungswege Katalogsatzwege(Geraeteprofil profil,
            Func<string, IReadOnlyList<BrowserFeldwert>> felder, Func<string, IReadOnlyList<BrowserFeldwert>, KatalogSpeicherErgebnis> speichern) => new()
        {
            Lesen = id => Katalogsatz(profil, id) is { } s ? felder(s.Name) : Array.Empty<BrowserFeldwert>(),
            Speichern = saetze =>
            {
                var bekannt = saetze.Select(s => (Satz: Katalogsatz(profil, s.Id), s.Felder)).Where(s => s.Satz != null).ToList();
                var (vorn, _, gesperrt) = Satzbearbeitungsregel.Teilen(Satzmarke.Katalogsatz, bekannt.Select(s => s.Satz!).ToList());
                if (bekannt.Count == 0 || gesperrt)
                    return new KatalogSpeicherErgebnis(false, Resource.ADM_SPEICHERN_GESPERRT, bekannt.FirstOrDefault().Satz?.Name ?? "");
                using DbVorgang v = DataRepository.Vorgang();
                var ergebnis = new KatalogSpeicherErgebnis(true, "", "");
                using (Vorgangsklammer.Setzen(v))
                    foreach (Bearbeitungssatz satz in vorn)
                    {
                        ergebnis = speichern(satz.Name, bekannt.First(s => s.Satz!.Id == satz.Id).Felder);
                        if (!ergebnis.Ok) break;
                    }
                if (!ergebnis.Ok)
                {
                    v.Rollback();
                    return ergebnis;
                }
                v.Commit();
                return ergebnis;
            },
        };

        /// <summary>Der Katalogsatz mit Id, Namen und Schutz; <c>null</c> ohne ihn.</summary>
        private static Bearbeitungssatz? Katalogsatz(Geraeteprofil profil, int id)
        {
            DataTable t = DataRepository.GetDataTable($"SELECT \"Bezeichner\", COALESCE(\"ReadOnly\", 0) FROM \"{profil.Stammtabelle}\" WHERE \"ID\" = ?", new DbParam("?", id));
            return t.Rows.Count == 0 ? null : new Bearbeitungssatz(id, Text(t.Rows[0][0]), Ganz(t.Rows[0][1]) != 0);
        }
    }
}
