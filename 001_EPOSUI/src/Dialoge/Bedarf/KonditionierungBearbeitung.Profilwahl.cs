using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EPOS.UI.Bausteine;
using R = WindowsFormsApplication1.MyResource.Resource;

namespace EPOS.UI.Dialoge.Bedarf;

/// <summary>
/// Die Bearbeitung der Konditionierung. Dieser Teil wählt ein Nutzungsprofil und übernimmt seine
/// Werte, nach einer Rückfrage, wenn dabei Werte ersetzt werden oder mehrere Zonen betroffen sind
/// (ein Sammelschritt); er hält die offene Frage und ihre Antwort, übernimmt das Sollwertprofil
/// des Gebäudes in den Heizkalender und beginnt nach dem Laden eines neuen Stands von vorn.
/// </summary>
public sealed partial class KonditionierungBearbeitung
{
    /// <summary>Eine Rückfrage an den Rufer: Titel, Text und ob „Nein“ vorgegeben ist.</summary>
    public sealed record Frage(string Titel, string Text, bool VorgabeNein);

    private Action<bool?>? _antwort;
    private long? _profilwahl;

    /// <summary>Die offene Rückfrage; null ohne.</summary>
    public Frage? OffeneFrage { get; private set; }

    /// <summary>Ob die zuletzt gestellte Frage ein Sammelschritt über mehrere Zonen ist.</summary>
    public bool IstSammelschritt { get; private set; }

    /// <summary>Die Nummer des gewählten Nutzungsprofils; null ohne Wahl.</summary>
    public long? GewaehltesProfil => _profilwahl;

    /// <summary>Wie oft das Sollwertprofil in den Heizkalender übernommen wurde; der Zähler bleibt über <see cref="Neubeginn"/>.</summary>
    public int Sollwertprofilaufrufe { get; private set; }

    /// <summary>
    /// Der Bestandswert einer Zelle, den die Zone ohne eigenen Wert aus ihren Vorgaben erbt; null
    /// ohne. Er zählt bei der Übernahme eines Profils als Wert, der ersetzt wird.
    /// </summary>
    public Func<KonditionierungGroesse, KonditionierungZeile, double?>? Bestandserbe { get; set; }

    /// <summary>
    /// Wählt ein Nutzungsprofil (ohne Nummer: keines). Eine Nummer, die nicht unter den Profilen
    /// des Wegs steht, wird abgewiesen (false); die Wahl bleibt dann, wie sie war.
    /// </summary>
    public bool ProfilWaehlen(long? id)
    {
        if (id is long i && Profile().All(p => p.Id != i))
            return false;
        _profilwahl = id;
        return true;
    }

    /// <summary>
    /// Übernimmt die Werte des gewählten Profils. Bei einer Sammelübernahme (<see cref="Sammel"/>)
    /// wird immer gefragt, sonst nur, wenn stehende Werte ersetzt werden („Nein“ vorgegeben, wenn
    /// darunter Werte von Hand sind); ohne zu ersetzende Werte wird gleich übernommen. True, wenn
    /// übernommen ist oder die Frage offen steht; false ohne Wahl, bei einem Profil ohne Werte und
    /// wenn der Weg das Profil nicht liest (die beiden letzten mit Meldung).
    /// </summary>
    public bool ProfilUebernehmenFragen(RaumnutzungTexte t)
    {
        if (_profilwahl is not long id || Profile().FirstOrDefault(p => p.Id == id) is not { } profil)
            return false;
        if (profil.OhneWerte)
        {
            Melden?.Invoke(t.TextOhneWerte, WarnStufe.Hinweis);
            return false;
        }
        if (Weg.ProfilLesen?.Invoke(id) is not { } werte)
        {
            Melden?.Invoke(t.GrundOhneTabellen, WarnStufe.Warnung);
            return false;
        }
        var kultur = CultureInfo.CurrentCulture;
        if (Sammel is { } s)
        {
            Fragen(new Frage(t.TitelUebernahme, string.Format(kultur, s.Frage, profil.Anzeige, s.Ziele.Count), false), true,
                antwort =>
                {
                    if (antwort != true)
                        return;
                    foreach (var ziel in s.Ziele)
                        ziel.Bearbeitung.Uebernehmen(profil, werte);
                    Melden?.Invoke(string.Format(kultur, s.Uebernommen, profil.Anzeige, s.Ziele.Count), WarnStufe.Erfolg);
                });
            return true;
        }
        var (ersetzt, vonHand) = Ersetzte(werte);
        if (ersetzt == 0)
        {
            Uebernehmen(profil, werte);
            return true;
        }
        Fragen(new Frage(t.TitelUebernahme, string.Format(kultur, R.RNP_FRAGE_ERSETZT, profil.Anzeige, ersetzt), vonHand > 0), false,
            antwort =>
            {
                if (antwort == true)
                    Uebernehmen(profil, werte);
            });
        return true;
    }

