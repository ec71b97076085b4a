/*
 * Lets the user pick an .xls file in an open dialog that starts at default_folder under the local
 * user path. It then keeps the chosen full path and the bare file name.
 */
using System.IO;

namespace WindowsFormsApplication1
{
  class FileDlgClass
  {
    public string filebasename;
    public string filename = "";
    public string default_folder = "";
  
    public FileDlgClass()
    {
      filebasename = "";
      filename = "";
      default_folder = "";
    }

    public string Show()
    {
      string ausgangspfad = Dienste.Pfade.Verbinde(Dienste.Pfade.BenutzerLokal, new string[] { default_folder });
      string ausgewaehlt = Dienste.Datei.DateiOeffnen(null, "xls files (*.xls)|*.xls", ausgangspfad);
      // On cancel or an empty result, filename and filebasename keep their earlier values, and
      // Show returns that earlier filename.
      if (!string.IsNullOrEmpty(ausgewaehlt))
      {
        filename = ausgewaehlt;
        // For example, C:\Daten\Liste.xls first gives Liste.xls here, then Liste on the next line.
        filebasename = Path.GetFileName(filename);
        filebasename = Path.GetFileNameWithoutExtension(filebasename);
      }
      return filename;
    }
  }
}
