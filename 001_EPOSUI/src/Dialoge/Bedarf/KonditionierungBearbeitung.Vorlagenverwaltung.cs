using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1;
using WindowsFormsApplication1.Zeichnung;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil dient der Vorlagenverwaltung: die
/// Wochenvorschau einer Vorlage, Umbenennen, Duplizieren, Löschen und das Kopieren in eine andere
/// Größe nach der <see cref="Vorlagenkopierregel"/>. Nach jedem gelungenen Schreiben werden die
/// Vorlagen neu gelesen.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Der Komfortsollwert, den das Kopieren in den Kühlkalender vorschlägt (°C).</summary>
    private const double KOMFORT_KUEHLEN = 26;

    /// <summary>Das Bild der Woche einer Vorlage (Woche, Grundwert oder „aus“ wie auf der Karte); null ohne Vorschauweg, Vorlage oder Angabe.</summary>
    public Zeichenmodell? Vorschau(KonditionierungGroesse g, long id)
    {
        var vorlage = Vorlagen(g).FirstOrDefault(v => v.Id == id);
        if (vorlage == null || Weg.WochenVorschau is not { } bild
            || Weg.VorlageLesen?.Invoke(vorlage) is not { } spalte
            || Stundenwerte(spalte.Kalender) is not { } woche)
            return null;
        return bild(woche);
    }

    /// <summary>
    /// Die Größen, in die eine Vorlage der Größe kopiert werden kann; wo umgeformt wird, mit dem
    /// vorgeschlagenen Komfortsollwert und abgeschalteter Absenkung (NaN). Ohne Kopierweg keine.
    /// </summary>
    public IReadOnlyList<KonditionierungKopierziel> Kopierziele(KonditionierungGroesse g)
    {
        if (Weg.VorlageKopieren == null || Kerngroesse(g) is not Konditionierungsgroesse quelle)
            return Array.Empty<KonditionierungKopierziel>();
        var ziele = new List<KonditionierungKopierziel>();
        foreach (var z in KonditionierungDaten.Alle)
        {
            if (Kerngroesse(z) is not Konditionierungsgroesse k || Vorlagenkopierregel.Weg(quelle, k) is not { } weg)
                continue;
            ziele.Add(weg == Vorlagenkopierweg.Umformen
                ? new KonditionierungKopierziel(z, KOMFORT_KUEHLEN, double.NaN, Konditionierungsgroessen.Min(k), Konditionierungsgroessen.Max(k))
                : new KonditionierungKopierziel(z, null, null, Konditionierungsgroessen.Min(k), Konditionierungsgroessen.Max(k)));
        }
        return ziele;
    }

    /// <summary>Benennt eine Vorlage um; ein leerer Name wird am Namen abgewiesen.</summary>
    public KonditionierungVorlageErgebnis VorlageUmbenennen(long id, string name)
    {
        string neu = (name ?? "").Trim();
        if (neu.Length == 0)
            return new KonditionierungVorlageErgebnis(false, R.KOND_MSG_VORLAGE_NAME_UNGUELTIG, true, null);
        return Schreiben(Weg.VorlageUmbenennen is { } w ? () => w(id, neu) : null);
    }

    /// <summary>Legt eine Kopie der Vorlage an.</summary>
    public KonditionierungVorlageErgebnis VorlageDuplizieren(long id) =>
        Schreiben(Weg.VorlageDuplizieren is { } w ? () => w(id) : null);

    /// <summary>Löscht die Vorlage; war sie gewählt, gilt für ihre Größe keine Wahl mehr.</summary>
    public KonditionierungVorlageErgebnis VorlageLoeschen(long id)
    {
        var ergebnis = Schreiben(Weg.VorlageLoeschen is { } w ? () => w(id) : null);
        if (ergebnis.Ok)
        {
            foreach (var g in _gewaehlt.Where(e => e.Value == id).Select(e => e.Key).ToList())
                _gewaehlt.Remove(g);
        }
        return ergebnis;
    }

    /// <summary>
    /// Kopiert die Vorlage in die Zielgröße unter dem Namen; die Sollwerte werden vorher nach der
    /// <see cref="Vorlagenkopierregel"/> geprüft. Ein leerer Name wird am Namen abgewiesen.
    /// </summary>
    public KonditionierungVorlageErgebnis VorlageKopieren(KonditionierungVorlageDaten quelle, KonditionierungGroesse ziel,
        string name, double? komfort, double? absenkung)
    {
        string neu = (name ?? "").Trim();
        if (neu.Length == 0)
            return new KonditionierungVorlageErgebnis(false, R.KOND_MSG_VORLAGE_NAME_UNGUELTIG, true, null);
        if (Kerngroesse(quelle.Groesse) is not Konditionierungsgroesse q || Kerngroesse(ziel) is not Konditionierungsgroesse z)
            return new KonditionierungVorlageErgebnis(false, Texte.GrundKeinKopierziel, false, null);
        if (Vorlagenkopierregel.Pruefen(q, z, komfort, absenkung) is { } fehler)
            return new KonditionierungVorlageErgebnis(false, fehler, false, null);
        return Schreiben(Weg.VorlageKopieren is { } w ? () => w(quelle.Id, ziel, neu, komfort, absenkung) : null);
    }

    /// <summary>Führt einen Schreibweg aus und liest danach die Vorlagen neu; ohne Weg abgewiesen.</summary>
    private KonditionierungVorlageErgebnis Schreiben(Func<KonditionierungVorlageErgebnis>? schreiben)
    {
        if (schreiben == null)
            return new KonditionierungVorlageErgebnis(false, Texte.GrundOhneTabellen, false, null);
        var ergebnis = schreiben();
        if (ergebnis.Ok)
            VorlagenNeuLaden();
        return ergebnis;
    }
}
