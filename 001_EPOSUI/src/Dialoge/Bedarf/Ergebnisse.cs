/*
 * Holds the data used by the Bedarf dialogs. It has a result record for the Wohnfläche
 * calculation, GebaeudeZeitreihenTexte with display strings for map and time-series charts loaded
 * from MyResource.Resource, and ZoneDaten, the mutable model of one zone. ZoneDaten keeps most
 * inputs as nullable values and bundles those passed on to Zoneneingaben in Eingaben(). Kopie()
 * gives a copy whose Bauteile list and Konditionierung are copied separately from the original.
 * GleicheWerte() compares two zones group by group and reuses Eingaben(), so the bundled values
 * are checked in one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1;
using MyResource = WindowsFormsApplication1.MyResource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Ergebnis der Wohnflächen-Berechnung.
/// </summary>
/// <param name="Wert">Ergebniswert in <paramref name="Einheit"/>.</param>
/// <param name="Jahresnutzungsgrad">Jahresnutzungsgrad.</param>
/// <param name="Einheit">Einheit des Ergebniswerts.</param>
/// <param name="DezentralWarmwasser">Warmwasser wird dezentral bereitet.</param>
public sealed record GebaeudeWohnflaecheErgebnis(
    double Wert,
    double Jahresnutzungsgrad,
    string Einheit,
    bool DezentralWarmwasser);

/// <summary>
/// Anzeigetexte für Karte und Zeitreihen-Diagramme.
/// </summary>
public sealed class GebaeudeZeitreihenTexte
{
    // Titel & Export-Box

    public string Titel { get; set; } = MyResource.Resource.GEXP_KARTE_TITEL;
    /// <summary>
    /// Each initializer in this class reads its resource when an instance is constructed, so every
    /// new GebaeudeZeitreihenTexte starts with the resource texts of that moment. The setters let a
    /// caller replace single texts afterwards without touching the resources.
    /// </summary>
    public string Export { get; set; } = MyResource.Resource.GEXP_KARTE_EXPORT;
    public string ExportTipp { get; set; } = MyResource.Resource.GEXP_KARTE_EXPORT_TIPP;

    public string Gebaeude { get; set; } = MyResource.Resource.GEXP_KARTE_GEBAEUDE;
    public string Zone { get; set; } = MyResource.Resource.GEXP_KARTE_ZONE;
    public string Wahl { get; set; } = MyResource.Resource.GEXP_KARTE_WAHL;

    public string Ansicht { get; set; } = MyResource.Resource.GEXP_KARTE_ANSICHT;

    public string Leistung { get; set; } = MyResource.Resource.GEXP_KARTE_LEISTUNG;
    public string Bezug { get; set; } = MyResource.Resource.GEXP_KARTE_BEZUG;
    /// <summary>
    /// Jahr and Monat read DIAGRAMM_ keys, not GEXP_ keys like their neighbours, so editing those
    /// resource entries changes these texts as well.
    /// </summary>
    public string Jahr { get; set; } = MyResource.Resource.DIAGRAMM_BTN_JAHR;
    public string Monat { get; set; } = MyResource.Resource.DIAGRAMM_BTN_MONAT;
    public string Heizen { get; set; } = MyResource.Resource.GEXP_R_HEIZ;

    public string Kuehlen { get; set; } = MyResource.Resource.GEXP_R_KUEHL;

    public string Mittlere { get; set; } = MyResource.Resource.GEXP_KARTE_MITTL;

    public string Reihen { get; set; } = MyResource.Resource.GEXP_KARTE_REIHEN;

    public string Leer { get; set; } = MyResource.Resource.GEXP_KARTE_LEER;

    public string GrundKuehlZone { get; set; } =
        MyResource.Resource.GEXP_KARTE_GRUND_KUEHL_ZONE;

    public string GrundFlaeche { get; set; } =
        MyResource.Resource.GEXP_KARTE_GRUND_FLAECHE;

    public string Gemeinjahr { get; set; } = MyResource.Resource.GEXP_KARTE_GEMEINJAHR;
    public string Zeitraum { get; set; } = MyResource.Resource.GEXP_KARTE_ZEITRAUM;
    public string ZeitraumZurueck { get; set; } =
        MyResource.Resource.GEXP_KARTE_ZEITRAUM_ZURUECK;

    public string ZeitraumVor { get; set; } =
        MyResource.Resource.GEXP_KARTE_ZEITRAUM_VOR;

    public string GrundSortiert { get; set; } =
        MyResource.Resource.GEXP_KARTE_GRUND_SORTIERT;
    public string Farbe { get; set; } = MyResource.Resource.GEXP_KARTE_FARBE;
    public string Hausfarbe { get; set; } =
        MyResource.Resource.DIAGRAMM_HAUSFARBE;

    /// <summary>
    /// From Ort onward the keys switch from the GEXP_KARTE_ group to the GEXP_ZR_ group. Csv
    /// further down is the exception and reads a DIAGRAMM_ key.
    /// </summary>
    public string Ort { get; set; } = MyResource.Resource.GEXP_ZR_ORT;

    public string OrtTipp { get; set; } =
        MyResource.Resource.GEXP_ZR_ORT_TIPP;

    public string GrundOrte { get; set; } =
        MyResource.Resource.GEXP_ZR_GRUND_ORTE;

    public string GrundOrtLetzter { get; set; } =
        MyResource.Resource.GEXP_ZR_GRUND_ORT_LETZTER;

    /// <summary>
    /// The property name OrteZahl differs from its key GEXP_ZR_ORTE, so trace this text by key, not
    /// by property name.
    /// </summary>
    public string OrteZahl { get; set; } = MyResource.Resource.GEXP_ZR_ORTE;
    public string Tag { get; set; } = MyResource.Resource.GEXP_ZR_TAG;

    public string Typtag { get; set; } =
        MyResource.Resource.GEXP_ZR_TYPTAG;

    public string Kaeltester { get; set; } =
        MyResource.Resource.GEXP_ZR_KAELTESTER;

    public string Normaler { get; set; } =
        MyResource.Resource.GEXP_ZR_NORMALER;

    public string Waermster { get; set; } =
        MyResource.Resource.GEXP_ZR_WAERMSTER;

    public string TippKaeltester { get; set; } =
        MyResource.Resource.GEXP_ZR_TIPP_KAELTESTER;

    public string TippNormaler { get; set; } =
        MyResource.Resource.GEXP_ZR_TIPP_NORMALER;

    public string TippWaermster { get; set; } =
        MyResource.Resource.GEXP_ZR_TIPP_WAERMSTER;

    public string Darstellung { get; set; } =
        MyResource.Resource.GEXP_ZR_DARSTELLUNG;

    public string Stundenwerte { get; set; } =
        MyResource.Resource.GEXP_ZR_STUNDENWERTE;

    public string Tagesmittel { get; set; } =
        MyResource.Resource.GEXP_ZR_TAGESMITTEL;

    public string GrundTagesmittel { get; set; } =
        MyResource.Resource.GEXP_ZR_GRUND_TAGESMITTEL;

    public string Einheit { get; set; } = MyResource.Resource.GEXP_ZR_EINHEIT;

    public string Energieeinheit { get; set; } =
        MyResource.Resource.GEXP_ZR_ENERGIEEINHEIT;

    public string Reihenzahl { get; set; } =
        MyResource.Resource.GEXP_ZR_REIHENZAHL;

    public string HkNachsatz { get; set; } =
        MyResource.Resource.GEXP_ZR_HK_NACHSATZ;

    public string LastenNachsatz { get; set; } =
        MyResource.Resource.GEXP_ZR_LASTEN_NACHSATZ;

    public string Gestapelt { get; set; } =
        MyResource.Resource.GEXP_ZR_GESTAPELT;

    public string AlsLinien { get; set; } =
        MyResource.Resource.GEXP_ZR_ALS_LINIEN;
    public string Aufgefaechert { get; set; } =
        MyResource.Resource.GEXP_ZR_AUFGEFAECHERT;

    public string GrundLasten { get; set; } =
        MyResource.Resource.GEXP_ZR_GRUND_LASTEN;
    public string Zustand { get; set; } =
        MyResource.Resource.GEXP_ZR_ZUSTAND;

    public string ZustandHeiz { get; set; } =
        MyResource.Resource.GEXP_ZR_Z_HEIZ;

    public string ZustandSommer { get; set; } =
        MyResource.Resource.GEXP_ZR_Z_SOMMER;

    public string ZustandAusfall { get; set; } =
        MyResource.Resource.GEXP_ZR_Z_AUSFALL;

    public string Csv { get; set; } = MyResource.Resource.DIAGRAMM_BTN_CSV;
    public string CsvTipp { get; set; } = MyResource.Resource.GEXP_ZR_CSV_TIPP;
    public string Jahresarbeit { get; set; } =
        MyResource.Resource.GEXP_ZR_JAHRESARBEIT;
    public string Spitze { get; set; } =
        MyResource.Resource.GEXP_ZR_SPITZE;

    public string Vollbenutzung { get; set; } =
        MyResource.Resource.GEXP_ZR_VOLLBENUTZUNG;
    public string Zoom { get; set; } = MyResource.Resource.GEXP_ZR_ZOOM;
    public string ZoomTipp { get; set; } = MyResource.Resource.GEXP_ZR_ZOOM_TIPP;
    public string Bereich { get; set; } = MyResource.Resource.GEXP_ZR_BEREICH;
    public string Spanne { get; set; } = MyResource.Resource.GEXP_ZR_SPANNE;
    public string DarstellungKlappe { get; set; } =
        MyResource.Resource.GEXP_ZR_DARSTELLUNG_KLAPPE;

    public string Zeitlich { get; set; } =
        MyResource.Resource.GEXP_ZR_ZEITLICH;

    public string Sortiert { get; set; } =
        MyResource.Resource.GEXP_ZR_SORTIERT;
    public string SortiertTipp { get; set; } =
        MyResource.Resource.GEXP_ZR_SORTIERT_TIPP;

    public string Vergroessern { get; set; } =
        MyResource.Resource.GEXP_ZR_VERGROESSERN;

    public string Verkleinern { get; set; } =
        MyResource.Resource.GEXP_ZR_VERKLEINERN;

    public string VergroessernTipp { get; set; } =
        MyResource.Resource.GEXP_ZR_VERGROESSERN_TIPP;

    public string VerkleinernTipp { get; set; } =
        MyResource.Resource.GEXP_ZR_VERKLEINERN_TIPP;

    public string TempRechts { get; set; } =
        MyResource.Resource.GEXP_ZR_TEMP_RECHTS;

    public string TempRechtsTipp { get; set; } =
        MyResource.Resource.GEXP_ZR_TEMP_RECHTS_TIPP;

    public string GemitteltTipp { get; set; } =
        MyResource.Resource.GEXP_ZR_GEMITTELT_TIPP;

    /// <summary>
    /// GemitteltTipp and GemitteltTippRoh are two separate resource texts. This class only supplies
    /// both; it does not choose which one is shown.
    /// </summary>
    public string GemitteltTippRoh { get; set; } =
        MyResource.Resource.GEXP_ZR_GEMITTELT_TIPP_ROH;
}

/* ======================================================== */
/*                    Modelle je Zone                         */
/* ======================================================== */

