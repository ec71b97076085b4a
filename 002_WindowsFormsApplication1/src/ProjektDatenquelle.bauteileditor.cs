using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Der Wirt des Bauteileditors (<see cref="BauteileditorWirt"/>) und die Baualtersklassen des
    /// Gebäudeeditors. Der Wirt bindet die Wege des Editors an den Kern: Aufbauten und Baustoffe aus
    /// <see cref="BauteilaufbauCtrl"/> und <see cref="BaustoffCtrl"/>, die Herleitung und der U-Wert am
    /// Bauteil aus <see cref="Aufbauherleitung"/> und <see cref="BauteileditorCtrl"/>, das Schreiben über
    /// <see cref="BauteileditorCtrl"/>, der Feuchtenachweis (ProjektDatenquelle.feuchtewege.cs). Im Editor steht ein Katalogbaustoff in der Schicht eines
    /// Projektaufbaus mit negativer, in der eines Katalogaufbaus mit positiver Nummer (wie in der
    /// Katalogmaske, <see cref="Aufbaudaten"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Die letzte vergebene vorläufige Nummer eines neuen Aufbaus im Bauteilentwurf.</summary>
        private static int _entwurfsaufbau;

        /// <summary>Der Wirt des Bauteileditors, wie ihn der Start des Programms einträgt.</summary>
        public static BauteileditorWirt BauteileditorWirt() => new()
        {
            Bauteil = BauteilEditorgaben,
            Katalogaufbau = id => new BauteilaufbauCtrl().LesenKatalogsatz(id) is { } m ? Aufbaureiter(m, true, null, 0) : null!,
            Baustoff = Baustoffreiter,
            Katalogbaustoffe = Katalogbaustoffwahl,
            Baustoffwege = new Baustoffwege
            {
                Lesen = (id, katalog) => Baustoffreiter(id, katalog)!,
                Speichern = BaustoffSchreiben,
                SynonymHinzufuegen = (id, name, sprache) => Meldung(BaustoffsynonymCtrl.Hinzufuegen(id, name, sprache)),
                SynonymEntfernen = (id, synonym) => Meldung(BaustoffsynonymCtrl.Entfernen(id, synonym)),
                MueAusKatalog = (id, katalog) => !katalog && BaustoffNachzug.MueAusKatalog(id) is { } v
                    ? new MueVorschlagDaten(v.Name, v.MueMin, v.MueMax) : null!,
                // Die Dubletten stehen im Katalog: für einen Projektstoff (Projektaufbau) mit negativer Nummer.
                Dubletten = (id, katalog) => BaustoffNachzug.Dubletten(id, katalog)
                    .Select(b => new BaustoffWahl(katalog ? b.ID : -b.ID, b.Bezeichner ?? "", b.Lambda, b.Rho, b.Cp, b.Bezeichner ?? "", b.Gruppe ?? "", true)).ToList(),
                AlsKatalogbaustoff = (k, name) =>
                {
                    BaustoffCtrl.Ergebnis e = BaustoffNachzug.AlsKatalogbaustoff(k.Id, k.Katalog, k.Lambda, k.Rho, k.Cp, k.MueMin, k.MueMax, name);
                    return new BauteileditorErgebnisDaten(e.Ok, e.Meldung ?? "", null, null, false);
                },
            },
            Feuchtewege = Feuchtewege(),
            Vorschlagsherleitung = d => Reiter(d, Projektmodell(d), false, null),
            Entwurf = Entwurfsgaben,
            AufbauSchreiben = (idProjekt, d) => Ergebnis(new BauteileditorCtrl(0).ProjektaufbauSpeichern(idProjekt, Projektmodell(d))),
            BaustoffSchreiben = BaustoffSchreiben,
            UAmBauteil = (d, b) => BauteileditorCtrl.UAmBauteil(Projektmodell(d), Bauteilmodell(b)),
        };

        /// <summary>Die Baualtersklassen A bis M nach <see cref="Baujahrregel"/>, je mit ihrer Baujahresspanne; der Listenplatz ist die Klasse (0 = A).</summary>
        private static IReadOnlyList<string> Baualtersklassen()
        {
            var liste = new List<string>();
            int von = 0;
            foreach (var (klasse, bis) in Baujahrregel.GRENZEN)
            {
                liste.Add(klasse + " (" + (von > 0 ? von.ToString(CultureInfo.InvariantCulture) : "") + "–" + bis.ToString(CultureInfo.InvariantCulture) + ")");
                von = bis + 1;
            }
            liste.Add(Baujahrregel.JUENGSTE + " (" + von.ToString(CultureInfo.InvariantCulture) + "–)");
            return liste;
        }

        /// <summary>Die Baualtersklasse der Spalte (ein Buchstabe) zum Listenplatz; <c>null</c> ohne Angabe.</summary>
        private static string? Klassenbuchstabe(int? platz) =>
            platz is int p && p >= 0 && p <= Baujahrregel.JUENGSTE - 'A' ? ((char)('A' + p)).ToString() : null;

        /// <summary>
        /// Liest die Baualtersklasse der Spalte in den Satz: ihr Listenplatz; gesetzt ist sie, wenn sie
        /// nicht die Klasse des Baujahrs ist (das Baujahr steht vorher im Satz).
        /// </summary>
        private static void KlasseLesen(GebaeudeKatalogDaten d, object wert)
        {
            string text = (StilleDb.Text(wert) ?? "").Trim().ToUpperInvariant();
            if (text.Length != 1 || text[0] < 'A' || text[0] > Baujahrregel.JUENGSTE) return;
            d.Baualtersklasse = text[0] - 'A';
            d.KlasseGesetzt = !(d.Baujahr is int jahr && Baujahrregel.Klasse(jahr) == text[0]);
        }

        // ─────────────────────────────── Entwurf im Gebäudeeditor ───────────────────────────────

        /// <summary>
        /// Die Gaben des Bauteileditors zu einem Bauteil im Entwurf des Gebäudeeditors: das Bauteil
        /// liest die Quelle bei jedem Lesen neu; ein Bauteil ohne Aufbau bekommt einen leeren neuen
        /// Projektaufbau (vorläufige negative Nummer, benannt nach dem Bauteil), den der Editor mit
        /// Schichten füllt. Die Schreibwege des Entwurfs hängt der Gebäudeeditor selbst ein.
        /// </summary>
        private static IReadOnlyDictionary<string, object> Entwurfsgaben(BauteilEntwurfsquelle quelle)
        {
            int neu = Interlocked.Decrement(ref _entwurfsaufbau);
            return Editorgaben(quelle.IdProjekt, () => quelle.Bauteil(), quelle.Zone, neu);
        }

        /// <summary>Die gemeinsamen Lese- und Rechenwege des Editors zu einem Bauteil im Projekt, mit dem Feuchtenachweis.</summary>
        private static Dictionary<string, object> Editorgaben(int idProjekt, Func<BauteilDaten> bauteil, string zone, int idNeu) => new()
        {
            [nameof(BauteilEditor.Lies)] = (Func<BauteileditorDaten?>)(() => Editordaten(idProjekt, bauteil(), zone, idNeu)),
            [nameof(BauteilEditor.Aufbau)] = (Func<int, bool, AufbaureiterDaten?>)((id, katalog) =>
                (katalog ? new BauteilaufbauCtrl().LesenKatalogsatz(id) : new BauteilaufbauCtrl().LesenProjektsatz(id)) is { } m
                    ? Aufbaureiter(m, katalog, Bauteilmodell(bauteil()), idProjekt) : null),
            [nameof(BauteilEditor.Herleitung)] = (Func<BauteilaufbauDaten, AufbaureiterDaten?>)(d => Reiter(d, Projektmodell(d), false, Bauteilmodell(bauteil()))),
            [nameof(BauteilEditor.Baustoff)] = (Func<int, bool, BaustoffreiterDaten?>)Baustoffreiter,
            [nameof(BauteilEditor.Baustoffe)] = (Func<IReadOnlyList<BaustoffWahl>>)(() => Projektbaustoffwahl(idProjekt)),
            [nameof(BauteilEditor.Pruefen)] = (Func<BauteilaufbauDaten, string>)(d => BauteilaufbauCtrl.Pruefen(Projektmodell(d)) ?? ""),
            [nameof(BauteilEditor.AlsKatalogaufbau)] = (Func<BauteilaufbauDaten, string, BauteileditorErgebnisDaten>)((d, name) =>
                Ergebnis(new BauteileditorCtrl(0).AlsKatalogaufbauSpeichern(Projektmodell(d), name))),
            [nameof(BauteilEditor.Feuchtewege)] = Feuchtewege(),
        };

        /// <summary>Kopf, Aufbauwahl und Aufbau des Bauteils für den Editor.</summary>
        private static BauteileditorDaten Editordaten(int idProjekt, BauteilDaten b, string zone, int idNeu)
        {
            BauteilModel bm = Bauteilmodell(b);
            var ctrl = new BauteilaufbauCtrl();
            List<BauteilaufbauModel> projekt = idProjekt > 0 ? ctrl.LesenJeProjekt(idProjekt) : new List<BauteilaufbauModel>();
            var wahl = projekt.Select(a => Wahl(a, false, bm))
                .Concat(ctrl.LesenKatalog().Select(a => Wahl(a, true, bm))).ToList();
            AufbaureiterDaten aufbau;
            if (b.IdAufbau is int id && id > 0 && projekt.FirstOrDefault(a => a.ID == id) is { } pm)
                aufbau = Aufbaureiter(pm, false, bm, idProjekt);
            else if (b.IdAufbau is null && b.IdAufbauStamm is int k && ctrl.LesenKatalogsatz(k) is { } km)
                aufbau = Aufbaureiter(km, true, bm, idProjekt);
            else
            {
                // Ein neuer Aufbau: die Nummer des Entwurfs (oder die schon zugewiesene vorläufige), der
                // Name im Projekt frei.
                string name = BauteilaufbauCtrl.FreierName(new HashSet<string>(projekt.Select(a => a.Bezeichner ?? ""), StringComparer.Ordinal),
                    b.Bezeichner ?? "");
                var leer = new BauteilaufbauModel { Bezeichner = name, Bauteilart = b.Bauteilart };
                var d = Projektaufbaudaten(leer);
                d.Id = b.IdAufbau is < 0 and int vorlaeufig ? vorlaeufig : idNeu;
                aufbau = Reiter(d, leer, false, bm);
            }
            return new BauteileditorDaten(Kopf(b, zone), wahl, aufbau);
        }

        /// <summary>Ein Aufbau als Wahl: Herkunft, Name, Art und der U-Wert am Bauteil.</summary>
        private static AufbauWahl Wahl(BauteilaufbauModel m, bool katalog, BauteilModel bauteil) =>
            new(m.ID, katalog, m.Bezeichner ?? "", m.Bauteilart ?? "", BauteileditorCtrl.UAmBauteil(m, bauteil),
                m.SimulationUngeeignet, false, "", null);

        /// <summary>Der Kopf des Bauteils für den Editor.</summary>
        private static BauteilkopfDaten Kopf(BauteilDaten b, string zone) =>
            new(b.Id, b.Bezeichner ?? "", b.Bauteilart ?? "", BauteilaufbauCtrl.BauteilartText(b.Bauteilart ?? ""), zone,
                b.Flaeche ?? 0, b.Neigung, b.Azimut, b.Randbedingung ?? "", b.UWirksam, b.UHerkunft ?? "", b.Herkunft ?? "",
                b.Quellkennung ?? "", "", b.IdAufbau)
            {
                UHerkunftCode = b.UHerkunft ?? "",
                Temperaturfaktor = b.Temperaturfaktor,
                TemperaturfaktorHerkunftCode = b.TemperaturfaktorHerkunft ?? "",
                UnbeheiztArt = b.UnbeheiztArt ?? "",
                KellerPerimeterdaemmung = b.KellerPerimeterdaemmung,
                Sonnenschutz = new SonnenschutzSatz(b.SonnenschutzFcDirekt, b.SonnenschutzFcDiffus, b.SonnenschutzSteuerung,
                    b.SonnenschutzSchwelle, b.SonnenschutzHeiztagOffen, b.SonnenschutzAutomatik),
                SonnenschutzHerkunftCode = b.SonnenschutzHerkunft ?? "",
                GWert = b.GWert,
                Rahmenanteil = b.Rahmenanteil,
            };

        /// <summary>Das Bauteil als Modell des Kerns, soweit die Rechnung am Bauteil es liest.</summary>
        private static BauteilModel Bauteilmodell(BauteilDaten? b) => b == null ? null! : new BauteilModel
        {
            ID = b.Id, Bezeichner = b.Bezeichner, Bauteilart = b.Bauteilart, Randbedingung = b.Randbedingung,
            Flaeche = b.Flaeche ?? 0, Neigung = b.Neigung, Azimut = b.Azimut, ID_Aufbau = b.IdAufbau, U_Wert = b.UWert,
        };

        // ─────────────────────────────── Gespeichertes Bauteil ───────────────────────────────

        /// <summary>
        /// Die Gaben des Editors zu einem gespeicherten Bauteil (<see cref="BauteileditorCtrl"/>): lesen
        /// wie im Entwurf, schreiben sofort — Zuweisen, Katalogaufbau als Projektaufbau, Aufbau speichern,
        /// Bauteilfelder (mit g-Wert und Rahmenanteil eines Fensters und der vorgemerkten Raumart eines
        /// unbeheizten Nachbarn) und Zurücknehmen. <c>null</c> ohne Bauteil.
        /// </summary>
        private static IReadOnlyDictionary<string, object> BauteilEditorgaben(int idBauteil)
        {
            var ctrl = new BauteileditorCtrl(idBauteil);
            if (ctrl.Lesen() is not { } ort) return null!;
            int neu = Interlocked.Decrement(ref _entwurfsaufbau);
            Func<BauteilDaten> bauteil = () => ctrl.Lesen() is { } o ? Bauteilsatz(o.Bauteil, new Dictionary<int, (string, double?)>()) : new BauteilDaten { Id = idBauteil };
            var gaben = Editorgaben(ort.IdProjekt, bauteil, ort.Zone, neu);
            gaben[nameof(BauteilEditor.Zuweisen)] = (Func<int, BauteileditorErgebnisDaten>)(id => Ergebnis(ctrl.AufbauZuweisen(id)));
            gaben[nameof(BauteilEditor.AlsProjektaufbau)] = (Func<int, BauteileditorErgebnisDaten>)(id => Ergebnis(ctrl.AlsProjektaufbauBearbeiten(id)));
            gaben[nameof(BauteilEditor.Speichern)] = (Func<BauteilaufbauDaten, BauteileditorErgebnisDaten>)(d => Ergebnis(ctrl.ProjektaufbauSpeichern(Projektmodell(d))));
            // Die Raumart eines unbeheizten Nachbarn merkt der Editor vor dem Schreiben vor; sie gilt für den nächsten Schreibweg.
            Unbeheiztwerte? raumart = null;
            Unbeheiztwerte? Raumart() { Unbeheiztwerte? r = raumart; raumart = null; return r; }
            gaben[nameof(BauteilEditor.RaumartVormerken)] = (Action<string, bool?, bool>)((art, perimeter, fxVorgabe) => raumart = new Unbeheiztwerte(art, perimeter, fxVorgabe));
            gaben[nameof(BauteilEditor.Bauteilfelder)] = (Func<double, double?, double?, string, double?, double?, SonnenschutzSatz, BauteileditorErgebnisDaten>)(
                (flaeche, neigung, azimut, rand, u, tf, ss) => Ergebnis(ctrl.BauteilfelderSpeichern(flaeche, neigung, azimut, rand, u, tf,
                    new GebaeudeZonenCtrl.Sonnenschutzwerte(ss?.FcDirekt, ss?.FcDiffus, ss?.Steuerung, ss?.Schwelle, ss?.HeiztagOffen, ss?.Automatik), null, Raumart())));
            gaben[nameof(BauteilEditor.BauteilfelderMitFenster)] = (Func<double, double?, double?, string, double?, double?, SonnenschutzSatz, FensterSatz, BauteileditorErgebnisDaten>)(
                (flaeche, neigung, azimut, rand, u, tf, ss, fe) => Ergebnis(ctrl.BauteilfelderSpeichern(flaeche, neigung, azimut, rand, u, tf,
                    new GebaeudeZonenCtrl.Sonnenschutzwerte(ss?.FcDirekt, ss?.FcDiffus, ss?.Steuerung, ss?.Schwelle, ss?.HeiztagOffen, ss?.Automatik),
                    new Fensterwerte(fe?.GWert, fe?.Rahmenanteil), Raumart())));
            gaben[nameof(BauteilEditor.Zuruecknehmen)] = (Func<BauteileditorErgebnisDaten>)(() => Ergebnis(ctrl.Zuruecknehmen()));
            return gaben;
        }

        /// <summary>Das Ergebnis eines Schreibwegs, der im Fehler seine Meldung, sonst <c>null</c> gibt.</summary>
        private static BauteileditorErgebnisDaten Meldung(string? fehler) => new(fehler == null, fehler ?? "", null, null, false);

        /// <summary>Das Ergebnis des Kerns für den Editor.</summary>
        private static BauteileditorErgebnisDaten Ergebnis(BauteileditorErgebnis e) =>
            new(e.Ok, e.Meldung ?? "", e.IdAufbau, e.U, e.KannZuruecknehmen);

        // ─────────────────────────────── Aufbauten ───────────────────────────────

        /// <summary>Ein Projektaufbau für den Editor: wie in der Katalogmaske, die Baustoffe mit Vorzeichen (negativ: Katalog).</summary>
        private static BauteilaufbauDaten Projektaufbaudaten(BauteilaufbauModel m)
        {
            BauteilaufbauDaten d = Aufbaudaten(m);
            List<BauteilschichtModel> schichten = m.Schichten.Where(s => s != null).ToList();
            for (int i = 0; i < d.Schichten.Count; i++)
                d.Schichten[i].IdBaustoff = schichten[i].ID_Baustoff is int b && b != 0 ? b : null;
            return d;
        }

        /// <summary>
        /// Der Aufbau des Editors als Projektmodell: ein gespeicherter auf seinem gelesenen Satz
        /// (Abschnitte und Zusatzwerte bleiben), sonst neu (ID 0); die Baustoffe mit Vorzeichen.
        /// </summary>
        private static BauteilaufbauModel Projektmodell(BauteilaufbauDaten d)
        {
            BauteilaufbauModel? alt = d.Id > 0 ? new BauteilaufbauCtrl().LesenProjektsatz(d.Id) : null;
            BauteilaufbauDaten ohneId = d.Kopie();
            ohneId.Id = 0;
            BauteilaufbauModel m = Aufbaumodell(ohneId);
            m.ID = alt?.ID ?? 0;
            m.ID_Projekt = alt?.ID_Projekt;
            m.Typaufbau = alt?.Typaufbau;
            if (alt != null)
            {
                m.Abschnitte = alt.Abschnitte;
                m.Zusatz = alt.Zusatz;
            }
            var altSchichten = (alt?.Schichten ?? new List<BauteilschichtModel>()).Where(s => s != null && s.ID > 0).ToDictionary(s => s.ID);
            for (int i = 0; i < m.Schichten.Count; i++)
            {
                m.Schichten[i].ID_Aufbau = m.ID;
                m.Schichten[i].ID_Baustoff = d.Schichten[i].IdBaustoff is int b && b != 0 ? b : null;
                m.Schichten[i].Zusatz = altSchichten.TryGetValue(d.Schichten[i].Id, out var s) ? s.Zusatz : new Dictionary<string, object?>();
            }
            return m;
        }

        /// <summary>Der Aufbau-Reiter zu einem gelesenen Aufbau: gesperrt, wenn er ausgeliefert ist oder (am Bauteil) aus dem Katalog kommt.</summary>
        private static AufbaureiterDaten Aufbaureiter(BauteilaufbauModel m, bool katalog, BauteilModel? bauteil, int idProjekt)
        {
            AufbaureiterDaten r = Reiter(katalog ? Aufbaudaten(m) : Projektaufbaudaten(m), m, katalog, bauteil);
            bool gesperrt = m.ReadOnly || (katalog && bauteil != null);
            return r with
            {
                Gesperrt = gesperrt,
                Schlosstext = gesperrt ? Resource.BTE_SCHLOSS_KATALOG : null,
                Verwendung = Aufbauverwendung(m.ID, katalog, idProjekt),
            };
        }

        /// <summary>Die Herleitung des Aufbaus (am Bauteil, ohne Bauteil nach den Vorgaben seiner Art) und sein Mindestwärmeschutz als Aufbau-Reiter.</summary>
        private static AufbaureiterDaten Reiter(BauteilaufbauDaten d, BauteilaufbauModel m, bool katalog, BauteilModel? bauteil)
        {
            Aufbauherleitungsergebnis h = Aufbauherleitung.AmBauteil(m, bauteil);
            string ampel = h.Ampel switch { Herleitungsampel.Bestaetigt => "GRUEN", Herleitungsampel.Ausserhalb => "ROT", _ => "" };
            return new AufbaureiterDaten(d, katalog, false, null, Herleitungszeilen(h), Array.Empty<SchichtbildDaten>(),
                h.Kennwerte?.U_WM2K, h.Grund, ampel,
                ampel.Length == 0 ? "" : Resource.ResourceManager.GetString("BTE_AMPEL_" + ampel, Resource.Culture) ?? "",
                "", Resource.ResourceManager.GetString("BTE_DAEMMLAGE_" + h.Daemmlage.ToString().ToUpperInvariant(), Resource.Culture) ?? "",
                h.Kapazitaet_KJM2K, h.KapazitaetRaumseitig_KJM2K, h.Randbedingung,
                new AufbauVerwendungDaten(Array.Empty<VerwendungZeileDaten>(), 0, 0, 0, 0),
                Mindestwaermeschutzdaten(Mindestwaermeschutz4108.AmBauteil(m, bauteil)));
        }

        /// <summary>Die Zeilen der Herleitung: Übergänge, je Schicht ihr Widerstand, Gesamtwiderstand und U-Wert.</summary>
        private static IReadOnlyList<HerleitungszeileDaten> Herleitungszeilen(Aufbauherleitungsergebnis h)
        {
            string einheitR = Resource.BTA_EINHEIT_R;
            var zeilen = new List<HerleitungszeileDaten>();
            foreach (Aufbauherleitungszeile z in h.Zeilen)
            {
                zeilen.Add(z.Art switch
                {
                    Herleitungsart.Rsi => new HerleitungszeileDaten("Rsi", Resource.BTE_ZEILE_RSI, "", null, null, z.Wert, einheitR, ""),
                    Herleitungsart.Rse => new HerleitungszeileDaten("Rse", h.Hinterlueftet ? Resource.BTE_ZEILE_RSE_HINTERLUEFTET : Resource.BTE_ZEILE_RSE,
                        "", null, null, z.Wert, einheitR, ""),
                    Herleitungsart.Schicht => new HerleitungszeileDaten("Schicht",
                        z.Abschnitt is int a
                            ? string.Format(CultureInfo.CurrentCulture, Resource.BTE_ZEILE_ABSCHNITT, z.Schicht, a,
                                ((z.Flaechenanteil ?? 0) * 100).ToString("0.#", CultureInfo.CurrentCulture))
                            : string.Format(CultureInfo.CurrentCulture, Resource.BTE_ZEILE_SCHICHT, z.Schicht),
                        z.Herkunft == Schichtherkunft.Entfallen ? Resource.BTE_HERKUNFT_ENTFALLEN
                            : z.Luftschicht ? Resource.BTE_HERKUNFT_LUFT
                            : z.Wert is null ? Resource.BTE_HERKUNFT_OFFEN
                            : z.Herkunft == Schichtherkunft.Muster ? Resource.BTE_HERKUNFT_DL : Resource.BTE_HERKUNFT_RQUELLE,
                        z.Dicke_M is double dm ? BauteilaufbauCtrl.DickeMm(dm) : null, z.Lambda_WmK, z.Wert, einheitR, z.Grund, z.Schicht),
                    Herleitungsart.RTOben => new HerleitungszeileDaten("GrenzwertOben", Resource.BTE_ZEILE_OBEN, "", null, null, z.Wert, einheitR, ""),
                    Herleitungsart.RTUnten => new HerleitungszeileDaten("GrenzwertUnten", Resource.BTE_ZEILE_UNTEN, "", null, null, z.Wert, einheitR, ""),
                    Herleitungsart.Fehlerschranke => new HerleitungszeileDaten("Fehlerschranke", Resource.BTE_ZEILE_FEHLERSCHRANKE, "", null, null, z.Wert, "", ""),
                    Herleitungsart.RT => new HerleitungszeileDaten("RT",
                        h.Kennwerte?.RT_Oben_M2KW is not null ? Resource.BTE_ZEILE_MITTEL : Resource.BTE_ZEILE_RT, "", null, null, z.Wert, einheitR, h.Grund),
                    _ => new HerleitungszeileDaten("U", Resource.BTE_ZEILE_U, "", null, null, z.Wert, Resource.BTA_EINHEIT_U, ""),
                });
            }
            return zeilen;
        }

        /// <summary>
        /// Die Verwendung eines Aufbaus: die Bauteile des Projekts, die ihn tragen (Zone, Bauteil,
        /// Fläche); ein Katalogaufbau über seine Projektkopien (<c>ID_Stamm</c>), soweit die Spalte da ist.
        /// </summary>
        private static AufbauVerwendungDaten Aufbauverwendung(int idAufbau, bool katalog, int idProjekt)
        {
            var zeilen = new List<VerwendungZeileDaten>();
            if (idAufbau > 0 && idProjekt > 0 && (!katalog || DataRepository.SpalteVorhanden("Tab_Bauteilaufbau", "ID_Stamm")))
            {
                string aufbauten = katalog
                    ? "SELECT \"ID\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID_Stamm\" = ? AND \"ID_Projekt\" = ?"
                    : "SELECT \"ID\" FROM \"Tab_Bauteilaufbau\" WHERE \"ID\" = ? AND \"ID_Projekt\" = ?";
                DataTable t = DataRepository.GetDataTable(
                    "SELECT b.\"ID\", z.\"Bezeichner\", b.\"Bezeichner\", b.\"Flaeche\" FROM \"Tab_Bauteil\" b "
                    + "INNER JOIN \"Tab_Zone\" z ON z.\"ID\" = b.\"ID_Zone\" WHERE b.\"ID_Aufbau\" IN (" + aufbauten + ") ORDER BY b.\"ID\"",
                    new DbParam("@a", idAufbau), new DbParam("@p", idProjekt));
                foreach (DataRow r in t.Rows)
                    zeilen.Add(new VerwendungZeileDaten(StilleDb.Zahl(r[0]), StilleDb.Text(r[1]) ?? "", StilleDb.Text(r[2]) ?? "",
                        r[3] is DBNull ? 0 : Convert.ToDouble(r[3], CultureInfo.InvariantCulture)));
            }
            return new AufbauVerwendungDaten(zeilen, zeilen.Sum(z => z.Flaeche), 0, 0, 0);
        }

        // ─────────────────────────────── Baustoffe ───────────────────────────────

        /// <summary>Die Katalogbaustoffe zur Wahl einer Schicht eines Katalogaufbaus (positive Nummern, wie in der Katalogmaske).</summary>
        private static IReadOnlyList<BaustoffWahl> Katalogbaustoffwahl() => new BaustoffCtrl().LesenKatalog(null, null)
            .Select(b => new BaustoffWahl(b.ID, b.Bezeichner ?? "", b.Lambda, b.Rho, b.Cp, b.Bezeichner ?? "", b.Gruppe ?? "", true)).ToList();

        /// <summary>Die Baustoffe zur Wahl einer Schicht eines Projektaufbaus: die des Katalogs (negativ) und die des Projekts.</summary>
        private static IReadOnlyList<BaustoffWahl> Projektbaustoffwahl(int idProjekt)
        {
            var liste = Katalogbaustoffwahl().Select(b => b with { Id = -b.Id }).ToList();
            if (idProjekt > 0 && DataRepository.TabelleVorhanden("Tab_Baustoff"))
                foreach (DataRow r in DataRepository.GetDataTable("SELECT \"ID\" FROM \"Tab_Baustoff\" WHERE \"ID_Projekt\" = ? ORDER BY \"Bezeichner\", \"ID\"",
                             new DbParam("@p", idProjekt)).Rows)
                    if (new BaustoffCtrl().LesenProjektsatz(StilleDb.Zahl(r[0])) is { } b)
                        liste.Add(new BaustoffWahl(b.ID, b.Bezeichner ?? "", b.Lambda, b.Rho, b.Cp, b.Bezeichner ?? "", b.Gruppe ?? ""));
            return liste;
        }

        /// <summary>Ein Baustoff des Katalogs oder des Projekts für den Baustoff-Reiter; <c>null</c>, wenn es ihn nicht gibt.</summary>
        private static BaustoffreiterDaten? Baustoffreiter(int id, bool katalog)
        {
            BaustoffModel? b = katalog ? new BaustoffCtrl().LesenKatalogsatz(id) : new BaustoffCtrl().LesenProjektsatz(id);
            if (b == null) return null;
            IReadOnlyList<Baustoffsynonymeintrag> synonyme = katalog ? BaustoffsynonymCtrl.Lesen(b.ID) : Array.Empty<Baustoffsynonymeintrag>();
            string Zusatz(string schluessel) => b.Zusatz.TryGetValue(schluessel, out object? w) ? Convert.ToString(w, CultureInfo.InvariantCulture) ?? "" : "";
            // Die Prüfzeile: die Befunde der Katalogprüfung am Baustoff, die Ampel die strengste unter ihnen.
            var befunde = katalog ? Bauteilkatalogpruefung.Pruefen().AmSatz(Katalogsatzart.Baustoff, b.ID) : Array.Empty<(Katalogpruefregel Regel, Katalogpruefsatz Satz)>();
            Pruefampel ampel = befunde.Select(x => x.Satz.Ampel).DefaultIfEmpty(Pruefampel.Gruen).Max();
            // Die Verwendung eines Projektbaustoffs: je Schicht ihr Aufbau mit der Zahl seiner Bauteile.
            var verwendung = katalog ? Array.Empty<BaustoffNachzug.Verwendungszeile>() : BaustoffNachzug.Verwendung(b.ID);
            var aufbauten = verwendung.GroupBy(v => v.IdAufbau).Select(g => g.First()).ToList();
            return new BaustoffreiterDaten(b.ID, katalog, b.Bezeichner ?? "", b.Gruppe ?? "", b.Lambda, b.Rho, b.Cp, b.Herkunft ?? "",
                Zusatz("Quelle"), Zusatz("Quellkennung"), synonyme.Select(z => z.Materialname).ToList(),
                new BaustoffVerwendungDaten(0, aufbauten.Count, aufbauten.Sum(v => v.Bauteile), 0, 0, 0, synonyme.Count))
            {
                Verwendungszeilen = verwendung.Select(v => new BaustoffVerwendungZeileDaten(v.Aufbau, v.Schicht, v.Bauteile)).ToList(),
                Synonymzeilen = synonyme.Select(z => new SynonymDaten(z.Id, z.Materialname, z.Sprache, z.Quelle, z.Ausgeliefert)).ToList(),
                Bearbeitbar = !b.ReadOnly,
                Schlosstext = b.ReadOnly ? Resource.BTE_BAUSTOFF_SCHLOSS : "",
                Klasse = b.KlasseCode ?? "",
                IdKatalogstoff = katalog ? b.ID : null,
                MueMin = Bauteilkatalog.Zahl(b.Zusatz, "Mue_Min"),
                MueMax = Bauteilkatalog.Zahl(b.Zusatz, "Mue_Max"),
                Ampel = ampel == Pruefampel.Rot ? "ROT" : ampel == Pruefampel.Gelb ? "GELB" : "GRUEN",
                Pruefhinweise = befunde.Select(x => x.Satz.Text is { Length: > 0 } t ? x.Regel.Titel + ": " + t : x.Regel.Titel).ToList(),
            };
        }

        /// <summary>
        /// Schreibt die Kennwerte (λ, ρ, cp, μ) eines Baustoffs: ein Katalogbaustoff über
        /// <see cref="BaustoffCtrl.KatalogAendern"/> (geprüft, gesperrte bleiben), ein Projektbaustoff in
        /// seinen Satz, soweit die Spalten da sind.
        /// </summary>
        private static BauteileditorErgebnisDaten BaustoffSchreiben(BaustoffkennwerteDaten k)
        {
            var ctrl = new BaustoffCtrl();
            BaustoffModel? b = k.Katalog ? ctrl.LesenKatalogsatz(k.Id) : ctrl.LesenProjektsatz(k.Id);
            if (b == null) return new BauteileditorErgebnisDaten(false, string.Format(CultureInfo.CurrentCulture, Resource.BST_MSG_FEHLER, k.Id), null, null, false);
            if (BaustoffCtrl.KatalogPruefen(b.Bezeichner, k.Lambda, k.Rho, k.Cp) is { } fehler)
                return new BauteileditorErgebnisDaten(false, fehler, null, null, false);
            b.Lambda = k.Lambda;
            b.Rho = k.Rho;
            b.Cp = k.Cp;
            b.Zusatz["Mue_Min"] = k.MueMin;
            b.Zusatz["Mue_Max"] = k.MueMax;
            if (k.Katalog)
            {
                BaustoffCtrl.Ergebnis e = ctrl.KatalogAendern(b);
                return new BauteileditorErgebnisDaten(e.Ok, e.Meldung ?? "", null, null, false);
            }
            if (b.ReadOnly) return new BauteileditorErgebnisDaten(false, Resource.ADM_SPEICHERN_GESPERRT, null, null, false);
            var spalten = new HashSet<string>(DataRepository.SpaltenVonTabelle("Tab_Baustoff"), StringComparer.OrdinalIgnoreCase);
            var werte = new (string Spalte, object? Wert)[] { ("Lambda", k.Lambda), ("Rho", k.Rho), ("cp", k.Cp), ("Mue_Min", k.MueMin), ("Mue_Max", k.MueMax) }
                .Where(w => spalten.Contains(w.Spalte)).ToList();
            DataRepository.ExecuteNonQuery("UPDATE \"Tab_Baustoff\" SET " + string.Join(", ", werte.Select(w => "\"" + w.Spalte + "\" = ?")) + " WHERE \"ID\" = ?",
                werte.Select(w => new DbParam("@w", w.Wert ?? DBNull.Value)).Append(new DbParam("@id", b.ID)).ToArray());
            return new BauteileditorErgebnisDaten(true, "", null, null, false);
        }
    }
}
