using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WindowsFormsApplication1.MyResource;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Arbeitsschritte der Konditionierung. Dieser Teil erkennt die Zeiträume, die aus der
/// Vorgabematrix stammen, und prüft eine Zelle der Matrix.
/// </summary>
public static partial class Konditionierungsarbeit
{
    /// <summary>
    /// Ob eine Regel ein Matrixbereich ist: ein Zeitraum der Art
    /// <see cref="Kalenderbedienung.ART_FERIEN"/> oder <see cref="Kalenderbedienung.ART_SAISON"/>
    /// (Schreibweise wie in <see cref="Kalenderbedienung"/>), der den Zeilen FERIEN und SAISON der
    /// Matrix folgt, nicht den eigenen Perioden des Kalenders. Feiertage nie.
    /// </summary>
    public static bool IstMatrixbereich(Kalenderregel regel) =>
        regel != null && !regel.IstFeiertag
        && (string.Equals(regel.Art?.Trim(), Kalenderbedienung.ART_FERIEN, StringComparison.OrdinalIgnoreCase)
            || string.Equals(regel.Art?.Trim(), Kalenderbedienung.ART_SAISON, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Prüft eine Zelle der Matrix für eine Größe und Zeile: die Zeile muss es geben; „aus“
    /// gilt nur für Heiz- und Kühlsoll; ein Wert muss in der Spanne der Größe liegen (der
    /// Nennwert nur endlich und nicht negativ); ein Zeitraum reicht über die Stunden 0 … 24,
    /// in der Zeile SAISON über die Tage 1 … 365.
    /// </summary>
    /// <returns>Die Meldung zum ersten Fehler, oder <c>null</c>.</returns>
    public static string Zellenpruefung(Konditionierungsgroesse groesse, string zeile, Matrixzelle zelle)
    {
        if (Konditionierungsstand.Zeilenindex(zeile) < 0)
            return string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_BEDIENUNG_ZEILE_FEHLT, zeile);
        if (zelle == null) return null;
        bool sollwert = groesse is Konditionierungsgroesse.Heizsoll or Konditionierungsgroesse.Kuehlsoll;
        if (zelle.Aus && !sollwert)
            return Resource.KOND_MSG_BEDIENUNG_ZELLEN;
        if (zelle.Belegt && !zelle.Aus)
        {
            bool gilt = zeile == "NENNWERT" && Konditionierungsgroessen.HatNennwert(groesse)
                ? double.IsFinite(zelle.Wert) && zelle.Wert >= 0
                : Konditionierungsgroessen.ImBereich(groesse, zelle.Wert);
            if (!gilt)
                return string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_WERT_AUSSERHALB,
                    zelle.Wert.ToString("G6", CultureInfo.InvariantCulture), Konditionierungsgroessen.Bereichstext(groesse));
        }
        (int min, int max) = zeile == "SAISON" ? (1, 365) : (0, 24);
        if (zelle.Von is int von && (von < min || von > max) || zelle.Bis is int bis && (bis < min || bis > max))
            return Resource.KOND_MSG_BEDIENUNG_ZELLEN;
        return null;
    }

    /// <summary>
    /// Der Inhalt eines Orts als Vorlage seiner Größe: die Zeilen der Größe, wie die Ebene sie
    /// zeigt (die einer Zone ergänzt um die des Gebäudes), der Kalender, den sie zeigt, mit seiner
    /// Herkunft, und die Ferien der Ebene. Scheitert, wo es die Zone nicht gibt.
    /// </summary>
    public static Ebenenergebnis AlsVorlage(Konditionierungsarbeitsstand stand, Konditionierungsort ort)
    {
        if (stand == null) throw new ArgumentNullException(nameof(stand));
        if (ort == null) throw new ArgumentNullException(nameof(ort));
        Konditionierungsstand ebene = stand.Ebene(ort.Zone);
        if (ebene == null) return Ebenenergebnis.Fehler(Resource.KOND_MSG_EIGNER_FEHLT);
        Konditionierungsgroesse g = ort.Groesse;
        Matrixspalte spalte = stand.Matrix(ort.Zone).Spalte(g);
        var inhalt = Konditionierungsstand.Leer(Kalendereigentuemer.Vorlage, ebene.Ferienliste);
        foreach (string zeile in DbWerte.KOND_ZEILEN)
            inhalt = inhalt.MitVorgabe(g, zeile, spalte.Zeile(zeile));
        Konditionierungskalender kalender = stand.Ansichtskalender(g, ort.Zone);
        if (kalender != null)
        {
            Kalenderherkunft herkunft = ebene.Kalender(g) != null ? ebene.Herkunft(g) : stand.Gebaeude.Herkunft(g);
            inhalt = inhalt.MitKalender(g, kalender, herkunft);
        }
        return Ebenenergebnis.Gut(inhalt);
    }

