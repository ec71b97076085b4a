using System.Data;
using System.Linq;
using EPOS.UI.Seiten.Pufferspeicher;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Die Klassenwahl der Pufferauslegung: die Klasse des geöffneten Puffers übersteuern oder zur
    /// abgeleiteten zurückkehren (<see cref="PufferAuslegungsklasse.Ableiten"/>).
    /// </summary>
    public sealed partial class ProjektDatenquelle
    {
        /// <summary>
        /// Setzt die Klasse der Startdaten: mit einem Persistenzwert übersteuert die Wahl die
        /// Ableitung (Herkunft <see cref="PufferKlassenquelle.Uebersteuert"/>), ohne ihn gilt die
        /// abgeleitete Klasse. Die Startdaten tragen danach Klasse, Anzeige, abgeleitete Klasse, die
        /// Solarladung der Klasse und als Eingabe die Nutzungen ihrer Zonen
        /// (<see cref="PufferAuslegungsklasse.Zonen"/>), nach denen die Rechnung Zonen und Kriterien
        /// wählt. Ein unbekannter Wert und jede Wahl am Kältespeicher (nicht übersteuerbar) werden
        /// abgelehnt: <c>null</c>.
        /// </summary>
        private static PufferAuslegungStartDaten? PufferklasseSetzen(PufferAuslegungStartDaten start, string? wert)
        {
            PufferKlasse? wahl = PufferAuslegungsklasse.AusPersistenzwert(wert);
            if (!string.IsNullOrWhiteSpace(wert) && wahl == null) return null;
            DataRow? r = start.IdPuffer is int id
                ? DataRepository.GetDataTable("SELECT * FROM \"Tab_Pufferspeicher\" WHERE \"ID\" = ?", new DbParam("?", id)).Rows.Cast<DataRow>().FirstOrDefault()
                : null;
            PufferSpCtrl.KlassenSet nutzung = (r == null ? null : PufferSpCtrl.KlassenSetAusZeile(r)) ?? new PufferSpCtrl.KlassenSet(false, false, false);
            PufferKlassenableitung k = PufferAuslegungsklasse.Ableiten(new PufferAuslegungsklasse.Gaben
            {
                VerwendungKaelte = nutzung.Kaelte, VorlaufC = start.VorlaufC, Speichertyp = r == null ? null : Text(r["Speichertyp"]),
                Heizung = nutzung.Heizung, Brauchwasser = nutzung.Brauchwasser, Prozess = nutzung.Prozess,
                SolarLader = start.SolarKollektorflaecheM2 > 0, NeuerSpeicher = r == null,
            }, wahl);
            if (wahl != null && k.Quelle != PufferKlassenquelle.Uebersteuert) return null;
            var zonen = wahl == null ? (nutzung.Heizung, nutzung.Brauchwasser, nutzung.Prozess) : PufferAuslegungsklasse.Zonen(k.Klasse, nutzung.Heizung);
            (start.Eingabe.KlasseHeizung, start.Eingabe.KlasseBrauchwasser, start.Eingabe.KlasseProzess) = zonen;
            start.Klasse = k.Kurz;
            start.KlasseAnzeige = PufferAuslegungsklasse.Name(k.Klasse).ToString();
            start.KlasseAbgeleitet = PufferAuslegungsklasse.Name(k.Abgeleitet ?? k.Klasse).ToString();
            start.KlasseGewaehlt = wahl is PufferKlasse w ? PufferAuslegungsklasse.Persistenzwert(w) : null!;
            start.Solarladung = k.Solarladung && start.SolarKollektorflaecheM2 > 0;
            return start;
        }
    }
}