    /// <summary>
    /// Beantwortet die offene Frage: Ja (true), Nein (false) oder weggeklickt (null); nur Ja führt
    /// ihre Handlung aus. Ohne offene Frage geschieht nichts.
    /// </summary>
    public void Beantworten(bool? antwort)
    {
        var handlung = _antwort;
        OffeneFrage = null;
        _antwort = null;
        handlung?.Invoke(antwort);
    }

    /// <summary>
    /// Übernimmt das Sollwertprofil des Gebäudes (168 Stundenwerte) als Woche in den angelegten
    /// Heizkalender der bearbeiteten Ebene und zählt den Aufruf; ohne Profil bleibt der Kalender
    /// (false).
    /// </summary>
    public bool SollwertprofilUebernehmen()
    {
        Sollwertprofilaufrufe++;
        if (Arbeit.ProfilWerte is not { Length: 168 } werte)
            return false;
        Merken();
        var kalender = SpalteAngelegt(KonditionierungGroesse.Heizen).Kalender;
        kalender.Woche = werte.ToArray();
        kalender.Zustand = KonditionierungZustand.Angelegt;
        _vonHand.Add(Anker(KalenderPruefanker(KonditionierungGroesse.Heizen)));
        Geaendert();
        return true;
    }

    /// <summary>
    /// Beginnt nach dem Laden eines neuen Stands von vorn: Schritte, Herkunft der Werte, Vorlagen-
    /// und Profilwahl, Feldmeldungen und eine offene Frage entfallen; Vorlagen und Profile werden
    /// beim nächsten Bedarf neu gelesen.
    /// </summary>
    public void Neubeginn()
    {
        _schritte.Clear();
        _vonHand.Clear();
        _ausVorlage.Clear();
        _gewaehlt.Clear();
        _meldungen.Clear();
        Herkunftsstand = null;
        _profilwahl = null;
        OffeneFrage = null;
        _antwort = null;
        IstSammelschritt = false;
        VorlagenNeuLaden();
        ProfileNeuLaden();
    }

    /// <summary>Stellt eine Frage; die Handlung erhält die Antwort.</summary>
    private void Fragen(Frage frage, bool sammel, Action<bool?> handlung)
    {
        OffeneFrage = frage;
        IstSammelschritt = sammel;
        _antwort = handlung;
    }

    /// <summary>
    /// Wie viele stehende Werte die Werte des Profils ersetzen und wie viele davon von Hand
    /// gesetzt sind. Ein stehender Wert ist der eigene der Zelle (NaN, wenn sie aus ist), ohne ihn
    /// das <see cref="Bestandserbe"/>; er wird ersetzt, wenn das Profil für die Zelle einen anderen
    /// Wert trägt.
    /// </summary>
    private (int Ersetzt, int VonHand) Ersetzte(KonditionierungDaten werte)
    {
        int ersetzt = 0, vonHand = 0;
        foreach (var g in KonditionierungDaten.Alle)
        {
            if (werte.Spalte(g) is not { } quelle)
                continue;
            foreach (var z in Zeilen)
            {
                if (!Gibt(g, z))
                    continue;
                var zelle = quelle.Zelle(z);
                double? neu = zelle.Aus ? double.NaN : zelle.Wert;
                double? steht = Wert(g, z) ?? Bestandserbe?.Invoke(g, z);
                if (neu is not double n || steht is not double w || n.Equals(w))
                    continue;
                ersetzt++;
                if (VonHand(Anker(Pruefanker(g, z))))
                    vonHand++;
            }
        }
        return (ersetzt, vonHand);
    }

    /// <summary>
    /// Übernimmt die Spalten des Profils als angelegte Spalten; ihre Werte gelten danach als aus
    /// den Vorgaben (<see cref="Herkunftsstand"/>), nicht mehr als von Hand, und die Vorlagenwahl
    /// ihrer Größen entfällt. Eine Zone trägt danach den Namen des Profils.
    /// </summary>
    private void Uebernehmen(KonditionierungProfilwahl profil, KonditionierungDaten werte)
    {
        Merken();
        var gesetzt = new HashSet<string>(StringComparer.Ordinal);
        foreach (var g in KonditionierungDaten.Alle)
        {
            if (werte.Spalte(g) is not { } quelle)
                continue;
            var kopie = quelle.Kopie();
            kopie.Kalender.Zustand = KonditionierungZustand.Angelegt;
            SpalteSetzen(g, kopie);
            _gewaehlt.Remove(g);
            foreach (var z in Zeilen)
            {
                if (Gibt(g, z) && !kopie.Zelle(z).Leer)
                    gesetzt.Add(Anker(Pruefanker(g, z)));
            }
            if (kopie.Nacht.Von != null || kopie.Nacht.Bis != null)
                gesetzt.Add(Anker(FensterPruefanker(g)));
        }
        _vonHand.ExceptWith(gesetzt);
        Herkunftsstand = new Vorgabenherkunft(profil.Name, true, null, gesetzt);
        if (Zone is { } zone)
            zone.Nutzungsprofil = profil.Name;
        Geaendert();
    }
}
