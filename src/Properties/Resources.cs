/*
 * Lazily creates a ResourceManager over the assembly's embedded resources and exposes each image
 * as a static property that looks it up by name. Each lookup uses the optional Culture override.
 */
namespace NumberGenerator.Properties
{
    /// <summary>
    /// The module's shared images, read from Properties/Resources.resx (embedded as
    /// NumberGenerator.Properties.Resources.resources).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource name exactly; otherwise the
                    // first GetObject call throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NumberGenerator.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            // Left null, lookups use the thread's current UI culture.
            set { resourceCulture = value; }
        }

        /// <summary>Image of the Up button of the Deleted Numbers tab (frmGenerateNumber).</summary>
        internal static global::System.Drawing.Bitmap btnMovUp_Image
        {
            get
            {
                // The key must equal the resource name; an unknown key makes GetObject return
                // null, and the cast then yields a null Bitmap rather than throwing.
                object obj = ResourceManager.GetObject("btnMovUp_Image", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>Image of the Down button of the Deleted Numbers tab (frmGenerateNumber).</summary>
        internal static global::System.Drawing.Bitmap btnMoveDown_Image
        {
            get
            {
                // Same lookup as btnMovUp_Image, keyed by this property's name.
                object obj = ResourceManager.GetObject("btnMoveDown_Image", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>Picture of frmMappMessage.</summary>
        internal static global::System.Drawing.Bitmap Export_Wizard_1_copy
        {
            get
            {
                // Same name-keyed lookup; a missing entry gives null.
                object obj = ResourceManager.GetObject("Export_Wizard_1_copy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>Image of the Clear button of frmTemplateSearch.</summary>
        internal static global::System.Drawing.Bitmap clear
        {
            get
            {
                // Same name-keyed lookup; a missing entry gives null.
                object obj = ResourceManager.GetObject("clear", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