public sealed class ZoneDaten
{
    /// <summary>
    /// Kopie() copies Id unchanged and GleicheWerte() requires it to match, so a copy compares as
    /// the same zone rather than a new one.
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// Starts as a non-null string, so GleicheWerte() compares real text unless a caller assigns
    /// null.
    /// </summary>
    public string Bezeichner { get; set; } = "";
    public double? Nutzflaeche { get; set; }
    public double? Raumhoehe { get; set; }
    public double? Volumen { get; set; }

    /// <summary>
    /// Defaults to true, so a new zone counts as heated until it is set otherwise. The flag goes
    /// into Eingaben() and through that into GleicheWerte().
    /// </summary>
    public bool IstBeheizt { get; set; } = true;
    /// <summary>
    /// The Herkunft strings are not passed to Eingaben(), so they have no effect on the
    /// Zoneneingaben built from a zone. Kopie() carries them over with the other scalar fields.
    /// </summary>
    public string? NutzflaecheHerkunft { get; set; }
    public string? RaumhoeheHerkunft { get; set; }
    public string? VolumenHerkunft { get; set; }
    public string? IstBeheiztHerkunft { get; set; }
    public string? BewohnerHerkunft { get; set; }

    // TGA / Zone
    public double? SollTag { get; set; }
    public double? SollNacht { get; set; }
    public double? SollWochenende { get; set; }
    public double? SollFerien { get; set; }
    public double? Maximaleraumtemperatur { get; set; }
    public double? LuftwechselInfiltration { get; set; }
    public double? LuftwechselNutzer { get; set; }
    public double? InterneWaermegewinne { get; set; }
    public double? Bewohner { get; set; }
    public double? HeizungStrahlungsanteil { get; set; }
    public double? HeizleistungMaxKw { get; set; }
    /// <summary>
    /// As a bool? this has three states: true, false and unset. Eingaben() passes a null on
    /// unchanged.
    /// </summary>
    public bool? KuehlungAktiv { get; set; }
    public double? KuehlSollwert { get; set; }
    public double? KuehlSollwertNacht { get; set; }
    public double? KuehlleistungMaxKw { get; set; }

