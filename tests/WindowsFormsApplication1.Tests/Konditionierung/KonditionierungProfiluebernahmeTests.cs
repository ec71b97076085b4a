/*
 * Tests cover taking a usage profile into a zone's conditioning. Each test builds a zone-level
 * editor whose weg offers one profile, id 5, with a heating Tag value chosen per test. The calls
 * follow a fixed order: ProfilWaehlen chooses the profile, ProfilUebernehmenFragen either applies
 * it at once or opens a question, and Beantworten settles that question. The last test checks the
 * static plausibility rule on its own.
 */
using System.Collections.Generic;
using EPOS.UI.Dialoge.Bedarf;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>
/// Die Übernahme eines Nutzungsprofils in die Konditionierung: wann gefragt wird, was die Antwort
/// übernimmt, der Sammelschritt und der Neubeginn; dazu die Plausibilität eines Profils an einer Zone.
/// </summary>
public class KonditionierungProfiluebernahmeTests
{
    private const KonditionierungGroesse H = KonditionierungGroesse.Heizen;
    private const KonditionierungZeile TAG = KonditionierungZeile.Tag;

    /// <summary>
    /// ohneWerte flags the offered profile as one without values; ProfilLesen ignores the id and
    /// returns only the heating column.
    /// </summary>
    private static KonditionierungWeg Weg(double heizenTag, bool ohneWerte = false) => new()
    {
        Profile = () => new[] { new KonditionierungProfilwahl(5, "Büro", "1", "Einzelbüro", "EB", ohneWerte) },
        ProfilLesen = id =>
        {
            var spalte = new KonditionierungSpalte();
            spalte.Tag.Wert = heizenTag;
            return new KonditionierungDaten(new Dictionary<KonditionierungGroesse, KonditionierungSpalte> { [H] = spalte });
        },
    };

    /// <summary>
    /// Passing the same work state to several editors lets a group step reach zones that share it.
    /// </summary>
    private static KonditionierungBearbeitung Zone(ZoneDaten zone, KonditionierungWeg weg, GebaeudeArbeitsstand? arbeit = null) =>
        new(arbeit ?? new GebaeudeArbeitsstand(), zone, () => weg, () => new KonditionierungTexte());

    [Fact]
    public void Ohne_stehende_Werte_wird_gleich_uebernommen_unbekannt_und_ohne_Werte_abgewiesen()
    {
        var zone = new ZoneDaten { Id = 1 };
        var kb = Zone(zone, Weg(21));
        var t = new RaumnutzungTexte();

        // An unknown profile id is refused, and asking without a chosen profile returns false.
        Assert.False(kb.ProfilWaehlen(99));
        Assert.False(kb.ProfilUebernehmenFragen(t));

        Assert.True(kb.ProfilWaehlen(5));
        // With no standing value to overwrite, the profile is applied at once and no question
        // stays open.
        Assert.True(kb.ProfilUebernehmenFragen(t));
        Assert.Null(kb.OffeneFrage);
        Assert.Equal(21, kb.Wert(H, TAG));
        // Applying the profile also writes its name into the zone.
        Assert.Equal("Einzelbüro", zone.Nutzungsprofil);
        Assert.Equal(Wertherkunft.Vorlage, kb.HerkunftZelle(H, TAG));

        string? meldung = null;
        var ohne = Zone(new ZoneDaten { Id = 2 }, Weg(21, ohneWerte: true));
        ohne.Melden = (m, _) => meldung = m;
        ohne.ProfilWaehlen(5);
        // A profile without values is refused, and the refusal is reported through Melden with
        // TextOhneWerte.
        Assert.False(ohne.ProfilUebernehmenFragen(t));
        Assert.Equal(t.TextOhneWerte, meldung);
    }

