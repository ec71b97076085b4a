/*
 * Checks catalogue filtering on a three-column profile over four sample rows. It covers column
 * filter expressions, free-text search, sorting, reset, how a row reads missing values, stamping
 * rows as used in the project, and the shared filter state of a plant profile. `Ids` applies the
 * profile and a filter state, then returns the ids of the rows that remain, in order.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace WindowsFormsApplication1.Tests
{
    public class KatalogfilterTests
    {
        private static readonly Katalogfilterprofil Profil = Katalogfilterprofil.AusSpalten("T", new[]
        {
            new Katalogspalte("BEZEICHNER", "Name", "", Katalogspaltenart.Text, true, true),
            new Katalogspalte("HERSTELLER", "Firma", "", Katalogspaltenart.Text, true, true),
            new Katalogspalte("LEISTUNG", "kW", "", Katalogspaltenart.Zahl, true, true),
        });

        /// <summary>
        /// A fresh array is built on each call, so stamping or state from one test does not carry
        /// into another. Row 2 has an empty maker, and row 3 has no power value.
        /// </summary>
        private static Katalogfilterzeile[] Zeilen() => new[]
        {
            new Katalogfilterzeile(1, "Alpha").MitText("HERSTELLER", "Nord").MitZahl("LEISTUNG", 10, 1),
            new Katalogfilterzeile(2, "Beta").MitText("HERSTELLER", "").MitZahl("LEISTUNG", 50, 1),
            new Katalogfilterzeile(3, "Gamma").MitText("HERSTELLER", "Süd").MitZahl("LEISTUNG", null, 1),
            new Katalogfilterzeile(4, "Delta").MitText("HERSTELLER", "Nordwest").MitZahl("LEISTUNG", 30, 1),
        };

        private static int[] Ids(Katalogfilterstand stand) =>
            Katalogfilter.Anwenden(Profil, Zeilen(), stand).Select(z => z.Id).ToArray();

        /// <summary>
        /// For numbers: "&gt;10" and "&lt;=30" compare, "20..60" is a range in either order, "30"
        /// matches exactly, "=" matches a missing value, "!" matches any present value, and "10;50"
        /// matches any value listed. For text: "nord" matches part of the value regardless of case
        /// (Nord, Nordwest), "=nord" matches the whole value, "!nord" negates, and "=" matches
        /// empty text.
        /// </summary>
        [Theory]
        [InlineData("LEISTUNG", ">10", new[] { 2, 4 })]
        [InlineData("LEISTUNG", "<=30", new[] { 1, 4 })]
        [InlineData("LEISTUNG", "20..60", new[] { 2, 4 })]
        [InlineData("LEISTUNG", "60..20", new[] { 2, 4 })]
        [InlineData("LEISTUNG", "30", new[] { 4 })]
        [InlineData("LEISTUNG", "=", new[] { 3 })]
        [InlineData("LEISTUNG", "!", new[] { 1, 2, 4 })]
        [InlineData("LEISTUNG", "10;50", new[] { 1, 2 })]
        [InlineData("HERSTELLER", "nord", new[] { 1, 4 })]
        [InlineData("HERSTELLER", "=nord", new[] { 1 })]
        [InlineData("HERSTELLER", "!nord", new[] { 2, 3 })]
        [InlineData("HERSTELLER", "=", new[] { 2 })]
        public void Spaltenfilter_lassen_passende_Zeilen_durch(string spalte, string ausdruck, int[] erwartet)
        {
            var stand = new Katalogfilterstand();
            stand.Setzen(spalte, ausdruck);
            Assert.Equal(erwartet, Ids(stand));
        }

        [Fact]
        public void Suche_und_Filter_wirken_zusammen_und_Zuruecksetzen_laesst_die_Suche_stehen()
        {
            // The search "NORD" matches, regardless of case, the makers Nord and Nordwest.
            var stand = new Katalogfilterstand { Suche = "NORD" };
            Assert.Equal(new[] { 1, 4 }, Ids(stand));
            stand.Setzen("LEISTUNG", ">20");
            Assert.Equal(new[] { 4 }, Ids(stand));
            Assert.True(stand.Gesetzt);
            // Reset drops the column filter, so rows 1 and 4 return. It keeps the search, yet
            // `Gesetzt` reads false with the search still in place.
            stand.Zuruecksetzen();
            Assert.False(stand.Gesetzt);
            Assert.Equal(new[] { 1, 4 }, Ids(stand));
        }

        [Fact]
        public void Sortierung_nach_Zahl_laesst_fehlende_Zahlen_hinten_und_kehrt_beim_zweiten_Klick_um()
        {
            var stand = new Katalogfilterstand();
            // Ascending gives 10, 30, 50, with the missing value of row 3 after them.
            stand.Sortieren("LEISTUNG");
            Assert.Equal(new[] { 1, 4, 2, 3 }, Ids(stand));
            // A second click on the same column flips to 50, 30, 10, and the missing value still
            // stays last.
            stand.Sortieren("LEISTUNG");
            Assert.False(stand.Aufsteigend);
            Assert.Equal(new[] { 2, 4, 1, 3 }, Ids(stand));
            // Changing column starts ascending again: Alpha, Beta, Delta, Gamma.
            stand.Sortieren("BEZEICHNER");
            Assert.True(stand.Aufsteigend);
            Assert.Equal(new[] { 1, 2, 4, 3 }, Ids(stand));
        }

        [Fact]
        public void Setzen_mit_leerem_Ausdruck_hebt_den_Filter_auf()
        {
            var stand = new Katalogfilterstand();
            // The expression is stored trimmed, and one of only blanks removes the filter so the
            // count drops to 0.
            stand.Setzen("LEISTUNG", " >5 ");
            Assert.Equal(">5", stand.Ausdruck("LEISTUNG"));
            stand.Setzen("LEISTUNG", "  ");
            Assert.False(stand.Gefiltert("LEISTUNG"));
            Assert.Equal(0, stand.Anzahl);
        }

        [Fact]
        public void Zeile_fuehrt_Text_und_Zahl_und_faellt_beim_Bezeichner_zurueck()
        {
            // NaN is stored as a missing number, and the key is the id as text. `BEZEICHNER` falls
            // back to the row name. A missing number reads as `Katalogwert.Leer.Text`, a true flag
            // reads as 1, and an unknown column gives empty text.
            var z = new Katalogfilterzeile(7, "Kessel").MitZahl("P", double.NaN, 1).MitKennzeichen("K", true);
            Assert.Equal("7", z.Schluessel);
            Assert.Equal("Kessel", z.Text("BEZEICHNER"));
            Assert.Null(z.Zahl("P"));
            Assert.Equal(Katalogwert.Leer.Text, z.Text("P"));
            Assert.Equal(1.0, z.Zahl("K"));
            Assert.Equal("", z.Text("FEHLT"));
        }

        [Fact]
        public void Verwendung_stempelt_nach_Namen_und_setzt_andere_Zeilen_zurueck()
        {
            var zeilen = Zeilen();
            // Names match after trimming " Beta ". `StempelnUeberId` then clears the earlier marks
            // and sets only id 1.
            Katalogverwendung.Stempeln(zeilen, new[] { " Beta ", "Delta" });
            Assert.Equal(new[] { 2, 4 }, zeilen.Where(z => z.ImProjekt).Select(z => z.Id));
            Katalogverwendung.StempelnUeberId(zeilen, new[] { 1 });
            Assert.Equal(new[] { 1 }, zeilen.Where(z => z.ImProjekt).Select(z => z.Id));
            Assert.Equal(Katalogfilterzeile.KENNZEICHEN_JA, zeilen[0].Text(Katalogfilterprofil.SPALTE_VERWENDET));
        }

        [Fact]
        public void Anlagenprofil_teilt_den_Filterstand_mit_der_Anlagenart_und_nimmt_die_Verwendungsspalte_einmal_auf()
        {
            // The profile is keyed by the plant kind, so the register returns one shared filter
            // state for both keys. Adding the usage column again does not duplicate it, and header
            // texts come from the given function with "KFLT_SP_" plus the column key.
            var p = Katalogfilterprofil.MitVerwendung(Anlagenart.Kaeltemaschine, s => "T:" + s);
            Assert.Same(Katalogfilterregister.Stand(Anlagenart.Kaeltemaschine), Katalogfilterregister.Stand(p.Schluessel));
            Assert.Equal(1, p.MitVerwendungsspalte().Spalten.Count(s => s.Schluessel == Katalogfilterprofil.SPALTE_VERWENDET));
            Assert.Equal("T:KFLT_SP_BEZEICHNER", p.Spalten[0].Kopftext);
        }
    }
}
