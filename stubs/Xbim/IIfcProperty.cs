// Stellvertreter: die Schnittstelle IIfcProperty aus dem IFC-Werkzeugsatz Xbim (Namensraum
// Xbim.Ifc4.Interfaces), für den kein Paket bezogen werden kann. Das Programm nennt nur den Typ
// (IfcFund.Eigenschaft) und liest keines seiner Glieder.
namespace Xbim.Ifc4.Interfaces;

/// <summary>Eine Eigenschaft eines IFC-Modells.</summary>
public interface IIfcProperty
{
}
