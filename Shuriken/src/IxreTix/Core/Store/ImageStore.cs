using System;
using System.Drawing;
using System.Diagnostics;
using SWF = System.Windows.Forms;

using Shuriken.Core.Utils;
using Shuriken.Core.Shell;
using Shuriken.Core;
using Shuriken.Base;

using Shuriken.Core.Properties;

namespace Shuriken.Core.Store
{
    /// <summary>
    /// Keeps icons behind string keys of the form "index.&lt;source&gt;.&lt;n&gt;". The source is
    /// resourceimageindex for the local image list or systemimagelistindex for the shell's list.
    /// For example, "index.resourceimageindex.4".
    /// </summary>
    public class ImageStore
    {
        public static int DefaultImageWidth = 32;
        public static int DefaultImageHeight = 32;

        #region Private fields
        private static SWF.ImageList m_ImageList;
        #endregion

        #region Singleton Mgmt

        /// <summary>
        /// Implemenent the singleton defnition
        /// </summary>
        private static SWF.ImageList GetDefaultInstance()
        {
            if (m_ImageList == null)
            {
                m_ImageList = new SWF.ImageList();
                m_ImageList.ColorDepth = SWF.ColorDepth.Depth32Bit;
                // Fixed at the default draw size, 32 by 32. Added images are scaled
                // to this size.
                m_ImageList.ImageSize = new Size(DefaultImageWidth, DefaultImageHeight);

                m_ImageList.TransparentColor = Color.Transparent;
            }

            return m_ImageList;
        }
        #endregion

        /// <summary>
        /// Default Store Index for actions
        /// </summary>
        static string DefaultActionImage = String.Empty;

        /// <summary>
        /// Default Store Index for subjects
        /// </summary>
        static string DefaultSubjectImage = String.Empty;

        public static string AddSystemImageListIndex(int index)
        {
            return "index.systemimagelistindex." + index;
        }

        public static string AddResourceImage(Icon icon)
        {
            Bitmap image = icon.ToBitmap();

            return AddResourceImage(image);
        }

        /// <summary>
        /// Respective images can call AddResource and get back an int resource index
        /// </summary>
        /// <param name="image">Image to be added</param>
        /// <returns>Index of Image:Resource String</returns>
        public static string AddResourceImage(Image image)
        {
            Debug.Assert(image != null, "ImageStore::AddResource received a null image!");

            // The key is taken from the count before the add. Images are never removed, so key
            // indices stay valid.
            int lastIndex = GetDefaultInstance().Images.Count;

            // Add image to store
            GetDefaultInstance().Images.Add(image);

            return "index.resourceimageindex." + lastIndex;
        }

        
        /// <summary>
        /// Display image in graphics.
        /// </summary>
        /// <param name="g"> Graphics </param>
        /// <param name="key"> Index of icon </param>
        public static void DrawImage(System.Drawing.Graphics g, string key)
        {
            DrawImage(g, 0, 0, key);
        }

        /// <summary>
        /// Shows the image with default sizes
        /// </summary>
        public static void DrawImage(Graphics g, int x, int y, string key)
        {
            // A null or empty key draws nothing. Only this overload and the one that calls it do
            // that check; the overload with width and height would throw on null.
            if (String.IsNullOrEmpty(key))
            {
                return;
            }

            DrawImage(g, x, y, DefaultImageWidth, DefaultImageHeight, key);
        }

        /// <summary>
        /// Draws the image in a rect
        /// </summary>
        public static void DrawImage(Graphics g, int x, int y, int width, int height, string key)
        {
            // A key with the wrong shape fails only a debug assertion, and in a release build
            // nothing is drawn.
            string[] keyComps = key.Split('.');
            Debug.Assert(keyComps.Length == 3, "ImageStore::DrawImage received an invalid key!");
            Debug.Assert(keyComps[0] == "index", "ImageStore::DrawImage received an invalid key!");

            int index = 0;
            bool result = false;

            switch (keyComps[1])
            {
                case "resourceimageindex":
                    result = Int32.TryParse(keyComps[2], out index);
                    Debug.Assert(result, "ImageStore::DrawImage received an invalid key!");
                    DrawImageFromImageStore(g, x, y, width, height, index);
                    return;

                case "systemimagelistindex":
                    result = Int32.TryParse(keyComps[2], out index);
                    Debug.Assert(result, "ImageStore::DrawImage received an invalid key!");
                    DrawImageFromSystemImageList(g, x, y, width, height, index);
                    return;
            }

            Debug.Assert(false, "ImageStore::DrawImage received an invalid key!");
        }

        private static void DrawImageFromImageStore(Graphics g, int x, int y, int width, int height, int index)
        {
            // Width and height are ignored, so images are drawn at their stored 32 by 32 size.
            // m_ImageList must already exist, which means at least one resource image has been
            // added. The list hands out a new copy on each read, which is disposed once drawn.
            using (Image image = m_ImageList.Images[index])
            {
                g.DrawImage(image, x, y);
            }
        }

        private static void DrawImageFromSystemImageList(Graphics g, int x, int y, int width, int height, int index)
        {
            // Grab from system image list
            ShellManager.Instance.DrawShellImage(g, x, y, width, height, index);
        }

        /// <summary>
        /// The default icon is added on first use and cached by its key. An empty key means it has
        /// not been added yet.
        /// </summary>
        internal static string GetDefaultActionImage()
        {
            if (String.IsNullOrEmpty(ImageStore.DefaultActionImage))
            {
                Icon defaultIcon = Resources.ArtifactsIcon;
                Trace.Assert(defaultIcon != null, "Failed to load default icon for action.");
                ImageStore.DefaultActionImage = AddResourceImage(defaultIcon);

            }
            return ImageStore.DefaultActionImage;
        }

        internal static string GetDefaultSubjectImage()
        {
            if (String.IsNullOrEmpty(ImageStore.DefaultSubjectImage))
            {
                Icon defaultIcon = Resources.DefaultApp;
                Trace.Assert(defaultIcon != null, "Failed to load default icon for action.");
                ImageStore.DefaultSubjectImage = AddResourceImage(defaultIcon);

            }

            return ImageStore.DefaultSubjectImage;
        }
    }
}