    // Wärmeübergabe
    public string? UebergabeArt { get; set; }
    public double? UebergabeExponent { get; set; }
    public double? UebergabeLeistungNennKw { get; set; }

    public double? AuslegungVorlauf { get; set; }
    public double? AuslegungRuecklauf { get; set; }
    public double? AuslegungRaumtemperatur { get; set; }
    public double? ReglerProportionalband { get; set; }

    // Kälteübergabe
    public string? KuehlUebergabeArt { get; set; }
    public double? KuehlUebergabeExponent { get; set; }
    public double? KuehlUebergabeLeistungNennKw { get; set; }
    /// <summary>
    /// VorheizzeitH is the only int? among the values handed to Eingaben(). It and
    /// Waermerueckgewinnung are the last two constructor arguments there.
    /// </summary>
    public int? VorheizzeitH { get; set; }
    public double? Waermerueckgewinnung { get; set; }
    /// <summary>
    /// Nachtlueftung is declared next to the inputs but is not passed to Eingaben(), which is why
    /// GleicheWerte() compares it on its own.
    /// </summary>
    public string? Nachtlueftung { get; set; }

    /// <summary>
    /// Builds a new Zoneneingaben from the current field values on every call. A result taken
    /// earlier does not follow later changes to the zone, and GleicheWerte() builds two of them per
    /// comparison.
    /// </summary>
    public Zoneneingaben Eingaben()
    {
        // The arguments are positional and mostly double?. Swapping two of them still compiles, so
        // the order must follow the constructor of Zoneneingaben exactly.
        return new(Nutzflaeche, Raumhoehe, Volumen,
            IstBeheizt,
            SollTag, SollNacht, SollWochenende, SollFerien, Maximaleraumtemperatur,
            HeizungStrahlungsanteil, HeizleistungMaxKw,
            LuftwechselInfiltration, LuftwechselNutzer, InterneWaermegewinne, Bewohner,
            UebergabeArt, UebergabeExponent, UebergabeLeistungNennKw,
            AuslegungVorlauf, AuslegungRuecklauf, AuslegungRaumtemperatur, ReglerProportionalband,
            KuehlungAktiv, KuehlSollwert, KuehlSollwertNacht, KuehlleistungMaxKw,
            KuehlUebergabeArt, KuehlUebergabeExponent, KuehlUebergabeLeistungNennKw,
            VorheizzeitH, Waermerueckgewinnung);
    }
    /// <summary>
    /// VorlageId and the members below lie outside Eingaben(), and GleicheWerte() checks each of
    /// them separately.
    /// </summary>
    public int? VorlageId { get; set; }

