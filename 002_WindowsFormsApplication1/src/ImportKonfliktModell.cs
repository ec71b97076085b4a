using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Regeln der Klärungsmaske zum Import: was an einer Prüfung ein Konflikt ist, welche Aktionen
    /// für ihn in Frage kommen (mit Vorgabe), wie Befund und Aktion heißen und was an den Entscheidungen
    /// beanstandet wird, bevor geschrieben werden darf.
    /// </summary>
    public static class ImportKonfliktModell
    {
        /// <summary>Eine Beanstandung: die Zeile (Stelle der Entscheidung), ihr Grund und der betroffene Name.</summary>
        public sealed record Beanstandung(int Zeile, Beanstandungsgrund Grund, string Name);

        /// <summary>Warum eine Entscheidung nicht geschrieben werden darf.</summary>
        public enum Beanstandungsgrund
        {
            /// <summary>Der Name ist leer, schon vergeben oder in der Auswahl doppelt.</summary>
            NameUngueltig,
            /// <summary>„Ersetzen“ ohne eindeutiges Ziel.</summary>
            ErsetzenOhneZiel,
        }

        /// <summary>
        /// Ein Konflikt: ein Satz gleichen Namens ist vorhanden, der Name ist im Bestand mehrfach oder in der
        /// Auswahl doppelt, oder ein Bestandssatz wurde über die alte Bezeichnung gefunden.
        /// </summary>
        public static bool IstKonflikt(ImportPruefung p)
            => p != null && (p.Vorhanden != null || p.NameMehrfachInDb || p.NameDoppeltInAuswahl
                             || p.Befund == ImportBefund.BezeichnungAlt);

        /// <summary>Zahl der Prüfungen mit Konflikt.</summary>
        public static int Konflikte(IEnumerable<ImportPruefung> pruefungen)
            => (pruefungen ?? Enumerable.Empty<ImportPruefung>()).Count(IstKonflikt);

        /// <summary>Kopftext der Maske aus der Zahl der Zeilen und der Konflikte.</summary>
        public static string KopfText(int zeilen, int konflikte)
            => string.Format(CultureInfo.CurrentCulture, Resource.IMP_KONFLIKT_KOPF, zeilen, konflikte);

        /// <summary>
        /// Die erlaubten Aktionen zur Prüfung in Anzeigereihenfolge, dazu die vorgegebene:
        /// ohne Konflikt nur Anlegen; bei alter Bezeichnung Ersetzen (vorgegeben, wenn die Zuordnung
        /// eindeutig ist), als neu anlegen oder auslassen; bei vorhandenem Namen auslassen (vorgegeben),
        /// überschreiben (nur bei abweichendem, nicht schreibgeschütztem Satz) oder als neu anlegen.
        /// </summary>
        public static List<KonfliktAktion> ErlaubteAktionen(ImportPruefung p, out KonfliktAktion vorgabe)
        {
            if (!IstKonflikt(p))
            {
                vorgabe = KonfliktAktion.Anlegen;
                return new List<KonfliktAktion> { KonfliktAktion.Anlegen };
            }
            if (p.Befund == ImportBefund.BezeichnungAlt && p.Ersetzbar.Count > 0)
            {
                vorgabe = p.ZuordnungUneindeutig ? KonfliktAktion.Auslassen : KonfliktAktion.Ersetzen;
                return new List<KonfliktAktion> { KonfliktAktion.Ersetzen, KonfliktAktion.AlsNeuAnlegen, KonfliktAktion.Auslassen };
            }
            vorgabe = KonfliktAktion.Auslassen;
            List<KonfliktAktion> erlaubt = new List<KonfliktAktion> { KonfliktAktion.Auslassen };
            if (Ueberschreibbar(p)) erlaubt.Add(KonfliktAktion.Ueberschreiben);
            erlaubt.Add(KonfliktAktion.AlsNeuAnlegen);
            return erlaubt;
        }

        /// <summary>
        /// Überschreiben geht nur auf genau einen vorhandenen, nicht schreibgeschützten Satz, der inhaltlich
        /// abweicht, und nicht bei einem in der Auswahl doppelten Namen.
        /// </summary>
        private static bool Ueberschreibbar(ImportPruefung p)
            => p.Vorhanden != null && !p.Vorhanden.ReadOnly && !p.NameMehrfachInDb && !p.NameDoppeltInAuswahl
               && p.AbweichendeSpalten.Count > 0;

        /// <summary>Anzeigetext einer Aktion.</summary>
        public static string AktionText(KonfliktAktion aktion)
        {
            switch (aktion)
            {
                case KonfliktAktion.Auslassen: return Resource.IMP_KONFLIKT_AKTION_AUSLASSEN;
                case KonfliktAktion.Ueberschreiben: return Resource.IMP_KONFLIKT_AKTION_UEBERSCHREIBEN;
                case KonfliktAktion.AlsNeuAnlegen: return Resource.IMP_KONFLIKT_AKTION_UMBENENNEN;
                case KonfliktAktion.Ersetzen: return Resource.IMP_KONFLIKT_AKTION_ERSETZEN;
                default: return Resource.IMP_KONFLIKT_AKTION_IMPORTIEREN;
            }
        }

        /// <summary>
        /// Problembeschreibung der Prüfung, eine Zeile je Befund (durch <see cref="Environment.NewLine"/> getrennt).
        /// </summary>
        public static string BefundText(ImportPruefung p)
        {
            if (p == null) return "";
            CultureInfo k = CultureInfo.CurrentCulture;
            List<string> zeilen = new List<string>();
            string name = p.Kandidat?.Name ?? "";
            if (p.Befund == ImportBefund.BezeichnungAlt)
                zeilen.Add(string.Format(k, p.ZuordnungUneindeutig ? Resource.IMP_KONFLIKT_BEFUND_ALTNAME_UNEINDEUTIG
                                                                  : Resource.IMP_KONFLIKT_BEFUND_ALTNAME,
                                         p.Kandidat?.AlterName ?? "", name));
            if (p.Vorhanden != null)
                zeilen.Add(p.AbweichendeSpalten.Count == 0
                    ? string.Format(k, Resource.IMP_KONFLIKT_BEFUND_IDENTISCH, name)
                    : string.Format(k, Resource.IMP_KONFLIKT_BEFUND_NAME_VORHANDEN, name, string.Join(", ", p.AbweichendeSpalten)));
            if (p.NameMehrfachInDb) zeilen.Add(string.Format(k, Resource.IMP_KONFLIKT_BEFUND_NAME_MEHRFACH, name));
            if (p.NameDoppeltInAuswahl) zeilen.Add(string.Format(k, Resource.IMP_KONFLIKT_BEFUND_AUSWAHL_DOPPELT, name));
            if (p.Vorhanden != null && p.Vorhanden.ReadOnly) zeilen.Add(Resource.IMP_KONFLIKT_HINWEIS_READONLY);
            if (zeilen.Count == 0) zeilen.Add(Resource.IMP_KONFLIKT_BEFUND_NEU);
            return string.Join(Environment.NewLine, zeilen);
        }

        /// <summary>
        /// Prüft die Entscheidungen vor dem Schreiben; die erste Beanstandung oder <c>null</c>. Ein neuer Name
        /// darf nicht leer, nicht unter <paramref name="vergeben"/> und nicht schon von einer anderen
        /// anzulegenden Zeile belegt sein; „Ersetzen“ braucht ein Ziel.
        /// </summary>
        public static Beanstandung Pruefe(IReadOnlyList<KonfliktEntscheidung> entscheidungen, ICollection<string> vergeben)
        {
            if (entscheidungen == null) return null;
            HashSet<string> belegt = new HashSet<string>(StringComparer.Ordinal);
            for (int i = 0; i < entscheidungen.Count; i++)
            {
                KonfliktEntscheidung e = entscheidungen[i];
                if (e == null) continue;
                string name;
                if (e.Aktion == KonfliktAktion.Ersetzen)
                {
                    if (e.ErsetzenZiel() == 0)
                        return new Beanstandung(i, Beanstandungsgrund.ErsetzenOhneZiel, e.Pruefung?.Kandidat?.Name ?? "");
                    continue;
                }
                if (e.Aktion == KonfliktAktion.AlsNeuAnlegen)
                {
                    name = (e.NeuerName ?? "").Trim();
                    if (name.Length == 0 || Vergeben(vergeben, name))
                        return new Beanstandung(i, Beanstandungsgrund.NameUngueltig, name);
                }
                else if (e.Aktion == KonfliktAktion.Anlegen)
                    name = (e.Pruefung?.Kandidat?.Name ?? "").Trim();
                else
                    continue;
                // Zwei anzulegende Zeilen mit demselben Namen: die zweite wird beanstandet.
                if (!belegt.Add(DublettenPruefung.NormalisiereName(name)))
                    return new Beanstandung(i, Beanstandungsgrund.NameUngueltig, name);
            }
            return null;
        }

        /// <summary>Text der Beanstandung.</summary>
        public static string BeanstandungsText(Beanstandung b)
        {
            if (b == null) return "";
            string vorlage = b.Grund == Beanstandungsgrund.ErsetzenOhneZiel
                ? Resource.IMP_KONFLIKT_ERSETZEN_ZIEL : Resource.IMP_KONFLIKT_NAME_UNGUELTIG;
            return string.Format(CultureInfo.CurrentCulture, vorlage, b.Name, b.Zeile + 1);
        }

        /// <summary>
        /// Ein freier Name zum Kandidaten: der Name mit angehängter laufender Nummer „ (2)“, „ (3)“ …,
        /// die erste, die unter <paramref name="vergeben"/> nicht vorkommt.
        /// </summary>
        public static string NamensVorschlag(string kandidat, ICollection<string> vergeben)
        {
            string grund = (kandidat ?? "").Trim();
            for (int n = 2; ; n++)
            {
                string vorschlag = grund + " (" + n.ToString(CultureInfo.InvariantCulture) + ")";
                if (!Vergeben(vergeben, vorschlag)) return vorschlag;
            }
        }

        /// <summary>Ob der Name vergeben ist: über den Vergleicher der Sammlung oder in der Namensvergleichsform.</summary>
        private static bool Vergeben(ICollection<string> vergeben, string name)
        {
            if (vergeben == null) return false;
            if (vergeben.Contains(name)) return true;
            string norm = DublettenPruefung.NormalisiereName(name);
            return vergeben.Any(v => DublettenPruefung.NormalisiereName(v) == norm);
        }
    }
}
