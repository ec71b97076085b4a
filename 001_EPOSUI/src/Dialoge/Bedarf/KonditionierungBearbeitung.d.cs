using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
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
}
