/*
 * Wraps a GDI+ Brush so it can be edited in a property grid, with EditableBrushConverter for its
 * text form and EditableBrushEditor for a dialog. The default brush is blue. Cloning round-trips
 * through ToString and the string constructor, so the copy gets a freshly built brush parsed from
 * the text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace melretix.Drawing
{
    [Serializable]
    [TypeConverter(typeof(EditableBrushConverter))]
    [Editor(typeof(EditableBrushEditor), typeof(UITypeEditor))]
    public class EditableBrush : ICloneable
    {
        internal Brush Brush;
        public EditableBrush()
        {
            Brush = Brushes.Blue;
        }
        public EditableBrush(Brush brush)
        {
            Brush = brush;
        }
        public EditableBrush(string brushDescription)
        {
            Brush = ((EditableBrush)new EditableBrushConverter().ConvertFromInvariantString(brushDescription)).Brush;
        }

        /// <summary>
        /// Lets an EditableBrush be passed wherever a Brush is expected.
        /// </summary>
        public static implicit operator Brush(EditableBrush brush)
        {
            return brush.Brush;
        }
        public override string ToString()
        {
            return new EditableBrushConverter().ConvertToString(this);
        }
        public Brush GetBrush()
        {
            return Brush;
        }
        object ICloneable.Clone()
        {
            return new EditableBrush(ToString());
        }
    }
}
