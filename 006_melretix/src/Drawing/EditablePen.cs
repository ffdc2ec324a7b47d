/*
 * Wraps a System.Drawing Pen so it can be edited and stored as text, using the converter and
 * editor named in its attributes. Setting the pen also builds a solid brush of the same color, so
 * one instance can be passed wherever .NET expects either a Pen or a Brush. The text form from the
 * converter is used both for ToString and for cloning.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace melretix.Drawing
{

    [Serializable]
	[TypeConverterAttribute(typeof(EditablePenConverter))]
	[Editor(typeof(EditablePenEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class EditablePen : ICloneable
    {
        #region constructor
        public EditablePen()
        {
            // With no pen given, the wrapper starts as yellow, and the brush is built from that
            // color.
            Pen = Pens.Yellow;
        }
        public EditablePen(Pen pen)
        {
            Pen = pen;
        }
        public EditablePen(string penDescription)
        {
            // Parses the converter's text form and keeps only the resulting Pen, so ToString
            // output can be fed back in here.
            Pen = ((EditablePen)new EditablePenConverter().ConvertFromInvariantString(penDescription)).Pen;
        }
        #endregion

        #region Pen
        internal Pen Pen
        {
            get { return _pen; }
            set 
            {
                _pen = value;
                // A null pen clears the brush as well, so the implicit Brush conversion then
                // yields null.
                if (value == null)
                {
                    _brush = null;
                }
                else
                {
                    // The brush gets a copy of the color at assignment time, so later changes to
                    // the same Pen's Color do not reach the brush unless Pen is set again.
                    _brush = new SolidBrush(value.Color);
				}
            }
        }
        #endregion


        #region Implicit Operators
        // Functions that allow us to pass an editable pen into .Net functions that use a .Net pen or brush.
        //
        public static implicit operator Pen(EditablePen pen)
        { return pen.Pen; }


        /// <summary>
        /// Returns the brush derived in the Pen setter, not a new one on each call.
        /// </summary>
        public static implicit operator Brush(EditablePen pen)
        { return pen._brush; }

        #endregion

        #region GetPen()
        public Pen GetPen()
        {
            return _pen;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return new EditablePenConverter().ConvertToString(this);
        }
        #endregion

        #region ICloneable Clone
        object ICloneable.Clone()
        {
            // Builds the copy from the text that ToString produces instead of copying the Pen
            // reference.
            return new EditablePen(ToString());
        }
        #endregion

        #region Fields

        private SolidBrush _brush;
        private Pen _pen;

        #endregion
    }
}
