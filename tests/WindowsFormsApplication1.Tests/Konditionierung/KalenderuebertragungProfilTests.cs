/*
 * Tests carrying a heating calendar from a template working state into a room-use profile, and
 * using a profile as a source. The source holds one TAG row at 21 from 8 to 18, and the profile
 * holds TAG rows for heating and cooling. The tests check that only the chosen part is copied and
 * that the profile passed in keeps its values. They also check that a delivered profile cannot be
 * overwritten but can be copied under a new name, and that a profile without rows of a size is
 * refused as a source.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace WindowsFormsApplication1.Tests;

public class KalenderuebertragungProfilTests
{
    /// <summary>
    /// Keywords of the two sizes as they appear in Vorgabezeile.Groesse.
    /// </summary>
    private static readonly string HEIZ = Konditionierungsgroessen.Kennwort(Konditionierungsgroesse.Heizsoll);
    private static readonly string KUEHL = Konditionierungsgroessen.Kennwort(Konditionierungsgroesse.Kuehlsoll);

    private static Konditionierungsarbeitsstand Quelle() => new(
        Konditionierungsstand.Aus(Kalendereigentuemer.Vorlage, null, new[]
        {
            new Vorgabezeile { Groesse = HEIZ, Zeile = "TAG", Wert = 21, Von = 8, Bis = 18 },
        }), null, null, Gemeinjahrkalender.AusJahr(2025));

    private static Raumnutzungsprofil Profil(bool ausgeliefert) => new()
    {
        Id = 5,
        Bezeichner = "Büro",
        Ausgeliefert = ausgeliefert,
        Zeilen = new List<Vorgabezeile>
        {
            new() { Groesse = HEIZ, Zeile = "TAG", Wert = 20, Von = 6, Bis = 22 },
            new() { Groesse = KUEHL, Zeile = "TAG", Wert = 26 },
        },
    };

    /// <summary>
    /// Heating with no zone, used as the source location in each transfer.
    /// </summary>
    private static readonly Konditionierungsort HEIZORT = new(Konditionierungsgroesse.Heizsoll, null);

    [Fact]
    public void NachProfil_nimmt_nur_die_gewaehlten_Teile_und_laesst_das_Original()
    {
        var ziel = Profil(false);
        var r = Kalenderuebertragung.NachProfil(Quelle(), HEIZORT, ziel, Konditionierungsgroesse.Heizsoll,
            Profilwahl.Ueberschreiben, Uebertragungsteil.Zeitfenster);

        Assert.Equal(Uebertragungsbefund.Ueberschrieben, r.Befund);
        var tag = r.Profil.Zeilen.Single(z => z.Groesse == HEIZ && z.Zeile == "TAG");
        // Times from the source, the value stays the profile's; the cooling line is untouched.
        Assert.Equal((20.0, 8, 18), (tag.Wert.Value, tag.Von.Value, tag.Bis.Value));
        Assert.Contains(r.Profil.Zeilen, z => z.Groesse == KUEHL && z.Wert == 26);
        // The result is a separate profile; the one passed in still starts at hour 6.
        Assert.Equal(6, ziel.Zeilen[0].Von);
        // Structure alone carries no cell into a profile: nothing changes.
        Assert.Equal(Uebertragungsbefund.OhneAenderung, Kalenderuebertragung.NachProfil(Quelle(), HEIZORT, ziel,
            Konditionierungsgroesse.Heizsoll, Profilwahl.Ueberschreiben, Uebertragungsteil.Struktur).Befund);
    }

    [Fact]
    public void NachProfil_sperrt_ausgeliefertes_Profil_beim_Ueberschreiben_und_kopiert_es_bei_Neu()
    {
        var ziel = Profil(true);
        var gesperrt = Kalenderuebertragung.NachProfil(Quelle(), HEIZORT, ziel, Konditionierungsgroesse.Heizsoll,
            Profilwahl.Ueberschreiben, Uebertragungsteil.Kalender);
        // Overwriting a delivered profile is refused; the result carries the reason and no
        // profile.
        Assert.Equal((Uebertragungsbefund.Gesperrt, Sperrgrund.AusgeliefertesProfil), (gesperrt.Befund, gesperrt.Grund));
        Assert.Null(gesperrt.Profil);

        var neu = Kalenderuebertragung.NachProfil(Quelle(), HEIZORT, ziel, Konditionierungsgroesse.Heizsoll,
            Profilwahl.Neu, Uebertragungsteil.Zeitfenster, null, "  Kopie ");
        // The new profile gets ID 0, is not delivered, and has its name trimmed.
        Assert.Equal((Uebertragungsbefund.Neu, 0L, false, "Kopie"),
            (neu.Befund, neu.Profil.Id, neu.Profil.Ausgeliefert, neu.Profil.Bezeichner));
        // The delivered profile used as target keeps its ID, flag and name.
        Assert.Equal((5L, true, "Büro"), (ziel.Id, ziel.Ausgeliefert, ziel.Bezeichner));
    }

    [Fact]
    public void ProfilAlsQuelle_braucht_Zeilen_der_Groesse()
    {
        var profil = Profil(false);
        // The profile now has a heating value but no heating rows.
        profil.Heiz_Soll = 20;
        profil.Zeilen.RemoveAll(z => z.Groesse == HEIZ);
        var stand = Quelle();

        // Only a characteristic value: no template, reported as without calendar.
        Assert.Null(Raumnutzungsgenerator.Erzeugen(profil, Konditionierungsgroesse.Heizsoll).Vorlage);
        Assert.Null(Kalenderuebertragung.ProfilAlsQuelle(stand, profil, Konditionierungsgroesse.Heizsoll, out string meldung));
        // The refusal comes with a non-empty message.
        Assert.NotEqual("", meldung);

        var vorlage = Raumnutzungsgenerator.Erzeugen(profil, Konditionierungsgroesse.Kuehlsoll).Vorlage;
        // The cooling row is still there, so a template exists, marked AusProfil and named after
        // the profile.
        Assert.Equal((Konditionierungsgroesse.Kuehlsoll, true, "Büro"), (vorlage.Groesse, vorlage.AusProfil, vorlage.Name));
        Assert.NotNull(Kalenderuebertragung.ProfilAlsQuelle(stand, profil, Konditionierungsgroesse.Kuehlsoll, out meldung));
        // On success the message is empty.
        Assert.Equal("", meldung);
    }
}
