/*
 * Checks the row readers D, B and S of ProjektDetails, which return null instead of throwing for a
 * missing row, a missing column, DBNull or unreadable text. It also checks ZonenVon, which filters
 * the zone list by building id and keeps list order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Xunit;

namespace WindowsFormsApplication1.Tests;

/// <summary>Spaltenlesen und Zonenwahl der Projektdetails.</summary>
public class ProjektDetailsTests
{
    [Fact]
    public void Spalten_lesen_Zahl_Wahrheitswert_und_Text_mit_Leerfaellen()
    {
        var t = new DataTable();
        t.Columns.Add("Zahl", typeof(object));
        t.Columns.Add("Leer", typeof(object));
        // The value " 2.5" has a leading blank and a decimal point, and D still reads it as 2.5.
        DataRow z = t.Rows.Add(" 2.5", DBNull.Value);
        Assert.Equal(2.5, ProjektDetails.D(z, "Zahl"));
        Assert.Null(ProjektDetails.D(z, "Leer"));
        Assert.Null(ProjektDetails.D(z, "Fehlt"));
        Assert.Null(ProjektDetails.D(null, "Zahl"));
        z["Zahl"] = "abc";
        Assert.Null(ProjektDetails.D(z, "Zahl"));
        // Access-style -1 and any other non-zero number read as true.
        z["Zahl"] = -1L;
        Assert.True(ProjektDetails.B(z, "Zahl"));
        // The text "False" reads as false, so B handles boolean words as well as numbers.
        z["Zahl"] = "False";
        Assert.False(ProjektDetails.B(z, "Zahl"));
        z["Zahl"] = 7L;
        // S turns a stored long into its decimal text, and DBNull gives null rather than an empty
        // string.
        Assert.Equal("7", ProjektDetails.S(z, "Zahl"));
        Assert.Null(ProjektDetails.S(z, "Leer"));
    }

    [Fact]
    public void ZonenVon_waehlt_die_Zonen_eines_Gebaeudes_in_Listenfolge()
    {
        var d = new ProjektDetails
        {
            Zonen = new List<ZoneModel>
            {
                new() { ID = 1, ID_Gebaeude = 5 }, new() { ID = 2, ID_Gebaeude = 6 }, new() { ID = 3, ID_Gebaeude = 5 },
            },
        };
        // Zones 1 and 3 belong to building 5 and come back in list order. An unknown building
        // yields an empty list, not null.
        Assert.Equal(new[] { 1, 3 }, d.ZonenVon(5).ConvertAll(z => z.ID));
        Assert.Empty(d.ZonenVon(9));
    }
}
