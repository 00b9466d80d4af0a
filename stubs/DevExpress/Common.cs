// Stand-in for the grid/editor suite, written for this project on plain Windows Forms:
// shared enums, mouse arguments, appearance and look-and-feel settings.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Mouse arguments raised by the grid; Handled is kept for handlers that set it.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>Base of the option objects: each change is reported to the owner through Changed.</summary>
    public abstract class BaseOptions
    {
        internal event EventHandler Changed;

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AppearanceOptions : BaseOptions
    {
        private bool useBackColor, useBorderColor, useForeColor, useFont;

        public bool UseBackColor { get => useBackColor; set => Set(ref useBackColor, value); }
        public bool UseBorderColor { get => useBorderColor; set => Set(ref useBorderColor, value); }
        public bool UseForeColor { get => useForeColor; set => Set(ref useForeColor, value); }
        public bool UseFont { get => useFont; set => Set(ref useFont, value); }
    }

    /// <summary>Colours and font of one visual element. Setting a value also sets its Use* option.</summary>
    public class AppearanceObject
    {
        private Color backColor, backColor2, borderColor, foreColor;
        private Font font;
        private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;

        public AppearanceObject()
        {
            Options.Changed += (s, e) => OnChanged();
        }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; } }
        public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = true; } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; } }
        public Font Font { get => font; set { font = value; Options.UseFont = true; } }
        public LinearGradientMode GradientMode { get => gradientMode; set { gradientMode = value; OnChanged(); } }

        /// <summary>The back colour when it is set and used, made opaque over white; otherwise fallback.</summary>
        internal Color GetBackColor(Color fallback)
        {
            if (!Options.UseBackColor || backColor.IsEmpty)
                return fallback;
            int a = backColor.A;
            return Color.FromArgb((backColor.R * a + 255 * (255 - a)) / 255,
                (backColor.G * a + 255 * (255 - a)) / 255, (backColor.B * a + 255 * (255 - a)) / 255);
        }

        internal Color GetForeColor(Color fallback)
        {
            return Options.UseForeColor && !foreColor.IsEmpty ? foreColor : fallback;
        }

        internal Font GetFont(Font fallback)
        {
            return Options.UseFont && font != null ? font : fallback;
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Skin settings; kept only, plain Windows Forms draws the controls.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }
}
