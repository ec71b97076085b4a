using System.Collections.Generic;

namespace PELLABEX.Kern;

/// <summary>Die Aufzählungswerte des gbXML-Schemas, die der Gebäude-Export setzt.</summary>
internal static class GbxmlVokabular
{
    /// <summary>
    /// Die Werte von <c>buildingTypeEnum</c> (Attribut <c>buildingType</c> des Elements
    /// <c>Building</c>), in der Schreibweise des Schemas.
    /// </summary>
    internal static readonly IReadOnlyList<string> Gebaeudearten = new[]
    {
        "AutomotiveFacility", "ConventionCenter", "Courthouse", "DiningBarLoungeOrLeisure",
        "DiningCafeteriaFastFood", "DiningFamily", "Dormitory", "ExerciseCenter", "FireStation",
        "Gymnasium", "HospitalOrHealthcare", "Hotel", "Library", "Manufacturing", "Motel",
        "MotionPictureTheatre", "MultiFamily", "Museum", "Office", "ParkingGarage", "Penitentiary",
        "PerformingArtsTheater", "PoliceStation", "PostOffice", "ReligiousBuilding", "Retail",
        "SchoolOrUniversity", "SportsArena", "TownHall", "Transportation", "Unknown", "Warehouse",
        "Workshop",
    };
}
