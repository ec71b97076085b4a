/*
 * Compares the cost positions of one plant against the positions of the rate templates traced back
 * for it, and can then bring the plant's costs into line with them. Vorschau checks the
 * preconditions through Katalogrueckweg, then walks every position of every template, with
 * category 2 templates last, and classifies each position as missing, deviating or equal.
 * Ausfuehren runs the same preview again, creates missing rows by applying each affected template
 * once, and then writes the catalog rate into each deviating position. Whether a value is held in
 * the position's amount or in its supplement's unit price depends on whether the measurement basis
 * is absolute.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WindowsFormsApplication1
{
    /// <summary>Ein Faktor der Vorlage und sein Befund gegenueber der Anlage.</summary>
    public sealed class Abgleichzeile
    {
        /// <summary>
        /// Category id of the source template; Kopf copies it back into the rebuilt template
        /// header.
        /// </summary>
        public int Kategorie;
        /// <summary>Bezeichnung wie im Katalog.</summary>
        public string Bezeichnung = "";
        public string Bemessung = "";
        /// <summary>Satz der Vorlagenposition.</summary>
        public double? Katalogwert;
        /// <summary>Was das Projekt hat; null wenn kein Wert. Bei absoluten
        /// Bemessungen der Betrag der Position, sonst der Einheitpreis des Zusatzes.</summary>
        public double? Projektwert;
        public Abgleichart Art;
        /// <summary>Kennung der Projektposition; 0 bei Fehlt.</summary>
        public int PositionsId;
        /// <summary>Vorlage, aus der die Zeile stammt — Ausgangspunkt einer
        /// fehlenden Zeile.</summary>
        public int VorlageId;
        /// <summary>
        /// Kopf uses this to rebuild the template header, so it must match the template that
        /// VorlageId names.
        /// </summary>
        public string Vorlagenname = "";
    }

    public sealed class Abgleichbefund
    {
        /// <summary>ungleich Keine = nicht ausfuehrbar; Zeilen leer.</summary>
        public Abgleichabsage Absage;
        public IReadOnlyList<Abgleichzeile> Zeilen = new List<Abgleichzeile>();
        public IReadOnlyList<string> Vorlagennamen = new List<string>();
        /// <summary>
        /// Counts are taken from Zeilen after classification, so together they always equal
        /// Zeilen.Count.
        /// </summary>
        public int Fehlt;
        public int WeichtAb;
        public int Gleich;
        /// <summary>Fehlt und WeichtAb sind umsetzbar.</summary>
        public bool Handlungsbedarf { get { return Fehlt + WeichtAb > 0; } }
    }

    public sealed class Abgleichergebnis
    {
        /// <summary>
        /// Unveraendert is the preview's Gleich count and is not checked again after the changes
        /// are written.
        /// </summary>
        public int Angelegt, Gesetzt, Unveraendert;
        public Abgleichabsage Absage;
        /// <summary>
        /// Set when a template header cannot be rebuilt, a template application reports an error,
        /// or a rate write fails; the remaining work still runs.
        /// </summary>
        public bool Fehler;
    }

    /// <summary>
    /// Bringt die Kosten einer Anlage an den Katalog der zurueckverfolgten
    /// Satzvorlagen. Kategorie 1 vor 2.
    /// </summary>
    public static class Katalogkostenabgleich
    {
        /// <summary>Betraege gelten als gleich, wenn sie sich um weniger als
        /// einen halben Cent unterscheiden.</summary>
        public const double TOLERANZ = 0.005;

        public static Abgleichbefund Vorschau(int idProjekt, int idAnlage, int komponentenId)
        {
            // The plant type is read from the database, so an unknown plant passes type 0 to the
            // full overload.
            return Vorschau(idProjekt, idAnlage, ArtDerAnlage(idAnlage), komponentenId);
        }

        public static Abgleichergebnis Ausfuehren(int idProjekt, int idAnlage, int komponentenId)
        {
            return Ausfuehren(idProjekt, idAnlage, ArtDerAnlage(idAnlage), komponentenId);
        }

        /// <summary>Variante mit der Komponentenbezeichnung statt der Kennung.</summary>
        public static Abgleichbefund Vorschau(int idProjekt, int idAnlage, string komponente)
        {
            return Vorschau(idProjekt, idAnlage, KomponentenId(komponente));
        }

        public static Abgleichergebnis Ausfuehren(int idProjekt, int idAnlage, string komponente)
        {
            return Ausfuehren(idProjekt, idAnlage, KomponentenId(komponente));
        }

        /// <summary>Darf die Aktion gezeigt werden?</summary>
        public static bool Abgleichbar(int idAnlage, string komponente)
        {
            // Checks fewer conditions than Vorschau, so the action can be shown and the preview
            // can still refuse with KeinGewerk or KeineZuordnung.
            int komp = KomponentenId(komponente);
            return komp > 0
                && Katalogrueckweg.SatzvorlagenDerAnlage(idAnlage, ArtDerAnlage(idAnlage), komp).Count > 0;
        }

        internal static int KomponentenId(string komponente)
        {
            if (string.IsNullOrEmpty(komponente)) return 0;
            // If several components share the name, the smallest ID wins; no match or a null
            // result gives 0.
            object w = DataRepository.ExecuteScalar(
                "SELECT MIN(\"ID\") FROM \"Tab_KostenKomponente\" WHERE \"Komponente\" = ?",
                new DbParam("@k", komponente));
            return (w == null || w == DBNull.Value)
                ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);
        }

        private static int ArtDerAnlage(int idAnlage)
        {
            // Skips the query for non-positive ids; a missing plant also yields 0.
            if (idAnlage <= 0) return 0;
            object w = DataRepository.ExecuteScalar(
                "SELECT \"ID_Type\" FROM \"Tab_Energieanlagen\" WHERE \"ID\" = ?",
                new DbParam("@a", idAnlage));
            return (w == null || w == DBNull.Value)
                ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);
        }

        public static Abgleichbefund Vorschau(int idProjekt, int idAnlage, int idType, int komponentenId)
        {
            var b = new Abgleichbefund();
            // Non-positive ids are reported as KeinGewerk as well, not only an unknown trade.
            if (idProjekt <= 0 || idAnlage <= 0 || komponentenId <= 0
                || !Katalogrueckweg.Gewerkbekannt(idType))
            {
                b.Absage = Abgleichabsage.KeinGewerk;
                return b;
            }
            if (Katalogrueckweg.UrsprungsSatz(idAnlage, idType) <= 0)
            {
                b.Absage = Abgleichabsage.KeineZuordnung;
                return b;
            }
            IReadOnlyList<KostenVorlageKopf> vorlagen =
                Katalogrueckweg.SatzvorlagenDerAnlage(idAnlage, idType, komponentenId);
            if (vorlagen.Count == 0)
            {
                b.Absage = Abgleichabsage.KeineSatzvorlage;
                return b;
            }

            var zeilen = new List<Abgleichzeile>();
            // Kategorie 1 vor 2.
            foreach (KostenVorlageKopf v in vorlagen.OrderBy(v => v.KategorieId == 2 ? 1 : 0))
            {
                foreach (KostenVorlagenPosition p in KostenVorlagenCtrl.Positionen(v.Id))
                    zeilen.Add(Pruefe(idProjekt, idAnlage, komponentenId, v, p));
            }
            b.Zeilen = zeilen;
            b.Fehlt = zeilen.Count(z => z.Art == Abgleichart.Fehlt);
            b.WeichtAb = zeilen.Count(z => z.Art == Abgleichart.WeichtAb);
            b.Gleich = zeilen.Count(z => z.Art == Abgleichart.Gleich);
            // Lists every traced template, including those whose positions were all equal.
            b.Vorlagennamen = vorlagen.Select(v => v.Name ?? "").ToList();
            return b;
        }

        private static Abgleichzeile Pruefe(int idProjekt, int idAnlage, int komponentenId,
                                            KostenVorlageKopf v, KostenVorlagenPosition p)
        {
            var z = new Abgleichzeile
            {
                Kategorie = v.KategorieId,
                Bezeichnung = p.Bezeichnung ?? "",
                Bemessung = string.IsNullOrEmpty(p.Bemessung) ? "BETRAG" : p.Bemessung,
                Katalogwert = p.Satz,
                // Vorlage mitfuehren: die fehlende Zeile ist deren Ausgangspunkt.
                VorlageId = v.Id,
                Vorlagenname = v.Name ?? ""
            };
            // The catalog name is matched against the cost factor master by name. If no master
            // entry exists, the row counts as missing without a project lookup.
            int stamm = StammId(p.Bezeichnung);
            if (stamm <= 0) { z.Art = Abgleichart.Fehlt; return z; }
            int id = KostenPositionCtrl.FindePosition(idProjekt, v.KategorieId, komponentenId,
                                                      stamm, idAnlage);
            if (id <= 0) { z.Art = Abgleichart.Fehlt; return z; }
            z.PositionsId = id;
            z.Projektwert = Projektsatz(id, z.Bemessung);
            // Only rows that found a position reach this point, so every WeichtAb or Gleich row
            // carries a PositionsId.
            z.Art = Gleich(z.Projektwert, z.Katalogwert) ? Abgleichart.Gleich : Abgleichart.WeichtAb;
            return z;
        }

        public static Abgleichergebnis Ausfuehren(int idProjekt, int idAnlage, int idType, int komponentenId)
        {
            var r = new Abgleichergebnis();
            // Ausfuehren recomputes the preview rather than accepting one, so it acts on the
            // current database state.
            Abgleichbefund b = Vorschau(idProjekt, idAnlage, idType, komponentenId);
            if (b.Absage != Abgleichabsage.Keine)
            {
                r.Absage = b.Absage;
                return r;
            }
            r.Unveraendert = b.Gleich;

            // Zuerst fehlende Zeilen anlegen, dann abweichende Saetze setzen.
            if (b.Fehlt > 0)
            {
                // A template with several missing positions is applied only once, because the
                // template ids are made distinct first.
                foreach (int id in b.Zeilen
                    .Where(z => z.Art == Abgleichart.Fehlt).Select(z => z.VorlageId).Distinct())
                {
                    KostenVorlageKopf v = Kopf(b, id, komponentenId);
                    if (v == null) { r.Fehler = true; continue; }
                    UebernahmeErgebnis u =
                        KostenVorlagenUebernahmeCtrl.AusVorlage(idProjekt, v, idAnlage);
                    r.Angelegt += u.Angelegt;
                    if (u.Fehler) r.Fehler = true;
                }
            }
            // Uses the preview taken before the templates were applied; rows created in the
            // previous step are not compared again.
            foreach (Abgleichzeile z in b.Zeilen.Where(x => x.Art == Abgleichart.WeichtAb))
            {
                if (SatzSetzen(z)) r.Gesetzt++;
                else r.Fehler = true;
            }
            return r;
        }

        /// <summary>Die Kopfzeile zur gefundenen Vorlage — fuer
        /// KostenVorlagenUebernahmeCtrl.AusVorlage.</summary>
        private static KostenVorlageKopf Kopf(Abgleichbefund befund, int idVorlage, int komponentenId)
        {
            // Any row of the template carries the same name and category, so the first one is
            // enough.
            Abgleichzeile z = befund.Zeilen.FirstOrDefault(x => x.VorlageId == idVorlage);
            return z == null ? null : new KostenVorlageKopf
            {
                Id = idVorlage, Name = z.Vorlagenname,
                KomponentenId = komponentenId, KategorieId = z.Kategorie, IstStandard = false
            };
        }

        private static bool SatzSetzen(Abgleichzeile z)
        {
            // Rows with no position to write to count as a failure in Ausfuehren.
            if (z.PositionsId <= 0) return false;
            KostenPositionCtrl.Zusatz zu = KostenPositionCtrl.LiesZusatzNachId(z.PositionsId);
            // For an absolute basis, a missing catalog rate is written as an amount of 0.
            double k = z.Katalogwert ?? 0.0;
            if (Absolut(z.Bemessung))
            {
                // Der Betrag traegt den Wert; der Zusatz bleibt unveraendert.
                return KostenPositionCtrl.SetzeBetragMitZusatz(z.PositionsId, k, zu);
            }
            // For a non-absolute basis, the catalog rate goes into the supplement's unit price,
            // which may be null. The current amount is read back and written unchanged.
            zu.Einheitpreis = z.Katalogwert;
            return KostenPositionCtrl.SetzeBetragMitZusatz(
                z.PositionsId, KostenPositionCtrl.LiesBetrag(z.PositionsId), zu);
        }

        /// <summary>Absolute Bemessungen tragen den Wert als Betrag der
        /// Position — nicht im Zusatz. Unbekannte gelten als absolut.</summary>
        internal static bool Absolut(string bemessung)
        {
            BemessungKatalog.Info i = BemessungKatalog.Finde(
                string.IsNullOrEmpty(bemessung) ? "BETRAG" : bemessung);
            // A basis that BemessungKatalog does not know is compared and written through the
            // amount.
            return i == null || i.Absolut;
        }

        private static double? Projektsatz(int positionsId, string bemessung)
        {
            // Reads the same place that SatzSetzen writes, so a value set by Ausfuehren compares
            // as equal in a later preview.
            return Absolut(bemessung)
                ? KostenPositionCtrl.LiesBetrag(positionsId)
                : KostenPositionCtrl.LiesZusatzNachId(positionsId).Einheitpreis;
        }

        /// <summary>Zwei fehlende Werte gelten als gleich; sonst Vergleich
        /// mit Toleranz.</summary>
        internal static bool Gleich(double? projekt, double? katalog)
        {
            if (!projekt.HasValue && !katalog.HasValue) return true;
            if (!projekt.HasValue || !katalog.HasValue) return false;
            // With TOLERANZ 0.005, a project value of 10.004 against a catalog value of 10.000
            // counts as equal, while 10.006 deviates.
            return Math.Abs(projekt.Value - katalog.Value) < TOLERANZ;
        }

        internal static int StammId(string bezeichnung)
        {
            if (string.IsNullOrWhiteSpace(bezeichnung)) return 0;
            // If several master entries share the name, the largest StammID wins. Blank names
            // return 0 without running the query.
            object w = DataRepository.ExecuteScalar(
                "SELECT MAX(StammID) FROM Tab_Kostenfaktor WHERE Bezeichnung = ?",
                new DbParam("@b", bezeichnung));
            return (w == null || w == DBNull.Value)
                ? 0 : Convert.ToInt32(w, CultureInfo.InvariantCulture);
        }
    }
}
