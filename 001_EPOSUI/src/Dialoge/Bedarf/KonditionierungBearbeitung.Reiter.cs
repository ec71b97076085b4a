using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using EPOS.UI.Standards;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>Was eine Konditionierungsbearbeitung bearbeitet: das Gebäude oder eine Zone.</summary>
public enum KonditionierungArt
{
    Gebaeude,
    Zone
}

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil dient dem Reiter: er verwirft einen angelegten
/// Kalender, erneuert seine Woche aus der Matrix, nennt den Zustand einer Größe, speichert einen
/// Kalender als Vorlage, bildet die Freigabebänder je Ort und findet das Vorgabenprofil.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Ob das Gebäude oder eine Zone bearbeitet wird.</summary>
    public KonditionierungArt Art => IstZone ? KonditionierungArt.Zone : KonditionierungArt.Gebaeude;

    /// <summary>
    /// Verwirft den angelegten Kalender einer Größe: die Zellen der Matrix bleiben, der Kalender gilt
    /// wieder aus der Matrix (in einer Zone wieder der des Gebäudes). Mit <paramref name="melden"/>
    /// geht danach der Hinweis an den Rufer. Ohne angelegten Kalender geschieht nichts.
    /// </summary>
    public void Verwerfen(KonditionierungGroesse g, bool melden)
    {
        if (!Angelegt(g) || Spalte(g) is not { } s)
            return;
        Merken();
        s.Kalender = new KonditionierungKalender();
        Geaendert();
        if (melden)
            Melden?.Invoke(R.GBB_NUTZ_KAL_VERWERFEN_HINWEIS, WarnStufe.Hinweis);
    }

    /// <summary>
    /// Erneuert die Standardwoche des angelegten Kalenders aus der Matrix (<see cref="Matrixwoche"/>);
    /// seine Perioden bleiben. Ohne angelegten Kalender oder ohne Tageswert geschieht nichts.
    /// </summary>
    public void MatrixErneut(KonditionierungGroesse g)
    {
        if (!Angelegt(g) || Matrixwoche(g) is not { } woche)
            return;
        StandardwocheSetzen(g, woche);
    }

    /// <summary>
    /// Die Woche (7 × 24 Stunden, Montag zuerst) aus den Zellen der Matrix: an den Wochenendtagen der
    /// Wert des Wochenendes, sonst im Nachtfenster (von Beginn bis vor Ende, über Mitternacht, wenn das
    /// Ende nicht nach dem Beginn liegt) der Nachtwert, sonst der Tageswert. Nacht und Wochenende ohne
    /// Wert gelten wie der Tag; ohne Tageswert der Nennwert, ohne ihn null.
    /// </summary>
    internal double[]? Matrixwoche(KonditionierungGroesse g)
    {
        if ((Wert(g, KonditionierungZeile.Tag) ?? Wert(g, KonditionierungZeile.Nennwert)) is not double tag)
            return null;
        double nacht = Wert(g, KonditionierungZeile.Nacht) ?? tag;
        double wochenende = Wert(g, KonditionierungZeile.Wochenende) ?? tag;
        var (von, bis) = Zeiten(g, KonditionierungZeile.Nacht);
        var wochenendtage = MatrixWochenendtage;
        var woche = new double[WOCHENSTUNDEN];
        for (int d = 0; d < 7; d++)
        {
            for (int h = 0; h < 24; h++)
            {
                woche[d * 24 + h] = wochenendtage.Contains(d) ? wochenende
                    : ImFenster(h, von, bis) ? nacht
                    : tag;
            }
        }
        return woche;
    }

    /// <summary>Ob die Stunde im Fenster von Beginn bis vor Ende liegt; ohne beide Grenzen in keinem.</summary>
    private static bool ImFenster(int stunde, int? von, int? bis)
    {
        if (von is not int a || bis is not int b)
            return false;
        return a < b ? stunde >= a && stunde < b : stunde >= a || stunde < b;
    }

    /// <summary>
    /// Der Zustand des Kalenders einer Größe als Text: angelegt mit der Zahl seiner eigenen Perioden,
    /// vom Gebäude übernommen, aus der gewählten Vorlage, aus dem übernommenen Profil oder aus der Matrix.
    /// </summary>
    public string Zustand(KonditionierungGroesse g)
    {
        if (Angelegt(g))
        {
            int perioden = Kalender(g)?.EigenePerioden ?? 0;
            return perioden == 1
                ? R.KOND_TXT_ZUSTAND_ANGELEGT_EINE
                : string.Format(CultureInfo.CurrentCulture, R.KOND_TXT_ZUSTAND_ANGELEGT, perioden);
        }
        if (VomGebaeude(g))
            return R.KOND_TXT_ZUSTAND_GEBAEUDE;
        if (GewaehlteVorlage(g) is { } vorlage)
            return string.Format(CultureInfo.CurrentCulture, R.KOND_TXT_ZUSTAND_VORLAGE, vorlage.Name);
        if (Herkunftsstand is { Name.Length: > 0 } herkunft)
            return string.Format(CultureInfo.CurrentCulture, R.KOND_TXT_ZUSTAND_PROFIL, herkunft.Name);
        return R.KOND_TXT_ZUSTAND_MATRIX;
    }

    /// <summary>
    /// Der Zustand einer Größe in der Zeile der Zone: ein eigener Kalender, der des Gebäudes, sonst wie
    /// <see cref="Zustand"/>.
    /// </summary>
    public string Zonenzustand(KonditionierungGroesse g)
    {
        if (Angelegt(g))
            return R.KOND_TXT_ZUSTAND_EIGEN;
        return VomGebaeude(g) ? R.KOND_TXT_ZUSTAND_GEBAEUDE : Zustand(g);
    }

    /// <summary>
    /// Speichert den angelegten Kalender einer Größe mit ihren Zellen als Vorlage und wählt sie für die
    /// Größe. Ein leerer Name wird am Namen abgewiesen, ein nicht angelegter Kalender mit seinem Grund,
    /// ohne Schreibweg mit dem Grund „ohne Tabellen“.
    /// </summary>
    public KonditionierungVorlageErgebnis AlsVorlageSpeichern(KonditionierungGroesse g, KonditionierungVorlageEingabe eingabe)
    {
        string name = (eingabe?.Name ?? "").Trim();
        if (name.Length == 0)
            return new KonditionierungVorlageErgebnis(false, R.KOND_MSG_VORLAGE_NAME_UNGUELTIG, true, null);
        if (!Angelegt(g) || Spalte(g) is not { } s)
            return new KonditionierungVorlageErgebnis(false, Texte.GrundNichtAngelegt, false, null);
        var bereinigt = eingabe! with { Name = name, Beschreibung = (eingabe.Beschreibung ?? "").Trim() };
        var spalte = s.Kopie();
        var ergebnis = Schreiben(Weg.VorlageSpeichern is { } w ? () => w(g, bereinigt, spalte) : null);
        if (ergebnis.Ok && ergebnis.Vorlage is { } neu)
            _gewaehlt[g] = neu.Id;
        return ergebnis;
    }

    /// <summary>
    /// Die Freigabebänder: beim Gebäude eines für das Gebäude und eines je Zone, in einer Zone nur ihres.
    /// </summary>
    public IReadOnlyList<KonditionierungFreigabeband> Freigabebaender()
    {
        if (Zone is { } eigene)
            return new[] { Freigabeband(eigene.Bezeichner, this) };
        var baender = new List<KonditionierungFreigabeband> { Freigabeband(R.KOND_LBL_FREIGABE_GEBAEUDE, this) };
        foreach (var z in Arbeit.Zonen)
            baender.Add(Freigabeband(z.Bezeichner, new KonditionierungBearbeitung(Arbeit, z, _weg, _texte, _fragen)));
        return baender;
    }

    /// <summary>
    /// Das Band eines Orts über die 365 Tage: 1 für Heizen, 2 für Kühlen, 3 für beides, 0 für keines.
    /// Geheizt wird in der Saison des Heizens (nicht in einer unbeheizten Zone), gekühlt in der Saison
    /// des Kühlens, wo die Kühlung an ist.
    /// </summary>
    private static KonditionierungFreigabeband Freigabeband(string ort, KonditionierungBearbeitung b)
    {
        bool heizen = b.Zone?.IstBeheizt ?? true;
        bool kuehlen = b.KuehlungAktivHier;
        var heiz = b.Periode(KonditionierungGroesse.Heizen);
        var kuehl = b.Periode(KonditionierungGroesse.Kuehlen);
        var tage = new int[JAHRESTAGE];
        for (int tag = 1; tag <= JAHRESTAGE; tag++)
        {
            tage[tag - 1] = (heizen && InSaison(tag, heiz.Von, heiz.Bis) ? 1 : 0)
                | (kuehlen && InSaison(tag, kuehl.Von, kuehl.Bis) ? 2 : 0);
        }
        return new KonditionierungFreigabeband(ort, tage);
    }

    /// <summary>
    /// Ob ein Tag des Jahres in der Saison liegt: ohne Grenzen ganzjährig, sonst von Beginn bis Ende
    /// einschließlich, über den Jahreswechsel, wenn das Ende vor dem Beginn liegt.
    /// </summary>
    private static bool InSaison(int tag, int? von, int? bis)
    {
        if (von is not int a || bis is not int e)
            return von is null && bis is null;
        return a <= e ? tag >= a && tag <= e : tag >= a || tag <= e;
    }

    /// <summary>
    /// Das Profil, dessen Vorgaben gelten: das der übernommenen Vorgaben (nach Name), sonst das der
    /// Gebäudeart; null ohne Profile oder ohne Treffer.
    /// </summary>
    public KonditionierungProfilwahl? Vorgabenprofil()
    {
        if (!MitProfilen)
            return null;
        var profile = Profile();
        if (Herkunftsstand is { Name.Length: > 0 } herkunft
            && profile.FirstOrDefault(p => p.Name == herkunft.Name || p.Anzeige == herkunft.Name) is { } benannt)
            return benannt;
        return Weg.ProfilDerGebaeudeart?.Invoke(Arbeit.Stand.Gebaeudeart ?? "") is long id
            ? profile.FirstOrDefault(p => p.Id == id)
            : null;
    }

    // ------------------------------------------------------------ Kalenderkarte

    /// <summary>Ob die Vorlagen verwaltet werden können: der Weg gibt Vorlagen und einen ihrer Schreibwege.</summary>
    public bool MitVerwaltung => MitVorlagen
        && (Weg.VorlageUmbenennen != null || Weg.VorlageDuplizieren != null || Weg.VorlageLoeschen != null
            || Weg.VorlageKopieren != null);

    /// <summary>
    /// Ob der Kalender nach dem Schließen des Verwaltungsfensters zu sehen bleibt; der Reiter setzt es vor
    /// dem Öffnen, der Dialog liest es beim Schließen.
    /// </summary>
    public bool KalenderOffenHalten { get; set; }

    /// <summary>
    /// Das Bild der Woche, die für die Größe wirkt: die des Kalenders, ohne sie die aus der Matrix; null
    /// ohne Vorschauweg oder ohne Woche.
    /// </summary>
    public Zeichenmodell? Vorschau(KonditionierungGroesse g) =>
        Weg.WochenVorschau is { } bild && (Stundenwerte(Kalender(g)) ?? Matrixwoche(g)) is { } woche
            ? bild(woche)
            : null;

    /// <summary>
    /// Warum die Vorschau der Größe leer bleibt: in einer Zone, die den Kalender des Gebäudes übernimmt,
    /// dieser Grund, sonst der Leertext; null, wenn es eine Woche gibt.
    /// </summary>
    public string? VorschauLeergrund(KonditionierungGroesse g)
    {
        if ((Stundenwerte(Kalender(g)) ?? Matrixwoche(g)) != null)
            return null;
        return VomGebaeude(g) ? Texte.GrundVomGebaeude : Texte.TextVorschauLeer;
    }

    /// <summary>Übernimmt die gewählte Vorlage der Größe erneut (von Hand Geändertes weicht ihr); ohne Wahl nichts.</summary>
    public void VorlageUebernehmen(KonditionierungGroesse g)
    {
        if (GewaehlteVorlage(g) is { } v)
            VorlageWaehlen(g, v.Id);
    }

    /// <summary>Die Nutzungen der Profile im Katalog als Vorschläge für die Nutzung einer neuen Vorlage, jede einmal.</summary>
    public IReadOnlyList<string> Nutzungsvorschlaege() => MitProfilen
        ? Profile().Select(p => p.Name).Where(n => !string.IsNullOrWhiteSpace(n)).Distinct(StringComparer.Ordinal).ToList()
        : Array.Empty<string>();

    /// <summary>
    /// Die Gesamtleistung einer Größe in kW: bei Personen und Geräten ihr Nennwert (W); die Sollwerte und
    /// die Lüftung tragen keine Leistung (null), ebenso ein fehlender oder ausgeschalteter Nennwert.
    /// </summary>
    public double? StardGesamt(KonditionierungGroesse g)
    {
        if (g is not (KonditionierungGroesse.Personen or KonditionierungGroesse.Geraete))
            return null;
        double? w = Wert(g, KonditionierungZeile.Nennwert);
        if (w is null && IstZone)
            w = Gebaeudespalte(g)?.Nennwert is { Aus: false, Wert: double erbe } ? erbe : null;
        return w is double x && !double.IsNaN(x) ? x / 1000d : null;
    }

    // ------------------------------------------------------- Zone und Gebäude

    /// <summary>Die Konditionierung des Gebäudes, die eine Zone erbt; beim Gebäude null.</summary>
    public KonditionierungDaten? Erbe => IstZone ? Arbeit.Stand.Konditionierung : null;

    /// <summary>
    /// Die Zellen, die die Vorgaben des Gebäudes in einer Zone betreffen: jede Zelle, die die Zone selbst
    /// angibt oder das Gebäude trägt. Beim Gebäude keine.
    /// </summary>
    public IReadOnlyList<(KonditionierungGroesse Groesse, KonditionierungZeile Zeile)> Vorgabenzellen()
    {
        var zellen = new List<(KonditionierungGroesse, KonditionierungZeile)>();
        if (!IstZone)
            return zellen;
        foreach (var g in KonditionierungDaten.Alle)
        {
            foreach (var z in Zeilen)
            {
                if (Gibt(g, z) && (EigeneZelle(g, z) || Gebaeudespalte(g)?.Zelle(z) is { Leer: false }))
                    zellen.Add((g, z));
            }
        }
        return zellen;
    }

    /// <summary>
    /// Übernimmt die Vorgaben: in einer Zone werden die eigenen Angaben der genannten Zellen geleert (sie
    /// erben danach vom Gebäude), am Gebäude gelten die genannten Wochenendtage. True, wenn sich etwas
    /// geändert hat.
    /// </summary>
    public bool KalendervorgabenUebernehmen(IReadOnlyList<(KonditionierungGroesse Groesse, KonditionierungZeile Zeile)> zellen,
        IReadOnlyList<int>? wochenende)
    {
        bool geaendert = false;
        if (IstZone)
        {
            foreach (var (g, z) in zellen ?? Array.Empty<(KonditionierungGroesse, KonditionierungZeile)>())
            {
                if (!EigeneZelle(g, z) || Spalte(g) is not { } s)
                    continue;
                if (!geaendert)
                    Merken();
                geaendert = true;
                var zelle = s.Zelle(z);
                zelle.Wert = null;
                zelle.Aus = false;
                zelle.Von = null;
                zelle.Bis = null;
                zelle.BedingtK = null;
                zelle.HeizsollwertBedingung = null;
                _vonHand.Remove(Anker(Pruefanker(g, z)));
                if (z == KonditionierungZeile.Nacht)
                    _vonHand.Remove(Anker(FensterPruefanker(g)));
            }
            if (geaendert)
                Geaendert();
        }
        else if (wochenende != null)
        {
            geaendert = WochenendeSetzen(wochenende);
        }
        return geaendert;
    }

    /// <summary>
    /// Die Quellen, aus denen eine Zone ihre Kalender kopieren kann: das Gebäude (ohne Platz) und die
    /// übrigen Zonen mit ihrer Kennung. Beim Gebäude keine.
    /// </summary>
    public IReadOnlyList<(int? Platz, string Name)> Kopierquellen()
    {
        var quellen = new List<(int?, string)>();
        if (Zone is not { } eigene)
            return quellen;
        quellen.Add((null, ""));
        foreach (var z in Arbeit.Zonen)
        {
            if (!ReferenceEquals(z, eigene) && z.Id != eigene.Id)
                quellen.Add((z.Id, z.Bezeichner));
        }
        return quellen;
    }

    /// <summary>
    /// Kopiert in die Zone die angelegten Kalender der Quelle (ohne Platz das Gebäude, sonst die Zone mit
    /// dieser Kennung): je Größe als eigener Kalender, nicht das Heizen in einer unbeheizten Zone und nicht
    /// das Kühlen ohne Kühlung. Die Zellen bleiben. True, wenn ein Kalender kopiert wurde.
    /// </summary>
    public bool KalenderKopieren(int? platz)
    {
        if (Zone is not { } eigene || platz == eigene.Id)
            return false;
        KonditionierungDaten? quelle = platz is int id
            ? Arbeit.Zonen.FirstOrDefault(z => z.Id == id)?.Konditionierung
            : Arbeit.Stand.Konditionierung;
        if (quelle == null)
            return false;
        bool kopiert = false;
        foreach (var g in KonditionierungDaten.Alle)
        {
            if (quelle.Spalte(g)?.Kalender is not { Zustand: KonditionierungZustand.Angelegt } k
                || g == KonditionierungGroesse.Heizen && !eigene.IstBeheizt
                || g == KonditionierungGroesse.Kuehlen && !KuehlungAktivHier)
                continue;
            if (!kopiert)
            {
                Merken();
                _uebertragungsschritt = LetzteSchrittnummer;
            }
            kopiert = true;
            SpalteAngelegt(g).Kalender = k.Kopie();
        }
        if (kopiert)
            Geaendert();
        return kopiert;
    }

    /// <summary>Das gewählte Nutzungsprofil (<see cref="GewaehltesProfil"/>) aus den Profilen des Wegs; null ohne Wahl.</summary>
    public KonditionierungProfilwahl? Profilwahl =>
        GewaehltesProfil is long id ? Profile().FirstOrDefault(p => p.Id == id) : null;

    /// <summary>
    /// Der Stand der Eingaben zum Rechnen der Lasten: die Konditionierung des Gebäudes und die der Zonen,
    /// die eine tragen, nach ihrer Kennung, dazu die Nutzflächen und Nutzungsprofile von Gebäude und Zonen und die Fläche je Nutzer.
    /// </summary>
    public KonditionierungStand Eingabestand()
    {
        var zonen = new Dictionary<long, KonditionierungDaten>();
        var angaben = new Dictionary<long, (double? Nutzflaeche, string? Profil)>();
        var kennwerte = Arbeit.Kennwerte;
        for (int i = 0; i < Arbeit.Zonen.Count; i++)
        {
            var z = Arbeit.Zonen[i];
            if (z.Konditionierung is { } k)
                zonen[z.Id] = k;
            angaben[z.Id] = (kennwerte[i].Nutzflaeche, z.Nutzungsprofil);
        }
        return new KonditionierungStand(Arbeit.Stand.Konditionierung, zonen)
        {
            Nutzflaeche = Arbeit.NutzflaecheWirksam ?? Arbeit.Stand.WohnflaecheGesamt,
            FlaecheJePerson = Arbeit.Stand.FlaecheNutzer,
            Profil = IstZone ? null : Vorgabenprofil()?.Name,
            Zonenangaben = angaben,
        };
    }

    /// <summary>
    /// Die Probe des Kopierens in die Zone (<see cref="KalenderKopieren"/>): je Größe, deren Kalender die
    /// Quelle angelegt hat, die Zeile der Übertragung auf dieselbe Größe der Zone
    /// (<see cref="UebertragungProbe"/>). Nicht in Ordnung beim Gebäude und ohne angelegten Kalender der Quelle.
    /// </summary>
    public KalenderUebertragungsergebnis KopierProbe(int? platz)
    {
        var texte = new KalenderUebertragenTexte();
        if (Zone is not { } eigene)
            return KalenderUebertragungsergebnis.Fehler(texte.SperreAbgelehnt);
        var zeilen = new List<KalenderUebertragungszeile>();
        foreach (var g in KonditionierungDaten.Alle)
        {
            var probe = UebertragungProbe(new KalenderUebertragungsanfrage(new KonditionierungOrt(g, platz),
                new[] { new KonditionierungOrt(g, eigene.Id) }, KalenderUebertragungsteil.Kalender));
            if (probe.Ok)
                zeilen.AddRange(probe.Zeilen);
        }
        return zeilen.Count == 0
            ? KalenderUebertragungsergebnis.Fehler(texte.SperreWerteFehlen)
            : new KalenderUebertragungsergebnis(true, "", null, zeilen);
    }

    // ------------------------------------------------- Übertragung und Vorgaben

    /// <summary>Die Nummer des Schritts der letzten Übertragung; -1 ohne.</summary>
    private int _uebertragungsschritt = -1;

    /// <summary>Ob der letzte zurückzunehmende Schritt eine Übertragung oder ein Kopieren von Kalendern ist.</summary>
    public bool LetzterIstUebertragung => KannZuruecknehmen && LetzteSchrittnummer == _uebertragungsschritt;

    /// <summary>
    /// Übernimmt nach Rückfrage die Werte des Profils der Vorgaben (<see cref="Vorgabenprofil"/>) noch
    /// einmal aus dem Katalog; „Nein“ ist vorgegeben, wenn Werte von Hand abweichen. Ohne Profil oder
    /// Leseweg geht der Grund an den Rufer.
    /// </summary>
    public void KatalogErneut()
    {
        if (Vorgabenprofil() is not { } profil || Weg.ProfilLesen?.Invoke(profil.Id) is not { } werte)
        {
            Melden?.Invoke(Texte.GrundOhneTabellen, WarnStufe.Hinweis);
            return;
        }
        Fragen(new Frage(Texte.KnopfKatalogErneut,
                string.Format(CultureInfo.CurrentCulture, R.KOND_FRAGE_KATALOG_ERNEUT, profil.Anzeige), HerkunftVonHand > 0),
            false,
            antwort =>
            {
                if (antwort == true)
                    Uebernehmen(profil, werte);
            });
    }

    /// <summary>
    /// Fragt, ob die Normwerte der DIN 4108-2 gelten sollen, und setzt sie bei Ja: den Heizsollwert am Tag
    /// (Wohn- oder Nichtwohngebäude nach der Gebäudeart), den Grundluftwechsel außerhalb der Nutzung als
    /// Nennwert der Lüftung und das Nachtfenster des Heizens (<see cref="Normlauf4108Eingang"/>).
    /// </summary>
    public void Normwerte4108Fragen(KonditionierungTexte t)
    {
        bool nichtwohnen = Profilplausibilitaet.Wohngebaeude(Arbeit.Stand.Gebaeudeart) == false;
        double heiz = Normlauf4108Eingang.Heizsollwert(nichtwohnen);
        double luft = Normlauf4108Eingang.GrundluftwechselAusserhalb(nichtwohnen);
        var nacht = Normlauf4108Eingang.Nachtfenster(nichtwohnen);
        var kultur = CultureInfo.CurrentCulture;
        string text = string.Join(Environment.NewLine,
            string.Format(kultur, nichtwohnen ? R.KOND_LBL_NORMWERTE_GRUND_NICHTWOHNEN : R.KOND_LBL_NORMWERTE_GRUND_WOHNEN,
                Zahlen.Anzeigetext(heiz)),
            string.Format(kultur, R.KOND_LBL_NORMWERTE_GRUNDLUFT, Zahlen.Anzeigetext(luft)),
            string.Format(kultur, R.KOND_LBL_NORMWERTE_NACHT, nacht.Beginn, nacht.Ende));
        Fragen(new Frage(R.KOND_LBL_NORMWERTE_TITEL, text, _vonHand.Count > 0), false,
            antwort =>
            {
                if (antwort != true)
                    return;
                WertSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Tag, heiz);
                WertSetzen(KonditionierungGroesse.Lueftung, KonditionierungZeile.Nennwert, luft);
                ZeitenSetzen(KonditionierungGroesse.Heizen, KonditionierungZeile.Nacht, nacht.Beginn, nacht.Ende);
            });
    }
}
