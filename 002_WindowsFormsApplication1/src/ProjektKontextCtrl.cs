using System;

namespace WindowsFormsApplication1;



/// <summary>Das gerade geöffnete Projekt.</summary>
public sealed class ProjektKontextCtrl : IProjektKontext
{
    public bool Vorhanden => true;
    private int _id;
    public int Id => _id;
    public string Name => _name ?? "";
    public string Klimazone => _klimazone ?? "";

    public bool Uebernehmen(int id, string name)
    {
        var n = name ?? "";
        // With an empty name and a positive id, the name is looked up by id. If no row is found, n
        // stays empty and Setzen rejects it.
        if (string.IsNullOrWhiteSpace(n) && id > 0)
        {
            var p = new ProjektCtrl();
            p.ReadSingle(id);
            n = p.rows > 0 ? p.m_szProjektname : "";
        }
        // The project is stored as last opened only after Setzen succeeded, so a failed open
        // leaves that record unchanged.
        if (!Setzen(n)) return false;
        ZuletztGeoeffnetMerken();
        return true;
    }

    private string _name = "";
    private string _klimazone = "";

    /// <summary>Bezieht die Daten des Projekts aus der Datenbank. Liefert <c>false</c>, wenn der Name unbekannt ist.</summary>
    public bool Setzen(string projektname)
    {
        if (string.IsNullOrEmpty(projektname)) return false;
        var p = new ProjektCtrl();
        p.ReadSingle(projektname);
        if (p.m_ID <= 0) return false;

        _name = p.m_szProjektname ?? "";
        _id = p.m_ID;
        _klimazone = StartseiteCtrl.ProjektKlimazone(_id);
        // Raised after id, name and climate zone are all assigned, so handlers read the new state.
        Gewechselt?.Invoke();
        return true;
    }

    /// <summary>Meldet, dass ein anderes Projekt geöffnet wurde. Wird erst ausgelöst, nachdem der neue Stand im Kontext übernommen ist.</summary>
    public event Action Gewechselt;

    /// <summary>Merkt sich das Projekt für den nächsten Start des Programms.</summary>
    public void ZuletztGeoeffnetMerken()
        => new ApplikationCtrl { m_ID_Projekt = _id, m_szProjektname = _name ?? "" }.Update();

    /// <summary>Liest das Projekt, mit dem das Programm zuletzt offen war.</summary>
    public static (string Name, int Id) ZuletztGeoeffnet()
    {
        try
        {
            var app = new ApplikationCtrl();
            app.ReadSingle();
            return (app.m_szProjektname ?? "", app.m_ID_Projekt);
        }
        catch (Exception ex)
        {
            Console.WriteLine("Tab_Applikation konnte nicht gelesen werden: " + ex.Message);
            // A read failure counts as "no project" with ("", 0), so startup can continue.
            return ("", 0);
        }
    }

    /// <summary>Kein Projekt geöffnet.</summary>
    public void Leeren()
    {
        // Clearing an already empty context raises no event.
        if (_id == 0 && string.IsNullOrEmpty(_name)) return;
        _id = 0; _name = ""; _klimazone = "";
        Gewechselt?.Invoke();
    }
}
