using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    // ====================================================================
    //  KK_Kaeltemaschine — Kaelteversorgung eines Projekts.
    //
    //    SorptionLesen        die Sorptionsanlagen je
    //                         Kaeltemaschinenanlage: Bindung, gekoppelt
    //                         oder ungekoppelt, bei gekoppelten der
    //                         Zielspeicher.
    //    SorptionsLader       welche gekoppelten Anlagen an einem
    //                         Kaeltespeicher laden.
    // ====================================================================
    public static class KaelteversorgungCtrl
    {
        /// Die Sorptionsanlagen eines Projekts in der Reihenfolge der
        /// Kaeltefolge.  Gekoppelt, wenn sich ein gekoppelter Lauf bilden
        /// laesst; sonst zaehlt der ungekoppelte Lauf.
        public static List<Sorptionsanlage> SorptionLesen(int idProjekt)
        {
            return SorptionLesen(idProjekt, null, null);
        }

        // Lieferzeilen und Stand werden, falls nicht uebergeben, erst bei
        // der ersten gekoppelten Anlage gelesen.
        private static List<Sorptionsanlage> SorptionLesen(
            int idProjekt, List<Z_AnlageSenkeModel> lieferzeilen, KaeltefolgeStand stand)
        {
            var erg = new List<Sorptionsanlage>();
            if (idProjekt <= 0) return erg;
            try
            {
                List<KaeltemaschineAnlageModel> anlagen = KaeltemaschineAnlageCtrl.ListeStill(idProjekt);
                foreach (KaeltemaschineAnlageModel a in Kaeltefolge.KaeltemaschinenOrdnen(anlagen))
                {
                    if (a == null || a.AnlagenId <= 0) continue;
                    if (!a.IdKaeltemaschine.HasValue) continue;
                    KaeltemaschineModel m = KaeltemaschineCtrl.LadenStill(a.IdKaeltemaschine.Value);
                    // Most machines have no sorption block and are skipped here without any error.
                    if (m?.Sorption == null) continue;                       // normal: kein Block
                    // The coupled run is tried first; the uncoupled run is only formed when no
                    // coupled one can be built.
                    Sorptionsantrieb s = KaeltemaschineSorptionCtrl.LaufBildenGekoppelt(
                        m, a.AnlagenId, out bool _);
                    bool gekoppelt = s != null;
                    if (!gekoppelt)
                        s = KaeltemaschineSorptionCtrl.LaufBilden(m, a.AnlagenId);  // der ungekoppelte Lauf
                    if (s == null) continue;                                 // kein Block an der Anlage
                    var z = new Sorptionsanlage
                    {
                        AnlagenId = a.AnlagenId,
                        Bezeichner = !string.IsNullOrWhiteSpace(a.Bezeichner)
                            ? a.Bezeichner.Trim()
                            : (!string.IsNullOrWhiteSpace(m.Bezeichner)
                                ? m.Bezeichner.Trim()
                                : "#" + a.AnlagenId),
                        Gekoppelt = gekoppelt,
                        BindungRaum = s.BindungRaum,
                        BindungProzess = s.BindungProzess,
                    };
                    if (gekoppelt)
                    {
                        // Both are read only once, on the first coupled Anlage, and reused for the
                        // rest of the loop.
                        lieferzeilen ??= Lieferzeilen(idProjekt);
                        stand ??= Kaeltefolge.Lesen(idProjekt);
                        ZielspeicherSetzen(idProjekt, z, lieferzeilen, stand);
                    }
                    erg.Add(z);
                }
            }
            catch (Exception)
            {
                // Any failure while reading gives an empty list instead of a partial one, so
                // callers never see only some of the Anlagen.
                erg.Clear();
            }
            return erg;
        }

        /// Der Zielspeicher einer Anlage mit der Grenze seiner Zeile „PufferKaelte“;
        /// so liest auch der Jahreslauf, welchen Kaeltespeicher eine Kaeltemaschine laedt.
        internal static void ZielspeicherSetzen(int idProjekt, Sorptionsanlage e,
                                                List<Z_AnlageSenkeModel> lieferzeilen,
                                                KaeltefolgeStand stand)
        {
            // Kaeltespeicher, die zugleich Kaeltequelle sind, zaehlen nicht
            // als Ladeziel.
            IReadOnlyList<WaermesenkeClass.PufferInfo> speicher = stand?.Kaeltespeicher
                ?? new List<WaermesenkeClass.PufferInfo>();
            // A Kaeltespeicher that is itself a Kaeltequelle is left out of the charging targets.
            HashSet<int> kandidaten = new HashSet<int>(
                speicher.Where(p => p != null
                                    && !Kaeltefolge.IstKaeltequelle(idProjekt, p.ID))
                .Select(p => p.ID));
            // Only plain delivery rows of this Anlage to a candidate Kaeltespeicher count;
            // coupling rows and other targets are ignored.
            var zeilen = lieferzeilen.Where(z =>
                z != null && z.Kaeltesenke && !z.IstKopplungszeile &&
                z.ID_Anlage == e.AnlagenId &&
                string.Equals((z.Ziel ?? "").Trim(), "PufferKaelte", StringComparison.Ordinal) &&
                kandidaten.Contains(z.ID_Puffer)).ToList();
            var ziele = zeilen.Select(z => z.ID_Puffer).Distinct().ToList();
            // With two or more distinct target stores no store is chosen and the Anlage is only
            // flagged as ambiguous, so Zielspeicher stays 0.
            if (ziele.Count > 1) { e.Mehrdeutig = true; return; }
            if (ziele.Count == 0) return;
            e.Zielspeicher = ziele[0];
            // The limit is taken from the first matching row; zero or negative values become 0.
            e.Ladegrenze = zeilen.First().Ladegrenze > 0 ? zeilen.First().Ladegrenze : 0d;
        }

        /// Die gekoppelten Sorptionsanlagen, die einen Kaeltespeicher laden.
        public static List<Sorptionsanlage> SorptionsLader(int idProjekt, int idPuffer)
        {
            // IDs of zero or below give an empty list without reading anything.
            if (idProjekt <= 0 || idPuffer <= 0) return new List<Sorptionsanlage>();
            return SorptionLesen(idProjekt)
                .Where(s => s.Gekoppelt && s.Zielspeicher == idPuffer)
                .ToList();
        }

        /// Die Kaelte-Lieferzeilen eines Projekts; leer, wenn die
        /// Senkenspalte fehlt.
        public static List<Z_AnlageSenkeModel> Lieferzeilen(int idProjekt)
        {
            if (idProjekt <= 0 || !KaeltelieferungSchema.SenkenspalteVorhanden())
                return new List<Z_AnlageSenkeModel>();
            return new Z_AnlageSenkeCtrl().LesenKaelteJeProjekt(idProjekt);
        }

        /// Die Kaelteversorgung eines Projekts: welche Erzeuger Raum- und
        /// Prozesskaelte liefern, die Sorptionsanlagen und die Namen der
        /// Kaeltespeicher.
        public static Versorgung Lesen(int idProjekt)
        {
            var v = new Versorgung();
            if (idProjekt <= 0) return v;
            KaeltefolgeStand stand = Kaeltefolge.Lesen(idProjekt);
            List<KaelteerzeugerEintrag> erzeuger = Kaeltefolge.KaeltespeicherLader(stand);
            foreach (WaermesenkeClass.PufferInfo p in stand.Kaeltespeicher)
                if (p != null && !v.Kaeltespeicher.ContainsKey(p.ID))
                    v.Kaeltespeicher[p.ID] = p.Bezeichner.Length > 0
                        ? p.Bezeichner : Resource.PSP_BEZEICHNER_ERSATZ;
            // Die Lieferzeilen werden einmal gelesen und mit der
            // Sorptionsseite geteilt.
            List<Z_AnlageSenkeModel> lieferzeilen = Lieferzeilen(idProjekt);
            // The generator IDs are passed in the order of KaeltespeicherLader, so z.Erzeuger[i]
            // below lines up with erzeuger[i].
            Kaeltezuordnung z = Zuordnung(lieferzeilen, erzeuger.Select(e => e.AnlagenId).ToList());
            // Without a Zuordnung every generator counts for both room and process cooling, as
            // long as its sorption binding allows it.
            v.Zuordnungsweg = z != null;
            v.Sorption = SorptionLesen(idProjekt, lieferzeilen, stand);
            // Coupled sorption Anlagen are listed before the generators and only by their binding.
            foreach (Sorptionsanlage s in v.Sorption.Where(s => s.Gekoppelt))
            {
                if (s.BindungRaum) v.Raum.Add(s.Bezeichner);
                if (s.BindungProzess) v.Prozess.Add(s.Bezeichner);
            }
            for (int i = 0; i < erzeuger.Count; i++)
            {
                // A null right means no restriction from the Zuordnung.
                Kaeltezuordnung.Erzeugerrecht recht = z != null ? z.Erzeuger[i] : null;
                Sorptionsanlage als = v.Sorption.FirstOrDefault(
                    x => !x.Gekoppelt && x.AnlagenId == erzeuger[i].AnlagenId);
                // Eine ungekoppelte Sorptionsanlage liefert nur, wofuer sie
                // gebunden ist.
                if (recht == null || recht.Raum) { if (als == null || als.BindungRaum) v.Raum.Add(erzeuger[i].Bezeichner ?? ""); }
                if (recht == null || recht.Prozess) { if (als == null || als.BindungProzess) v.Prozess.Add(erzeuger[i].Bezeichner ?? ""); }
            }
            return v;
        }

        /// Die Zuordnung der Erzeuger aus den Lieferzeilen.
        public static Kaeltezuordnung Zuordnung(
            IReadOnlyList<Z_AnlageSenkeModel> lieferzeilen, IReadOnlyList<int> anlagen)
        {
            var erzeuger = (anlagen ?? Array.Empty<int>())
                .Select(id => new Kaelteerzeuger { AnlagenID = id }).ToList();
            // Built with no buffer stores and null as last argument, so only the delivery rows
            // decide the rights.
            return Kaeltezuordnung.Bilden(lieferzeilen, erzeuger, Array.Empty<SimulationPufferspeicher>(), null);
        }

        /// Ob das Projekt Bedarfszeilen der Kaelteart PROZESS hat.
        public static bool ProzesskaelteVorhanden(int idProjekt)
        {
            if (idProjekt <= 0) return false;
            // A table whose Kaelte_Art column cannot be read counts as zero rows, so the sum is
            // only over readable tables.
            return Zeilen("Z_Projekt_Kaeltebedarf", KaelteArtSchema.ProfilLesbar(), idProjekt)
                 + Zeilen("Z_ProjektWaermebedarf", KaelteArtSchema.LastgangLesbar(), idProjekt) > 0;
        }

        /// Die IDs aller Kaeltespeicher, an die Prozesszeilen des Projekts
        /// gebunden sind.  Ohne lesbare Bindungsspalten bleibt die Menge leer.
        public static HashSet<int> GebundeneKaeltespeicher(int idProjekt)
        {
            var erg = new HashSet<int>();
            if (idProjekt <= 0) return erg;
            // Each table is read only when both the Kaelte_Art and the binding column can be read;
            // otherwise it adds nothing.
            if (KaelteArtSchema.ProfilLesbar() && KaelteWaermeKopplungSpeicherSchema.BindungProfilLesbar())
                Bindungen("Z_Projekt_Kaeltebedarf",
                          DataRepository.SpalteVorhanden("Z_Projekt_Kaeltebedarf", "Deckung"),
                          idProjekt, erg);
            if (KaelteArtSchema.LastgangLesbar() && KaelteWaermeKopplungSpeicherSchema.BindungLastgangLesbar())
                Bindungen("Z_ProjektWaermebedarf", Z_ProjektKaeltebedarfCtrl.LastgangDeckungLesbar(), idProjekt, erg);
            return erg;
        }

        /// Zaehlt die Prozesszeilen einer Bedarfstabelle.
        private static int Zeilen(string tabelle, bool lesbar, int idProjekt)
        {
            if (!lesbar) return 0;
            object o = StilleDb.Scalar(
                "SELECT COUNT(*) FROM \"" + tabelle + "\" WHERE ID_Projekt = ? AND Kaelte_Art = ?",
                StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt),
                StilleDb.Par("@art", DbParamTyp.VarWChar, "PROZESS"));
            return StilleDb.Zahl(o, 0);
        }

        /// Sammelt die gebundenen Kaeltespeicher der Prozesszeilen einer
        /// Bedarfstabelle; mit Deckungsspalte nur zentral gedeckte Zeilen.
        private static void Bindungen(string tabelle, bool mitDeckung, int idProjekt, HashSet<int> ids)
        {
            var t = mitDeckung
                ? StilleDb.Tabelle(
                    "SELECT DISTINCT ID_Pufferspeicher FROM \"" + tabelle
                    + "\" WHERE ID_Projekt = ? AND Kaelte_Art = ? AND ID_Pufferspeicher > 0 AND (Deckung IS NULL OR Deckung = ?)",
                    StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt),
                    StilleDb.Par("@art", DbParamTyp.VarWChar, "PROZESS"),
                    StilleDb.Par("@deck", DbParamTyp.VarWChar, "zentral"))
                : StilleDb.Tabelle(
                    "SELECT DISTINCT ID_Pufferspeicher FROM \"" + tabelle
                    + "\" WHERE ID_Projekt = ? AND Kaelte_Art = ? AND ID_Pufferspeicher > 0",
                    StilleDb.Par("@proj", DbParamTyp.Integer, idProjekt),
                    StilleDb.Par("@art", DbParamTyp.VarWChar, "PROZESS"));
            if (t == null) return;
            foreach (System.Data.DataRow r in t.Rows)
            {
                int id = StilleDb.Zahl(StilleDb.Feld(r, "ID_Pufferspeicher"), 0);
                // IDs of zero or below, and unreadable values that Zahl turns into 0, are skipped.
                if (id > 0) ids.Add(id);
            }
        }

        /// Das Ergebnis von Lesen: die Erzeuger fuer Raum- und Prozesskaelte,
        /// die Sorptionsanlagen und die Namen der Kaeltespeicher.
        public sealed class Versorgung
        {
            public List<string> Raum = new List<string>();
            public List<string> Prozess = new List<string>();
            public bool Zuordnungsweg;

            public List<Sorptionsanlage> Sorption = new List<Sorptionsanlage>();

            public Dictionary<int, string> Kaeltespeicher = new Dictionary<int, string>();
        }

        /// Die Sorptionsrolle einer Kaeltemaschinenanlage: Bindung,
        /// Kopplungszustand und bei gekoppelten Anlagen der Zielspeicher.
        public sealed class Sorptionsanlage
        {
            public int AnlagenId;
            public string Bezeichner = "";
            public bool Gekoppelt;
            /// <summary>
            /// Both bindings default to true, so an Anlage delivers both room and process cooling
            /// unless the run says otherwise.
            /// </summary>
            public bool BindungRaum = true;
            public bool BindungProzess = true;

            public int Zielspeicher;     // 0 == kein Zielspeicher
            public double Ladegrenze;    // die Grenze der Zielspeicher-Zeile
            public bool Mehrdeutig;      // mehrere Zielspeicher
        }
    }
}