    /// <summary>
    /// Ob der Bestand die Lüftung als Gesamtangabe trägt: eine positive Luftwechselrate, die noch
    /// nicht in Infiltration und Nutzerlüftung aufgeteilt ist. Ohne Bestand nicht.
    /// </summary>
    public static bool Gesamtangabe(Matrixeingang bestand) =>
        bestand != null && double.IsFinite(bestand.Luftwechselrate) && bestand.Luftwechselrate > 0;

    /// <summary>
    /// Übernimmt eine Vorlage an einem Ort: ihre Zellen in die Spalte der Größe (eine Zelle, die
    /// nichts trägt, lässt die des Orts stehen; Nennwert und Saison bleiben) und ihren Kalender
    /// mit der Vorlage als Herkunft; der Nennwert des bisherigen Kalenders bleibt, seine eigenen
    /// Perioden und Feiertage bleiben auf den Rängen, die die Vorlage frei lässt, seine
    /// Matrixbereiche ersetzt sie. Abgelehnt: eine unbekannte Zone, eine Vorlage einer anderen
    /// Größe, eine Zelle, die <see cref="Zellenpruefung"/> nicht besteht. Eine Rückfrage: die
    /// Lüftung an einem Ort, dessen Bestand eine <see cref="Gesamtangabe"/> trägt. Die Bilanz
    /// zählt den ersetzten Kalender.
    /// </summary>
    public static Konditionierungsschritt VorlageUebernehmen(Konditionierungsarbeitsstand stand, Konditionierungsort ort,
        Konditionierungsvorlage vorlage)
    {
        if (stand == null) throw new ArgumentNullException(nameof(stand));
        if (ort == null) throw new ArgumentNullException(nameof(ort));
        if (vorlage == null) throw new ArgumentNullException(nameof(vorlage));
        Konditionierungsstand ebene = stand.Ebene(ort.Zone);
        if (ebene == null) return Konditionierungsschritt.Fehler(Resource.KOND_MSG_EIGNER_FEHLT);
        Konditionierungsgroesse g = ort.Groesse;
        if (vorlage.Groesse != g)
            return Konditionierungsschritt.Fehler(string.Format(CultureInfo.CurrentCulture, Resource.KOND_MSG_KOPIE_RICHTUNG,
                Konditionierungsgroessen.Kennwort(vorlage.Groesse), Konditionierungsgroessen.Kennwort(g)));

        Konditionierungskalender alt = ebene.Kalender(g);
        Konditionierungsbilanz bilanz = Bilanz(Ersetzt(Konditionierungspostenart.Kalender, alt != null ? 1 : 0));
        if (g == Konditionierungsgroesse.Lueftung && Gesamtangabe(ort.Zone is long id
                ? stand.AufgeloesterBestand(stand.Zone(id)) : stand.Gebaeude.Bestand))
            return Konditionierungsschritt.Frage(bilanz);

        Konditionierungsstand inhalt = vorlage.Inhalt ?? Konditionierungsstand.Leer(Kalendereigentuemer.Vorlage, null);
        Konditionierungsstand neu = ebene;
        foreach (string zeile in DbWerte.KOND_ZEILEN.Where(z => z != "NENNWERT" && z != "SAISON"))
        {
            Matrixzelle zelle = inhalt.Vorgabe(g, zeile);
            if (!Konditionierungsstand.Traegt(zelle)) continue;
            string fehler = Zellenpruefung(g, zeile, zelle);
            if (fehler != null) return Konditionierungsschritt.Fehler(fehler);
            neu = neu.MitVorgabe(g, zeile, zelle);
        }

        Konditionierungskalender kalender = inhalt.Kalender(g);
        if (kalender != null)
        {
            try
            {
                var perioden = kalender.Perioden.ToList();
                var raenge = new HashSet<int>(perioden.Select(r => r.Rang));
                if (alt != null)
                    perioden.AddRange(alt.Perioden.Where(r => !IstMatrixbereich(r) && raenge.Add(r.Rang)));
                neu = neu.MitKalender(g, new Konditionierungskalender(g, kalender.Grundangabe,
                    alt?.Nennwert ?? kalender.Nennwert, perioden), new Kalenderherkunft(vorlage.Name, null, vorlage.AusProfil));
            }
            catch (ArgumentException ex)
            {
                return Konditionierungsschritt.Fehler(ex.Message);
            }
        }
        return Konditionierungsschritt.Gut(stand.MitEbene(ort.Zone, neu), bilanz);
    }
}