    /// <summary>
    /// Starts as an empty list, so Count and the loop in GleicheWerte() work on a new zone. The
    /// order of the parts matters there, because they are compared index by index.
    /// </summary>
    public List<BauteilDaten> Bauteile { get; set; } = new();
    public string? Nutzungsprofil { get; set; }
    public string? Kalendernutzung { get; set; }
    /// <summary>
    /// May be null. In that case Kopie() leaves it null, and GleicheWerte() sees its Fassung as
    /// null.
    /// </summary>
    public KonditionierungDaten? Konditionierung { get; set; }

    public ZoneDaten Kopie()
    {
        // MemberwiseClone copies every field in one step, including all nullable inputs and
        // strings. Strings are immutable, so sharing them does not let one zone change the other's
        // text. The list and Konditionierung would still be shared objects, which the next two
        // lines replace.
        ZoneDaten kopie = (ZoneDaten)this.MemberwiseClone();
        // Builds a new list from each part's Kopie(), so adding, removing or replacing parts in
        // the copy leaves the original list unchanged. For example, an original with 3 parts gives
        // a copy with its own list of 3, and removing one from the copy leaves the original at 3.
        kopie.Bauteile = this.Bauteile.Select(b => b.Kopie()).ToList();
        // A null Konditionierung stays null through the ?. operator. Otherwise the copy gets the
        // object returned by its Kopie() instead of the shared reference.
        kopie.Konditionierung = this.Konditionierung?.Kopie();
        return kopie;
    }

