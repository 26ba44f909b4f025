// Stand-in for Ascend, a WinForms control library that is not served here: the GradientPanel
// Shuriken's forms use, painting a vertical gradient inside a rounded border.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ascend
{
    /// <summary>
    /// Border width, the same on every side.
    /// </summary>
    public class Border
    {
        public Border(int all)
        {
            All = all;
        }

        public int All;
    }

    public class BorderColor
    {
        public BorderColor(Color all)
        {
            All = all;
        }

        public Color All;
    }

    public class CornerRadius
    {
        public CornerRadius(int all)
        {
            All = all;
        }

        public int All;
    }
}

namespace Ascend.Windows.Forms
{
    public class GradientPanel : Panel
    {
        private Border m_Border = new Border(0);
        private BorderColor m_BorderColor = new BorderColor(Color.Gray);
        private CornerRadius m_CornerRadius = new CornerRadius(0);
        private Color m_GradientHighColor = Color.White;
        private Color m_GradientLowColor = Color.White;
        private bool m_AntiAlias;

        public GradientPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public bool AntiAlias
        {
            get { return m_AntiAlias; }
            set { m_AntiAlias = value; Invalidate(); }
        }

        public Border Border
        {
            get { return m_Border; }
            set { m_Border = value; Invalidate(); }
        }

        public BorderColor BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Invalidate(); }
        }

        public CornerRadius CornerRadius
        {
            get { return m_CornerRadius; }
            set { m_CornerRadius = value; Invalidate(); }
        }

        public Color GradientHighColor
        {
            get { return m_GradientHighColor; }
            set { m_GradientHighColor = value; Invalidate(); }
        }

        public Color GradientLowColor
        {
            get { return m_GradientLowColor; }
            set { m_GradientLowColor = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent != null)
            {
                e.Graphics.Clear(Parent.BackColor);
            }
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            e.Graphics.SmoothingMode = m_AntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.Default;
            using (GraphicsPath path = RoundedRectangle(bounds, m_CornerRadius.All))
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, m_GradientHighColor, m_GradientLowColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillPath(brush, path);
                if (m_Border.All > 0)
                {
                    using (Pen pen = new Pen(m_BorderColor.All, m_Border.All))
                    {
                        e.Graphics.DrawPath(pen, path);
                    }
                }
            }
        }

        private static GraphicsPath RoundedRectangle(Rectangle bounds, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int diameter = System.Math.Min(radius * 2, System.Math.Min(bounds.Width, bounds.Height));
            if (diameter <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }
            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