    [Fact]
    public void Ersetzte_Werte_werden_erfragt_nur_Ja_uebernimmt()
    {
        var kb = Zone(new ZoneDaten { Id = 1 }, Weg(21));
        var t = new RaumnutzungTexte();
        kb.WertSetzen(H, TAG, 19);
        kb.ProfilWaehlen(5);

        Assert.True(kb.ProfilUebernehmenFragen(t));
        Assert.True(kb.OffeneFrage!.VorgabeNein); // ein Wert von Hand würde ersetzt
        Assert.False(kb.IstSammelschritt);
        // Answering no closes the question and keeps the hand value 19.
        kb.Beantworten(false);
        Assert.Null(kb.OffeneFrage);
        Assert.Equal(19, kb.Wert(H, TAG));

        // The question has to be asked again before a yes can apply the profile value 21.
        kb.ProfilUebernehmenFragen(t);
        kb.Beantworten(true);
        Assert.Equal(21, kb.Wert(H, TAG));
        Assert.Equal(Wertherkunft.Vorlage, kb.HerkunftZelle(H, TAG));

        // Das Bestandserbe zählt als stehender Wert; ein gleicher Wert wird nicht erfragt.
        var erbt = Zone(new ZoneDaten { Id = 2 }, Weg(21));
        // The inherited 20 differs from the profile's 21, so a question opens, but with yes as
        // default because no hand value is lost.
        erbt.Bestandserbe = (g, z) => g == H && z == TAG ? 20 : null;
        erbt.ProfilWaehlen(5);
        erbt.ProfilUebernehmenFragen(t);
        Assert.False(erbt.OffeneFrage!.VorgabeNein);
        var gleich = Zone(new ZoneDaten { Id = 3 }, Weg(20));
        gleich.Bestandserbe = erbt.Bestandserbe;
        gleich.ProfilWaehlen(5);
        gleich.ProfilUebernehmenFragen(t);
        // The profile value 20 equals the inherited 20, so no question is needed.
        Assert.Null(gleich.OffeneFrage);
    }

    [Fact]
    public void Sammelschritt_fragt_immer_und_uebernimmt_in_alle_Ziele_Neubeginn_verwirft_die_Frage()
    {
        var arbeit = new GebaeudeArbeitsstand();
        var weg = Weg(21);
        var a = new ZoneDaten { Id = 1 };
        var b = new ZoneDaten { Id = 2 };
        var ziele = new[] { new KonditionierungBearbeitung.Sammelziel("A", Zone(a, weg, arbeit)),
            new KonditionierungBearbeitung.Sammelziel("B", Zone(b, weg, arbeit)) };
        var kb = Zone(a, weg, arbeit);
        // Setting Sammel turns this editor into a group step over both targets.
        kb.Sammel = new KonditionierungBearbeitung.Sammelauftrag(ziele, "{0} {1}", "", "{0} {1}", "");

        kb.ProfilWaehlen(5);
        // In a group step the question opens even though zone a has no conditioning yet.
        Assert.True(kb.ProfilUebernehmenFragen(new RaumnutzungTexte()));
        Assert.True(kb.IstSammelschritt);
        Assert.Null(a.Konditionierung);
        // Yes writes the profile value into every target, not only into the editor's own zone.
        kb.Beantworten(true);
        Assert.Equal(21, ziele[0].Bearbeitung.Wert(H, TAG));
        Assert.Equal(21, ziele[1].Bearbeitung.Wert(H, TAG));

        kb.ProfilUebernehmenFragen(new RaumnutzungTexte());
        // Neubeginn drops the open question and the chosen profile, but each target keeps its own
        // undo until it calls Neubeginn itself.
        kb.Neubeginn();
        Assert.Null(kb.OffeneFrage);
        Assert.Null(kb.GewaehltesProfil);
        Assert.True(ziele[0].Bearbeitung.KannZuruecknehmen);
        ziele[0].Bearbeitung.Neubeginn();
        Assert.False(ziele[0].Bearbeitung.KannZuruecknehmen);
    }

    [Fact]
    public void Profil_ist_unplausibel_unbeheizt_beim_Wohnen_und_bei_fremder_Nutzungsgruppe()
    {
        // The first three rows are unplausible because of their flags or because of Wohnen; from
        // the fourth row on, the zone name is matched against the profile's group.
        Assert.True(Profilplausibilitaet.Pruefen("Zone 1", "Büro", "1", null, false, false).Unplausibel);
        Assert.True(Profilplausibilitaet.Pruefen("Zone 1", "Wohnen", "", false, false, true).Unplausibel);
        Assert.True(Profilplausibilitaet.Pruefen("Zone 1", "Büro", "1", true, true, true).Unplausibel);
        // A zone named like an office does not fit a classroom profile of group 8.
        Assert.True(Profilplausibilitaet.Pruefen("Einzelbüro 1", "Klassenzimmer", "8", false, false, true).Unplausibel);
        Assert.False(Profilplausibilitaet.Pruefen("Einzelbüro 1", "Büro", "1", false, false, true).Unplausibel);
        // A generic zone name conflicts with no group, and names such as Turnhalle or Workshop
        // match their related groups.
        Assert.False(Profilplausibilitaet.Pruefen("Zone 1", "Klassenzimmer", "8", false, false, true).Unplausibel);
        Assert.False(Profilplausibilitaet.Pruefen("Turnhalle", "Sporthalle", "33", false, false, true).Unplausibel);
        Assert.False(Profilplausibilitaet.Pruefen("Workshop", "Werkstatt", "22", false, false, true).Unplausibel);
    }
}
