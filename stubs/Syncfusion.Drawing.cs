// Stand-in for the Syncfusion drawing types the designers use: a background brush description (solid or two-colour gradient).
using System.Drawing;

namespace Syncfusion.Drawing
{
    public enum GradientStyle
    {
        None,
        Vertical,
    }

    /// <summary>
    /// A solid colour, or a gradient from BackColor to GradientColor.
    /// </summary>
    public class BrushInfo
    {
        public BrushInfo(Color color)
            : this(GradientStyle.None, color, color)
        {
        }

        public BrushInfo(GradientStyle style, Color backColor, Color gradientColor)
        {
            Style = style;
            BackColor = backColor;
            GradientColor = gradientColor;
        }

        public GradientStyle Style { get; }

        public Color BackColor { get; }

        public Color GradientColor { get; }
    }
}
