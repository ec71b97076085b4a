using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Was Gebäudedialog, Gebäudeverwaltung, Klimaliste und Ergebnisseite zusätzlich aus dem Kern
    /// bekommen: die Kenndaten einer Projektkopie (Fläche, Art, Rechenweg, H_ges), die Ferien und die
    /// Heizsollwerte des Reiters Nutzung in den Spalten des Gebäudes (Schritt 365), das Importdatum
    /// einer Klimaregion (Schritt 366) und das Bedarfsergebnis des Projekts.
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Das Jahr, in dem ein Ferientag (Tag und Monat) als Jahrestag steht: ein Gemeinjahr.</summary>
        private const int FERIENJAHR = 2025;

        /// <summary>
        /// Der Ferienzeitraum <paramref name="i"/> (0 … 3) des Editors als Jahrestag in
        /// <c>Ferienbeginn_n</c> bzw. <c>Ferienende_n</c>, wie <see cref="Gebaeudeferien"/> sie liest;
        /// ohne Tag oder Monat oder mit einem ungültigen Datum leer.
        /// </summary>
        private static Gebaeudespalte SpalteFerien(int i, bool beginn) => new(
            (beginn ? "Ferienbeginn_" : "Ferienende_") + (i + 1).ToString(CultureInfo.InvariantCulture),
            d =>
            {
                int? tag = (beginn ? d.FerienBeginnTag : d.FerienEndeTag)[i], monat = (beginn ? d.FerienBeginnMonat : d.FerienEndeMonat)[i];
                if (tag is not int t || monat is not int m || m < 1 || m > 12 || t < 1 || t > DateTime.DaysInMonth(FERIENJAHR, m)) return null;
                return new DateTime(FERIENJAHR, m, t).DayOfYear;
            },
            (d, v) =>
            {
                int jahrestag = (int)Math.Round(Convert.ToDouble(v, CultureInfo.InvariantCulture));
                if (jahrestag < 1 || jahrestag > 365) return;
                DateTime datum = new DateTime(FERIENJAHR, 1, 1).AddDays(jahrestag - 1);
                (beginn ? d.FerienBeginnTag : d.FerienEndeTag)[i] = datum.Day;
                (beginn ? d.FerienBeginnMonat : d.FerienEndeMonat)[i] = datum.Month;
            });

        /// <summary>
        /// Ergänzt eine Zeile der Projektliste um die Kenndaten ihrer Projektkopie: Nutzfläche (als
        /// Wohnfläche in m² gespeichert), Gebäudeart, Beschreibung, den wirksamen Rechenweg und H_ges.
        /// </summary>
        private static GebaeudeProjektZeile GebaeudezeileKenndaten(GebaeudeProjektZeile z)
        {
            GebaeudeKatalogDaten satz = GebaeudeSatz(GebaeudeStammCtrl.TABLE_PROJ, new GebaeudeKatalogDaten { Id = z.IdZ, Name = z.Name });
            z.Wohnflaeche = satz.WohnflaecheGesamt ?? 0;
            z.Einheit = Flaechenangabe.GESPEICHERT;
            z.Art = satz.Gebaeudeart ?? "";
            z.Beschreibung = satz.Beschreibung ?? "";
            z.Rechenweg = Gebaeuderechenweg.Wirksam(satz.Rechenweg);
            z.HgesWK = Hges(satz, GebaeudeZonenweg(z.IdZ).Zonen);
            return z;
        }

        /// <summary>
        /// H_ges in W/K, wie ihn der Editor im Block der Leitwerte zeigt: H_T plus H_Ve des Satzes,
        /// mit Zonen die Summe der Zonenwerte (<see cref="GebaeudeArbeitsstand.HTAnzeige"/>,
        /// <see cref="GebaeudeArbeitsstand.HVeAnzeige"/>); <c>null</c>, wenn beide null sind (nichts angegeben).
        /// </summary>
        private static double? Hges(GebaeudeKatalogDaten satz, IReadOnlyList<ZoneDaten> zonen)
        {
            var arbeit = new GebaeudeArbeitsstand { Stand = satz, Zonen = zonen.ToList() };
            double h = arbeit.HTAnzeige + arbeit.HVeAnzeige;
            return h > 0 ? h : null;
        }

        /// <summary>H_ges des Katalogsatzes mit dem Namen samt seinen Zonen; <c>null</c> ohne Satz.</summary>
        private static double? KatalogHges(string name)
        {
            GebaeudeKatalogDaten satz = Katalogsatz(name);
            return satz.Id <= 0 ? null : Hges(GebaeudeSatz(GebaeudeStammCtrl.TABLE, satz), KatalogZonenweg(name).Zonen);
        }

        /// <summary>
        /// Schreibt im Vorgang die Werte der Katalogzeile, die <see cref="ProjektGebaeudeModel"/> nicht trägt
        /// (etwa Beschreibung, Gebäudeart, Bauart, Fläche je Nutzer, Ferien), in die Projektkopie; die
        /// Werte des Modells schreibt <see cref="GebaeudeStammCtrl.ProjektkopieUeberschreiben"/>.
        /// </summary>
        private static void KatalogwerteOhneModell(DbVorgang v, int idGebaeude, DataRow katalog)
        {
            var satz = new GebaeudeKatalogDaten();
            foreach (Gebaeudespalte s in GEBAEUDESPALTEN)
                if (StilleDb.Feld(katalog, s.Spalte) is { } wert) s.Setzen(satz, wert);
            var (spalten, werte) = Gebaeudewerte(satz, GebaeudeStammCtrl.TABLE_PROJ);
            var teile = spalten.Select((s, i) => (Spalte: s, Wert: werte[i]))
                .Where(t => typeof(ProjektGebaeudeModel).GetProperty(t.Spalte, BindingFlags.Public | BindingFlags.Instance) == null).ToList();
            if (teile.Count == 0) return;
            v.Ausfuehren("UPDATE \"Tab_Gebaeude\" SET " + string.Join(", ", teile.Select(t => "\"" + t.Spalte + "\" = ?")) + " WHERE \"ID\" = ?",
                teile.Select(t => t.Wert).Append(new DbParam("?", idGebaeude)).ToArray());
        }

        /// <summary>
        /// Die Heizsollwerte, die der Reiter Nutzung am Gebäude setzt (Größe Heizen seiner
        /// Konditionierung: Tag, Nacht mit ihrem Fenster, Wochenende, Ferien), in die Felder des Satzes,
        /// deren Spalten der Gebäudelauf liest. Eine Konditionierung, die der Reiter nicht bearbeitet hat
        /// (Fassung 0, etwa die gelesene), oder eine ohne Größe Heizen lässt die Felder, wie sie sind.
        /// </summary>
        private static void NutzungssollwerteUebernehmen(GebaeudeKatalogDaten d)
        {
            if (d.Konditionierung is not { Fassung: > 0 } k || k.Spalte(KonditionierungGroesse.Heizen) is not { } heizen) return;
            d.SollTag = heizen.Tag.Aus ? null : heizen.Tag.Wert;
            d.Nachtabsenkung = heizen.Nacht.Aus ? null : heizen.Nacht.Wert;
            d.NachtBeginn = heizen.Nacht.Von;
            d.NachtEnde = heizen.Nacht.Bis;
            d.Wochenendabsenkung = heizen.Wochenende.Aus ? null : heizen.Wochenende.Wert;
            d.SollFerien = heizen.Ferien.Aus ? null : heizen.Ferien.Wert;
        }

        /// <summary>
        /// Die Umkehrung von <see cref="NutzungssollwerteUebernehmen"/> beim Lesen: ein Satz ohne eigene
        /// Konditionierung, dessen Spalten Heizsollwerte tragen, zeigt sie im Reiter Nutzung als Zellen
        /// der Größe Heizen.
        /// </summary>
        private static void NutzungssollwerteZeigen(GebaeudeKatalogDaten d)
        {
            if (d.Konditionierung != null || (d.SollTag ?? d.Nachtabsenkung ?? d.Wochenendabsenkung ?? d.SollFerien) == null
                && d.NachtBeginn == null && d.NachtEnde == null) return;
            var heizen = new KonditionierungSpalte();
            heizen.Tag.Wert = d.SollTag;
            heizen.Nacht.Wert = d.Nachtabsenkung;
            heizen.Nacht.Von = d.NachtBeginn;
            heizen.Nacht.Bis = d.NachtEnde;
            heizen.Wochenende.Wert = d.Wochenendabsenkung;
            heizen.Ferien.Wert = d.SollFerien;
            d.Konditionierung = new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [KonditionierungGroesse.Heizen] = heizen });
        }

        /// <summary>Schreibt im Vorgang das heutige Datum als Importdatum der Region (Schritt 366); ohne Spalte nichts.</summary>
        private static void KlimaImportdatumSetzen(DbVorgang v, int idRegion)
        {
            if (!DataRepository.SpalteVorhanden(KlimaregionStammCtrl.TABLE, KlimaregionImportdatumSchema.SPALTE)) return;
            v.Ausfuehren("UPDATE \"Tab_Klimaregion_STAMM\" SET \"Importdatum\" = ? WHERE \"ID_Klimaregion\" = ?",
                new DbParam("?", DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)), new DbParam("?", idRegion));
        }

        /// <summary>Das gespeicherte Importdatum (<c>yyyy-MM-dd</c>) als Datum der Ansichtssprache; leer ohne oder mit unlesbarem Wert.</summary>
        private static string KlimaImportdatum(object wert) =>
            DateTime.TryParseExact(Text(wert), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime datum)
                ? datum.ToString("d", CultureInfo.CurrentCulture) : "";
    }
}
