/*
 * Serves bundled bitmaps (a focusing-mask image, ten live-view frames and a sky image) as static
 * properties over one shared ResourceManager. Each property asks that manager for a resource by a
 * fixed name, passing the shared Culture value, and casts the result to Bitmap. The first property
 * read creates the manager, and every later read reuses it.
 */
using System.Reflection;

// !! Generated Code !! //
namespace ObbeDex.Camera.Simulator {
    using System.Resources;
    using System.Drawing;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SimulatorImages {
        /// <summary>
        /// Null until the ResourceManager property first runs, then kept for the life of the
        /// process.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null by default, in which case ResourceManager lookups fall back to the current thread's
        /// UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        internal SimulatorImages() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built only when first needed, so loading the type does no
                // resource work.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource set's name exactly, or every
                    // lookup below throws MissingManifestResourceException.
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ObbeDex.Camera.Simulator.SimulatorImages", typeof(SimulatorImages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Only lookups made after this assignment are affected, because the cached manager is
            // not rebuilt.
            set {
                resourceCulture = value;
            }
        }

        internal static Bitmap Bahtinov {
            get {
                // A missing name makes GetObject return null, which the cast passes through
                // unchanged; a resource of another type makes the cast throw InvalidCastException.
                object obj = ResourceManager.GetObject("Bahtinov", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream1 {
            get {
                object obj = ResourceManager.GetObject("LvStream1", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        /// <summary>
        /// The frames run 1, 10, 2 through 9 because they are sorted by name as text, not by frame
        /// number.
        /// </summary>
        internal static Bitmap LvStream10 {
            get {
                object obj = ResourceManager.GetObject("LvStream10", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream2 {
            get {
                object obj = ResourceManager.GetObject("LvStream2", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream3 {
            get {
                object obj = ResourceManager.GetObject("LvStream3", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream4 {
            get {
                object obj = ResourceManager.GetObject("LvStream4", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream5 {
            get {
                object obj = ResourceManager.GetObject("LvStream5", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream6 {
            get {
                object obj = ResourceManager.GetObject("LvStream6", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream7 {
            get {
                object obj = ResourceManager.GetObject("LvStream7", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream8 {
            get {
                object obj = ResourceManager.GetObject("LvStream8", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static Bitmap LvStream9 {
            get {
                object obj = ResourceManager.GetObject("LvStream9", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap M33 {
            get {
                object obj = ResourceManager.GetObject("M33", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
