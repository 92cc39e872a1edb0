namespace Galdanor.Puzzle.PicturePuzzle.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Galdanor.Puzzle.PicturePuzzle.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static global::System.Drawing.Bitmap chest
        {
            get
            {
                object obj = ResourceManager.GetObject("chest", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap Error_1_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Error_1_16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static string GenerateTempletInfo
        {
            get
            {
                return ResourceManager.GetString("GenerateTempletInfo", resourceCulture);
            }
        }
        internal static string HelpText
        {
            get
            {
                return ResourceManager.GetString("HelpText", resourceCulture);
            }
        }
        internal static System.IO.UnmanagedMemoryStream match
        {
            get
            {
                return ResourceManager.GetStream("match", resourceCulture);
            }
        }
        internal static global::System.Drawing.Bitmap NoPreviewLibImage
        {
            get
            {
                object obj = ResourceManager.GetObject("NoPreviewLibImage", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap OK_1_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("OK_1_16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Icon PicturePuzzle
        {
            get
            {
                object obj = ResourceManager.GetObject("PicturePuzzle", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap Puzzle_SmoothColors_32x32
        {
            get
            {
                object obj = ResourceManager.GetObject("Puzzle_SmoothColors_32x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap Puzzle_Tile_Lila_55x32
        {
            get
            {
                object obj = ResourceManager.GetObject("Puzzle_Tile_Lila_55x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap Puzzle_Tile_Rot_54x32
        {
            get
            {
                object obj = ResourceManager.GetObject("Puzzle_Tile_Rot_54x32", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap puzzlexogo
        {
            get
            {
                object obj = ResourceManager.GetObject("puzzlexogo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.IO.UnmanagedMemoryStream snap
        {
            get
            {
                return ResourceManager.GetStream("snap", resourceCulture);
            }
        }
        internal static global::System.Drawing.Bitmap stampnumbers
        {
            get
            {
                object obj = ResourceManager.GetObject("stampnumbers", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap urkunde
        {
            get
            {
                object obj = ResourceManager.GetObject("urkunde", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        internal static global::System.Drawing.Bitmap Work_1_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("Work_1_16x16", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
