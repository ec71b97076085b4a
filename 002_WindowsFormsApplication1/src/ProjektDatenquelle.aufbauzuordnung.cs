using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using EPOS.UI.Dialoge.Bedarf.Gebaeudebereiche;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Aufbauwege der Gebäudeansichten: die Katalog- und Projektaufbauten zur Wahl, die Übernahme
    /// eines Katalogaufbaus ins Projekt (<see cref="BauteilaufbauCtrl.CopyFromStamm"/>), die gereihten
    /// Vorschläge je Bauteil (<see cref="AufbauzuordnungCtrl.Vorschlaege"/>), die Zuordnung eines
    /// Katalogaufbaus an gespeicherte Bauteile (<see cref="AufbauzuordnungCtrl.Zuordnen"/>) und die
    /// Schnellzuordnung (<see cref="AufbauschnellzuordnungCtrl"/>, im Arbeitsstand über
    /// <see cref="Aufbauschnellzuordnung.Importstand"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Ein Aufbau als Wahl mit seinem U-Wert aus den Kennwerten (ohne Schichten aus dem Kopf).</summary>
        private static AufbauWahl Aufbauwahl(Aufbaukandidat k, bool katalog) =>
            new(k.Id, katalog, k.Bezeichner, k.Bauteilart ?? "", k.U, k.Ungeeignet, false, "", null);

        /// <summary>Die Katalogaufbauten zur Wahl.</summary>
        private static IReadOnlyList<AufbauWahl> Katalogaufbauwahl() =>
            AufbauzuordnungCtrl.Katalog().Select(k => Aufbauwahl(k, true)).ToList();

        /// <summary>Die Projektaufbauten des Projekts zur Wahl.</summary>
        private static IReadOnlyList<AufbauWahl> Projektaufbauwahl(int idProjekt) => idProjekt <= 0 ? Array.Empty<AufbauWahl>()
            : new BauteilaufbauCtrl().LesenJeProjekt(idProjekt).Select(m => Aufbauwahl(AufbauzuordnungCtrl.Kandidat(m, null!, projekt: true), false)).ToList();

        /// <summary>
        /// Übernimmt einen Katalogaufbau als Projektaufbau (eine schon vorhandene Kopie wird wieder
        /// genommen) und gibt ihn als Wahl zurück.
        /// </summary>
        private static Func<int, AufbauUebernahmeErgebnis> AufbauAusKatalog(int idProjekt) => idStamm =>
        {
            var ctrl = new BauteilaufbauCtrl();
            int id = ctrl.CopyFromStamm(idStamm, idProjekt);
            return id > 0 && ctrl.LesenProjektsatz(id) is { } m
                ? new AufbauUebernahmeErgebnis(true, "", Aufbauwahl(AufbauzuordnungCtrl.Kandidat(m, null!, projekt: true), false))
                : new AufbauUebernahmeErgebnis(false, Resource.AUFZ_MSG_KATALOG, null!);
        };

        /// <summary>Das Bauteil des Arbeitsstands zur Kennung «Zonenzahl:Bauteilzahl»; <c>null</c> ohne.</summary>
        private static BauteilDaten? Arbeitsbauteil(IReadOnlyList<ZoneDaten> zonen, string kennung)
        {
            for (int z = 0; z < zonen.Count; z++)
                for (int i = 0; i < zonen[z].Bauteile.Count; i++)
                    if (GebaeudebereichDaten.Kennung(z, i) == kennung) return zonen[z].Bauteile[i];
            return null;
        }

        /// <summary>Die Baualtersklasse der Projektkopie als Kurzzeichen; <c>null</c> ohne.</summary>
        private static char? Gebaeudeklasse(int idGebaeude) => idGebaeude <= 0 || !DataRepository.SpalteVorhanden("Tab_Gebaeude", "Baualtersklasse") ? null
            : Modellvorschlagsregeln.Klasse(Text(DataRepository.ExecuteScalar("SELECT \"Baualtersklasse\" FROM \"Tab_Gebaeude\" WHERE \"ID\" = ?", new DbParam("?", idGebaeude))));

        /// <summary>
        /// Die gereihten Katalogvorschläge eines Bauteils im Arbeitsstand: nach Bauteilart, Aufbauklasse,
        /// Namensnähe und Nähe zum U-Wert; Fenster nach der Baualtersklasse des Gebäudes.
        /// </summary>
        private static Func<IReadOnlyList<ZoneDaten>, string, IReadOnlyList<int>> Aufbaurang(int idGebaeude)
        {
            IReadOnlyList<Aufbaukandidat>? katalog = null;
            char? klasse = Gebaeudeklasse(idGebaeude);
            return (zonen, kennung) =>
            {
                if (zonen == null || Arbeitsbauteil(zonen, kennung) is not { } b) return Array.Empty<int>();
                katalog ??= AufbauzuordnungCtrl.Katalog();
                return AufbauzuordnungCtrl.Vorschlaege(katalog, b.Bauteilart ?? "", Modellvorschlagsregeln.Aufbauklasse(Bauteilmodell(b)),
                    b.Bezeichner ?? "", b.UWert, klasseGebaeude: klasse).Select(k => k.Id).ToList();
            };
        }

        /// <summary>Der Aufbaukatalog einer Gebäudeansicht: je Katalogaufbau Name, Art, Gruppe, U-Wert, Schichtzahl und Altnamen.</summary>
        private static IReadOnlyList<Aufbauwahlzeile> Ansichtsaufbaukatalog(IReadOnlyList<Aufbaukandidat> katalog) =>
            katalog.Select(k => new Aufbauwahlzeile(k.Id, k.Bezeichner, k.Bauteilart ?? "", k.GruppeCode ?? "",
                k.U?.ToString("0.00", CultureInfo.CurrentCulture) ?? "", k.Schichten, k.Altnamen ?? "")).ToList();

        /// <summary>
        /// Ordnet den Bauteilen des Gebäudes den Katalogaufbau zu (als Projektaufbau kopiert); Erfolg
        /// und Meldung des Kerns.
        /// </summary>
        private static Func<IReadOnlyList<int>, int, (bool Ok, string Meldung)> AufbauZuordnenWeg(int idGebaeude) => (ids, idAufbau) =>
        {
            BauteilaufbauCtrl.Ergebnis e = AufbauzuordnungCtrl.Zuordnen(idGebaeude, ids, idAufbau);
            return (e.Ok, e.Meldung ?? "");
        };

        // ─────────────────────────────── Schnellzuordnung ───────────────────────────────

        /// <summary>
        /// Die Schnellzuordnung der gespeicherten Bauteile eines Gebäudes (<see cref="AufbauschnellzuordnungCtrl"/>):
        /// Gruppen mit Vorschlag und Alternativen, Suche, Vorschau, Übernehmen und Zurücknehmen je Schritt.
        /// </summary>
        private static AufbauSchnellzuordnungWeg Schnellzuordnungsweg(int idGebaeude)
        {
            var ctrl = new AufbauschnellzuordnungCtrl(idGebaeude);
            AufbauSchnellStand Stand(Aufbaugruppierungsart art) => Schnellstand(ctrl.Gruppen(art), false);
            AufbauSchnellAusgang Ausgang(Schnellergebnis e, Aufbaugruppierungsart art) => new(e.Ok, e.Meldung ?? "", e.Hinweise, Stand(art));
            return new AufbauSchnellzuordnungWeg
            {
                Lesen = Stand,
                Suchen = (art, gruppe, text) => Alternativzeilen(ctrl.Suchen(art, gruppe, text)),
                Vorschau = (art, wahl) => Vorschautext(ctrl.Vorschau(art, Schnellwahlen(wahl))),
                Uebernehmen = (art, wahl) => Ausgang(ctrl.Uebernehmen(art, Schnellwahlen(wahl)), art),
                Zuruecknehmen = art => Ausgang(ctrl.Zuruecknehmen(), art),
                KannZuruecknehmen = () => ctrl.KannZuruecknehmen,
            };
        }

        /// <summary>
        /// Die Schnellzuordnung im Arbeitsstand der Zonenmaske: die Bauteile ohne Aufbau der übergebenen
        /// Zonen (eine offene Katalogwahl zählt als Aufbau), mit dem Katalog des Gebäudes gruppiert; die
        /// Wahl löst sich je Bauteilkennung in den Katalogaufbau auf, den die Maske setzt.
        /// </summary>
        private static Func<IReadOnlyList<ZoneDaten>, AufbauSchnellImportDaten> Arbeitsschnellzuordnung(int idGebaeude)
        {
            Modellpruefstand? gebaeude = null;
            return zonen =>
            {
                gebaeude ??= new ModellpruefungCtrl(idGebaeude).Lesen();
                var bauteile = new List<(string, BauteilModel)>();
                for (int z = 0; z < zonen.Count; z++)
                    for (int i = 0; i < zonen[z].Bauteile.Count; i++)
                    {
                        BauteilDaten b = zonen[z].Bauteile[i];
                        BauteilModel m = Bauteilmodell(b);
                        m.ID_Aufbau = b.IdAufbau ?? b.IdAufbauStamm;
                        bauteile.Add((GebaeudebereichDaten.Kennung(z, i), m));
                    }
                var (stand, kennungen) = Aufbauschnellzuordnung.Importstand(bauteile, gebaeude?.Katalogaufbauten, gebaeude?.Baualtersklasse);
                List<Schnellgruppe> Gruppen(Aufbaugruppierungsart art) => Aufbauschnellzuordnung.Gruppen(stand, art, null);
                return new AufbauSchnellImportDaten(
                    art => Schnellstand(Gruppen(art), false),
                    (art, wahl) => Vorschautext(Aufbauschnellzuordnung.Vorschau(stand, Gruppen(art), Schnellwahlen(wahl), null)),
                    (art, wahl) => Aufbauschnellzuordnung.Importwahl(stand, Gruppen(art), Schnellwahlen(wahl), kennungen),
                    (art, gruppe, text) => Alternativzeilen(Aufbauschnellzuordnung.Suchen(stand, Gruppen(art).FirstOrDefault(g => g.Schluessel == gruppe)!, text)),
                    Aufbauschnellzuordnung.Bauteile(stand, null).Count);
            };
        }

        private static List<Schnellwahl> Schnellwahlen(IReadOnlyList<AufbauSchnellwahlDaten> wahl) =>
            (wahl ?? Array.Empty<AufbauSchnellwahlDaten>()).Select(w => new Schnellwahl(w.Gruppe, w.Geltung, w.IdAufbau)).ToList();

        private static IReadOnlyList<AufbauSchnellalternativeZeile> Alternativzeilen(IEnumerable<Schnellalternative> liste) =>
            liste.Select(a => new AufbauSchnellalternativeZeile(a.IdAufbau, a.Name, a.U, a.NurU)).ToList();

        /// <summary>Die Vorschau als Satz: Bauteile, Fläche, Stufenwechsel, U vorher und nachher, offene Gruppen; dazu die Abweichungen.</summary>
        private static string Vorschautext(Schnellvorschau v)
        {
            var k = CultureInfo.CurrentCulture;
            string text = string.Format(k, Resource.SZA_VORSCHAU, v.Bauteile, v.Flaeche.ToString("0.0", k), v.CnachA, v.BnachA, v.CnachB,
                v.UVorher?.ToString("0.000", k) ?? "—", v.UNachher?.ToString("0.000", k) ?? "—", v.OffeneGruppen);
            return v.Abweichend > 0 ? text + " " + string.Format(k, Resource.SZA_VORSCHAU_ABWEICHEND, v.Abweichend) : text;
        }

        /// <summary>Die Gruppen als Stand des Schnelldialogs.</summary>
        private static AufbauSchnellStand Schnellstand(IReadOnlyList<Schnellgruppe> gruppen, bool mitGeschoss)
        {
            var k = CultureInfo.CurrentCulture;
            var zeilen = gruppen.Select(g => new AufbauSchnellgruppeZeile(
                g.Schluessel, g.Bauteilart, BauteilaufbauCtrl.BauteilartText(g.Bauteilart), g.Name ?? "", g.Typgruppe ?? "", g.Anzahl,
                g.Flaeche.ToString("0.0", k) + " m²", g.ZielU?.ToString("0.00", k) ?? "—",
                g.HatVorschlag, g.Vorschlag?.Text ?? Resource.SZA_KEIN_VORSCHLAG, Herkunftstext(g.Vorschlag), "", g.Vorschlag?.U,
                Alternativzeilen(g.Alternativen),
                g.Geltungen.Select(w => new AufbauSchnellgeltungZeile(w, Geltungstext(w))).ToList(),
                g.Bauteile.Select(b => new AufbauSchnellbauteilZeile(b.IdBauteil, b.Name, b.Zone, b.Flaeche.ToString("0.0", k) + " m²", b.U, b.Stufe)).ToList()))
                .ToList();
            return new AufbauSchnellStand(string.Format(k, Resource.SZA_KOPF, zeilen.Count, zeilen.Sum(z => z.Anzahl)), mitGeschoss, zeilen);
        }

        /// <summary>Woher der Vorschlag einer Gruppe stammt, als Text; leer für andere Herkünfte.</summary>
        private static string Herkunftstext(Pruefvorschlag? p) => p?.Herkunft switch
        {
            Vorschlagsherkunft.Katalogaufbau => Resource.SZA_HERKUNFT_KATALOGAUFBAU,
            Vorschlagsherkunft.Projektaufbau => Resource.SZA_HERKUNFT_PROJEKTAUFBAU,
            Vorschlagsherkunft.Typaufbau => Resource.SZA_HERKUNFT_TYPAUFBAU,
            _ => "",
        };

        private static string Geltungstext(Aufbaugeltungsweite w) => w switch
        {
            Aufbaugeltungsweite.GleicherName => Resource.SZA_GELTUNG_NAME,
            Aufbaugeltungsweite.Typgruppe => Resource.SZA_GELTUNG_TYPGRUPPE,
            Aufbaugeltungsweite.Geschoss => Resource.SZA_GELTUNG_GESCHOSS,
            Aufbaugeltungsweite.Zone => Resource.SZA_GELTUNG_ZONE,
            _ => Resource.SZA_GELTUNG_GRUPPE,
        };
    }
}
