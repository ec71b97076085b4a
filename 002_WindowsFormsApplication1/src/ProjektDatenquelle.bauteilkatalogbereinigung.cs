using System;
using System.Linq;
using EPOS.UI.Dialoge.Bedarf;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Bereinigung der Bauteilkataloge für die Bauteilaufbau-Verwaltung: Vorschau und Ausführen
    /// von <see cref="Bauteilkatalogbereinigung"/>, je Gruppe als Posten mit den betroffenen Sätzen und
    /// ihrem Ziel (dem Satz, der bleibt, oder der vorgeschlagenen Klasse).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>Der Weg der Katalogbereinigung: die Vorschau aller Gruppen, das Ausführen der gewählten.</summary>
        private static Katalogbereinigungsweg Bauteilkatalogbereinigungsweg() => new(
            () => new KatalogbereinigungDaten(Bauteilkatalogbereinigung.Vorschau(Enum.GetValues<Bereinigungsgruppe>()).Posten
                .Select(Bereinigungspostendaten).ToList()),
            codes =>
            {
                Bereinigungsergebnis e = Bauteilkatalogbereinigung.Ausfuehren(codes
                    .Select(c => Enum.TryParse(c, out Bereinigungsgruppe g) ? g : (Bereinigungsgruppe?)null).OfType<Bereinigungsgruppe>().ToList());
                return new KatalogbereinigungsergebnisDaten(e.Ok, e.Ok
                    ? Textmit(Resource.BKB_ERGEBNIS, e.Zahlen.Values.Sum(), e.Altnamen)
                    : Textmit(Resource.BKB_FEHLER, e.Meldung));
            });

        /// <summary>
        /// Ein Posten der Anzeige: Code ist der Name der Gruppe; vorbelegt sind die Zusammenführungen,
        /// das Löschen der unbenutzten Baustoffe bleibt eine eigene Wahl.
        /// </summary>
        private static KatalogbereinigungspostenDaten Bereinigungspostendaten(Bereinigungsposten p) => new(
            p.Gruppe.ToString(),
            Resource.ResourceManager.GetString("BKB_GRUPPE_" + p.Gruppe.ToString().ToUpperInvariant(), Resource.Culture) ?? p.Gruppe.ToString(),
            p.Zahl, p.Grundmenge, p.Gruppen, p.Zaehlbar,
            p.Gruppe is Bereinigungsgruppe.BaustoffKennwerte or Bereinigungsgruppe.AufbauSchichtfolge,
            p.Gruppe == Bereinigungsgruppe.BaustoffUnbenutzt,
            p.Saetze.Select(s => new KatalogbereinigungssatzDaten(s.Art.ToString().ToUpperInvariant(), s.Id, s.Name,
                s.ZielName ?? (s.Vorschlag == null ? "" : Bauteilkatalog.KlasseText(true, s.Vorschlag)))).ToList());
    }
}
