/*
 * Keeps the program's images behind string keys of the form "index.<kind>.<number>". Resource
 * images are added to one shared 32-bit ImageList and keyed by their position in it. System image
 * keys only record an index into the shell's system image list, which ShellManager draws.
 * DrawImage splits a key back into kind and number and sends it to the matching source, and the
 * default action and subject icons are added once with their keys cached.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Shuriken.Base ;
using Shuriken.Core.Shell;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.Store
{
    public class ImageStore
    {
        /// <summary>
        /// Read when the image list is first created and by the shorter DrawImage overload;
        /// changing them later does not resize an existing list.
        /// </summary>
        public static int DefaultImageWidth = 32;
        public static int DefaultImageHeight = 32;

        static ImageList m_ImageList;

        /// <summary>
        /// Creates the list on first use; every later call returns the same list.
        /// </summary>
        private static ImageList GetDefaultInstance()
        {
            if (m_ImageList == null)
            {
                m_ImageList = new ImageList();
                m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
                m_ImageList.ImageSize = new Size(DefaultImageWidth, DefaultImageHeight);
                m_ImageList.TransparentColor = Color.Transparent;
            }

            return m_ImageList;
        }

        /// <summary>
        /// Adds nothing; the key is only a formatted index, so 7 gives
        /// "index.systemimagelistindex.7".
        /// </summary>
        public static string AddSystemImageListIndex(int index)
        {
            return string.Format("index.systemimagelistindex.{0}", index);
        }

        public static string AddResourceImage(Icon icon)
        {
            Bitmap bitmap = icon.ToBitmap();
            return AddResourceImage(bitmap);
        }

        public static string AddResourceImage(Image image)
        {
            // The count taken before Add is the index the new image gets; with 3 images stored,
            // the key ends in ".3". Images are never removed here, so earlier keys stay valid.
            int index = GetDefaultInstance().Images.Count;
            GetDefaultInstance().Images.Add(image);

            return string.Format("index.resourceimageindex.{0}", index);
        }

        public static void DrawImage(Graphics g, string key)
        {
            DrawImage(g, 0, 0, key);
        }

		
        /// <summary>
        /// A null or empty key draws nothing.
        /// </summary>
        public static void DrawImage(Graphics g, int x, int y, string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                DrawImage(g, x, y, DefaultImageWidth, DefaultImageHeight, key);
            }
        }

        /// <summary>
        /// "index.resourceimageindex.4" splits into ["index", "resourceimageindex", "4"], so
        /// terms[1] picks the source and terms[2] the index. An unknown kind draws nothing, and a
        /// number that fails to parse leaves index 0.
        /// </summary>
        public static void DrawImage(Graphics g, int x, int y, int width, int height, string key)
        {
            string[] terms = key.Split('.');
            int index = 0;
            switch (terms[1])
            {
                case "resourceimageindex":
                    int.TryParse(terms[2], out index);
                    DrawImageFromImageStore(g, x, y, width, height, index);
                    break;
                case "systemimagelistindex":
                    int.TryParse(terms[2], out index);
                    DrawImageFromSystemImageList(g, x, y, width, height, index);
                    break;
            }
        }

        /// <summary>
        /// Draws the stored image at its own size, with its top-left corner at x, y.
        /// </summary>
        private static void DrawImageFromImageStore(Graphics g, int x, int y, int width, int height, int index)
        {
            // The list hands out a new copy on each read, which is disposed once drawn.
            using (Image image = m_ImageList.Images[index])
            {
                g.DrawImage(image, x, y);
            }
        }

        private static void DrawImageFromSystemImageList(Graphics g, int x, int y, int width, int height, int index)
        {
            var shellManager = ShellManager.Instance;
            shellManager.DrawShellImage(g, x, y, width, height, index);
        }


        static string DefaultActionImage = string.Empty;
        static string DefaultSubjectImage = string.Empty;

        /// <summary>
        /// Adds the resource icon on the first call only and returns the cached key afterwards.
        /// </summary>
        internal static string GetDefaultActionImage()
        {
            if (string.IsNullOrEmpty(DefaultActionImage))
            {
                Icon icon = Shuriken.Core.Properties.Resources.ArtifactsIcon;
                System.Diagnostics.Trace.Assert(icon != null, "Failed to load default icon for action.");
                DefaultActionImage = AddResourceImage(icon);
            }

            return DefaultActionImage;
        }

        /// <summary>
        /// Same lazy pattern as GetDefaultActionImage, using the DefaultApp resource icon.
        /// </summary>
        internal static string GetDefaultSubjectImage()
        {
            if (string.IsNullOrEmpty(DefaultSubjectImage))
            {
                Icon icon = Shuriken.Core.Properties.Resources.DefaultApp;
                System.Diagnostics.Trace.Assert(icon != null, "Failed to load default icon for action.");
                DefaultSubjectImage = AddResourceImage(icon);
            }

            return DefaultSubjectImage;
        }

    }
}
