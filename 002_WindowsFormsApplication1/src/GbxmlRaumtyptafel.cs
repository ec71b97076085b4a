using System;
using System.Collections.Generic;
using System.Linq;

namespace WindowsFormsApplication1;

/// <summary>
/// Die Tafel der gbXML-Raumtypen (<c>spaceType</c>) und der ihnen zugeordneten Profilnummern
/// (DIN V 18599-10, Nummern wie in <see cref="Raumarttafel"/>); <c>W</c> steht für eine
/// Wohnnutzung. Sie führt die verbreiteten Raumtypen; ein fehlender Typ hat keine Kandidaten.
/// </summary>
internal static class GbxmlRaumtyptafel
{
    private const string W = nameof(W);

    private static readonly IReadOnlyDictionary<string, IReadOnlyList<string>> KANDIDATEN =
        new Dictionary<string, IReadOnlyList<string>>(StringComparer.OrdinalIgnoreCase)
        {
            // -------- Büro & Verwaltung -------------------------------
            ["OfficeEnclosed"] = new[] { "1", "2" },
            ["OfficeOpenPlan"] = new[] { "3" },
            ["ConferenceMeetingOrMultipurpose"] = new[] { "4" },
            ["BankCustomerArea"] = new[] { "5" },
            // -------- Handel, Bildung, Pflege, Beherbergung -----------
            ["SalesArea"] = new[] { "6", "7" },
            ["ClassroomOrLectureOrTraining"] = new[] { "8", "9" },
            ["HospitalPatientRoom"] = new[] { "10" },
            ["HotelOrMotelGuestRooms"] = new[] { "11" },
            ["DormitoryLivingQuarters"] = new[] { W, "11" },
            // -------- Gastronomie -------------------------------------
            ["DiningArea"] = new[] { "12", "13" },
            ["DiningCafeteriaOrFastFood"] = new[] { "12" },
            ["DiningFamily"] = new[] { "13" },
            ["DiningBarLoungeOrLeisure"] = new[] { "13" },
            ["FoodPreparation"] = new[] { W, "14", "15" },
            // -------- Nebenflächen ------------------------------------
            ["Restrooms"] = new[] { W, "16" },
            ["DressingOrLockerOrFittingRoomGymnasium"] = new[] { "16" },
            ["LoungeOrRecreation"] = new[] { W, "17" },
            ["DwellingUnit"] = new[] { W },
            ["CorridorOrTransition"] = new[] { W, "19" },
            ["Lobby"] = new[] { "19" },
            ["Stairway"] = new[] { "19" },
            ["ActiveStorage"] = new[] { "20" },
            ["InactiveStorage"] = new[] { "20" },
            ["ElectricalOrMechanical"] = new[] { "20" },
            // -------- Werkstatt, Sport, Gesundheit --------------------
            ["Workshop"] = new[] { "22", "23", "24" },
            ["ExerciseArea"] = new[] { "37" },
        };

    /// <summary>Die Raumtypen mit mehr als einem Kandidaten.</summary>
    internal static readonly IReadOnlyDictionary<string, IReadOnlyList<string>> KANDIDATEN_MEHRDEUTIG =
        KANDIDATEN.Where(x => x.Value.Count > 1).ToDictionary(x => x.Key, x => x.Value, StringComparer.OrdinalIgnoreCase);

    /// <summary>Die Profilnummern zu einem Raumtyp, leer wenn er nicht in der Tafel steht.</summary>
    internal static IReadOnlyList<string> Kandidaten(string? raumtyp)
    {
        string code = (raumtyp ?? "").Trim();
        return code.Length > 0 && KANDIDATEN.TryGetValue(code, out IReadOnlyList<string>? k) ? k : Array.Empty<string>();
    }

    /// <summary>Ob der Raumtyp mehr als einen Kandidaten hat.</summary>
    internal static bool Mehrdeutig(string? raumtyp) => Kandidaten(raumtyp).Count > 1;

    /// <summary>Die DIN-Nummer eines eindeutigen Raumtyps; <c>null</c> bei mehreren Kandidaten oder Wohnnutzung.</summary>
    internal static int? DinNummer(string? raumtyp)
    {
        IReadOnlyList<string> k = Kandidaten(raumtyp);
        return k.Count == 1 ? Raumprofilschluessel.DinNummer(k[0]) : null;
    }
}
