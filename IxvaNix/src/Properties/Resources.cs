/*
 * Exposes the application's embedded images as static Bitmap properties, all read through one
 * ResourceManager over the resources named IxvaNix.Properties.Resources in this assembly. The
 * manager is created on the first read of any image and kept for the life of the process. Each
 * image getter asks it for the entry whose key equals the property's name, using the culture held
 * in Culture. Setting Culture before reading an image changes which localized entry is looked up;
 * leaving it null keeps the lookup on the current thread's UI culture.
 */
namespace IxvaNix.Properties {
    using System;


    /// <summary>
    /// Strongly typed access to the images of Resources.resx (designer style; the generated file is not in the
    /// repository).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        /// <summary>
        /// Cached manager; it stays null until ResourceManager is first read, and after that every
        /// image getter shares it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture passed to every lookup; null, its starting value, makes ResourceManager use the
        /// current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every member is static, so no instance is needed to read an image.
        /// </summary>
        internal Resources() {
        }

        /// <summary>
        /// Returns the shared manager, building it on first use from the base name and this class's
        /// assembly; the base name must match the name the resources are embedded under, or every
        /// lookup made through it fails.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // ReferenceEquals avoids any overloaded equality operator; this check is what
                // makes the manager created only once and then reused.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IxvaNix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting this affects every later image read, because each getter reads resourceCulture
        /// at the moment it is called.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Each image getter looks up the key equal to its own name and casts the result to Bitmap;
        /// the lookup is case-sensitive, as the lower-case keys below show. A missing key gives
        /// null, and an entry of another type throws InvalidCastException.
        /// </summary>
        internal static System.Drawing.Bitmap Add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Add", resourceCulture))); }
        }

        /// <summary>
        /// Gray variants, such as this one and those below, are stored as separate entries; nothing
        /// here derives them from the colored images.
        /// </summary>
        internal static System.Drawing.Bitmap AddDrawing {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AddDrawing", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap AddDrawingGray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AddDrawingGray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap AddFile {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AddFile", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap AddFolder {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("AddFolder", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap BatchAdd {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BatchAdd", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap BuildCatalog {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BuildCatalog", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap BuildCatalogGray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BuildCatalogGray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Delete {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Delete", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap DrawingList {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DrawingList", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap DrawingListGray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DrawingListGray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Find {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Find", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap FindProject {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FindProject", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap FindProjectGray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FindProjectGray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Folder {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Folder", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap FolderClosed {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FolderClosed", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Material {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Material", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap MaterialGray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("MaterialGray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Modify {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Modify", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap NavigationBackImage1 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NavigationBackImage1", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap NavigationBackImage2 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NavigationBackImage2", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap QuickAdd {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("QuickAdd", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Save {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Save", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap Upload {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Upload", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap UploadGray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("UploadGray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap cut {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cut", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap help {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap import {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("import", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap pdf {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pdf", resourceCulture))); }
        }

        /// <summary>
        /// To add an image, write a getter in this same pattern whose key string matches the
        /// resource name exactly.
        /// </summary>
        internal static System.Drawing.Bitmap rar {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("rar", resourceCulture))); }
        }
    }
}
