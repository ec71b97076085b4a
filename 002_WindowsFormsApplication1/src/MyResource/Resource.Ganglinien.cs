/*
 * Exposes three localized strings as static properties of the partial Resource class, each fetched
 * from ResourceManager under its own key with resourceCulture.
 */
namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {

        public static string ADM_SB_JAHRESARBEIT {
            get {
                // The lookup runs on every read and caches nothing here, so a change to
                // resourceCulture shows up on the next access.
                return ResourceManager.GetString("ADM_SB_JAHRESARBEIT", resourceCulture);
            }
        }

        public static string ADM_SB_SPITZE {
            get {
                return ResourceManager.GetString("ADM_SB_SPITZE", resourceCulture);
            }
        }

        public static string IMPORT_FRAGE_LOESCHEN_BLEIBEN {
            get {
                return ResourceManager.GetString("IMPORT_FRAGE_LOESCHEN_BLEIBEN", resourceCulture);
            }
        }
    }
}