    public bool GleicheWerte(ZoneDaten? andere)
    {
        // Null never counts as equal. The cheap scalar checks come first, so a differing Id or
        // name returns before Eingaben() builds two objects.
        if (andere is null) return false;
        if (Id != andere.Id) return false;
        if (Bezeichner != andere.Bezeichner) return false;
        if (Nutzflaeche != andere.Nutzflaeche) return false;
        if (VorlageId != andere.VorlageId) return false;
        // Covers all the values collected in Eingaben() in one step. The Herkunft fields are
        // compared nowhere, so zones that differ only there count as equal.
        if (Eingaben() != andere.Eingaben()) return false;
        if (Nutzungsprofil != andere.Nutzungsprofil) return false;
        if (Kalendernutzung != andere.Kalendernutzung) return false;
        if (Nachtlueftung != andere.Nachtlueftung) return false;

        // Only Fassung is compared, not the rest of the Konditionierung. Because ?. turns a
        // missing Konditionierung into null, two zones without one are equal here. One zone with
        // it and one without differ unless the present one's Fassung is itself null.
        if (Konditionierung?.Fassung != andere.Konditionierung?.Fassung) return false;

        // The Count check comes first so the loop can index andere.Bauteile without running past
        // its end. For example, 3 parts against 4 returns false here, while 3 against 3 goes on to
        // compare part i with part i. The same parts in another order therefore count as
        // different.
        if (Bauteile.Count != andere.Bauteile.Count) return false;
        for (int i = 0; i < Bauteile.Count; i++)
            if (!Bauteile[i].GleicheWerte(andere.Bauteile[i])) return false;

        // Reached only when every check above has matched.
        return true;
    }
}
