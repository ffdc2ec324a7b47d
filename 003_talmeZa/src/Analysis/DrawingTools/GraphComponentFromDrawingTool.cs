/*
 * Lets a DrawingTool sit in a chart as a GraphComponent by passing drawing, selection, editing,
 * grip handling, tooltip and property access to the wrapped tool. BeforeDraw, Draw, Deselect and
 * the protected DrawSelectionGrips overload each run the base component's step first and then the
 * tool's. The public DrawSelectionGrips works the other way round: the tool draws first, then the
 * base. Selection grips live on the tool, so base code that reads or writes SelectionGrips works
 * on the tool's list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.DrawingTools;
using melretix.Windows.Forms;

namespace talmeZa.Analysis.DrawingTools
{
    class GraphComponentFromDrawingTool: GraphComponent, IEditable, ISelectable, IConfigurableProperties
    {
        /// <summary>
        /// The wrapped tool, set only by the constructor and read by every member that forwards a
        /// call.
        /// </summary>
        DrawingTool DrawingTool;
    
        public GraphComponentFromDrawingTool(DrawingTool drawingTool)
        {
            DrawingTool = drawingTool;
        }

        public override void BeforeDraw(Graphics g)
        {
            base.BeforeDraw(g);
            DrawingTool.BeforeDraw(g);
        }
        
        public override void Draw(Graphics g)
        {
            base.Draw(g);
            DrawingTool.Draw(g);
        }

        protected override void DrawSelectionGrips(Graphics g, List<Point> selectionGrips)
        {
            base.DrawSelectionGrips(g, selectionGrips);
            DrawingTool.DrawSelectionGrips(g, selectionGrips);
        }

        /// <summary>
        /// Unlike the protected overload, this lets the tool draw its grips before the base
        /// component draws.
        /// </summary>
        public override void DrawSelectionGrips(Graphics g)
        {
            DrawingTool.DrawSelectionGrips(g);
            base.DrawSelectionGrips(g);
        }

        public override void Deselect()
        {
            base.Deselect();
            DrawingTool.Deselect();
        }

        public bool IsEditing 
        { 
            get { return DrawingTool.IsEditing; } 
        }

        public void BeginEdit() 
        { 
            DrawingTool.BeginEdit(); 
        }
        
        public void EndEdit() 
        {
            DrawingTool.EndEdit(); 
        }
        
        public int EditGripsCount 
        { 
            get { return DrawingTool.EditGripsCount; } 
        }
        
        public int CreatedGripsCount 
        { 
            get { return DrawingTool.CreatedGripsCount; } 
        }
        
        public void MoveGrip(int gripIndex, Point gripPoint, bool fixGrip)
        {
            DrawingTool.MoveGrip(gripIndex, gripPoint, fixGrip);
        }
        
        public int GetGripIndexByPoint(Point point) 
        { 
            return DrawingTool.GetGripIndexByPoint(point); 
        }
        
        public PointF GetGripCoord(int gripIndex) 
        { 
            return DrawingTool.GetGripCoord(gripIndex); 
        }
 
        public bool GripsAreComplete
        {
            get {return DrawingTool.GripsAreComplete;}
        }

        public string ToolTipText
        {
            get { return DrawingTool.ToolTipText; }
        }

        /// <summary>
        /// Backed by the tool instead of the base, so base class code that uses this property reads
        /// and writes the tool's grip list through the override.
        /// </summary>
        override protected List<Point> SelectionGrips
        {
            get
            {
                return DrawingTool.SelectionGrips;
            }
            set
            {
                DrawingTool.SelectionGrips = value;
            }
        }

        /// <summary>
        /// Exposes the tool's own property table, so edits made through this component change the
        /// tool's settings.
        /// </summary>
        public PropertyTable Properties
        {
            get
            {
                return DrawingTool.Properties;
            }
        }
    }
}
