/*
 * Draws a wall's outline, openings and shape parts into the active Revit document as model lines.
 * DrawREXWallAdvanced walks each closed edge loop and calls ModelLine.Create for every consecutive
 * pair of points, plus the last-to-first closing pair. ModelLine.Create builds a bound line and
 * places it on a new sketch plane chosen to contain that line.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Creation;


using REX.Common;
using REX.Common.Geometry;
using REX.Common.Revit;
using REX.Common.Revit.Geometry;


namespace REX.ATimberFraming.Main
{
    public class DrawREXWallAdvanced
    {
        REXWallAdvanced Wall;
        ExternalCommandData Command;

        public DrawREXWallAdvanced(ExternalCommandData cmd, REXWallAdvanced wall)
        {
            Command = cmd;
            Wall = wall;
        }

        public void DrawShape()
        {
            Autodesk.Revit.DB.XYZ start = XYZ.Zero;
            Autodesk.Revit.DB.XYZ previous = XYZ.Zero;
            // Marks the loop's first point, which is kept in start for the closing segment and
            // gets no line of its own.
            bool shapeStartPoint = true;

            foreach (Autodesk.Revit.DB.XYZ item in Wall.Shape.EdgeLoop)
            {
                if (shapeStartPoint)
                {
                    start = item;
                    shapeStartPoint = false;
                }
                else
                {
                    // Each segment runs from the current point back to the previous one, and two
                    // equal consecutive points make Create throw.
                    ModelLine.Create(Command, item, previous);
                }
                previous = item;
            }
            // Closes the loop. An empty loop leaves both points at XYZ.Zero, and a one-point loop
            // pairs the point with itself, so both cases throw ArgumentException.
            ModelLine.Create(Command, previous, start);
        }

        public void DrawOpenings()
        {
            Autodesk.Revit.DB.XYZ start = XYZ.Zero;
            Autodesk.Revit.DB.XYZ previous = XYZ.Zero;
            bool shapeStartPoint;
            foreach (REXOpeningAdvanced opening in Wall.Openings)
            {
                // Reset for each opening so that every opening forms its own closed loop.
                shapeStartPoint = true;
                foreach (Autodesk.Revit.DB.XYZ item in opening.Shape.EdgeLoop)
                {
                    if (shapeStartPoint)
                    {
                        start = item;
                        shapeStartPoint = false;
                    }
                    else
                    {
                        ModelLine.Create(Command, item, previous);
                    }
                    previous = item;
                }
                ModelLine.Create(Command, previous, start);
            }
        }

        public void DrawShapeParts()
        {
            Autodesk.Revit.DB.XYZ start = XYZ.Zero;
            Autodesk.Revit.DB.XYZ previous = XYZ.Zero;
            bool shapeStartPoint;
            foreach (REXShapeAdvanced part in Wall.ShapeParts)
            {
                // Applies the same per-loop closing to each shape part.
                shapeStartPoint = true;
                foreach (Autodesk.Revit.DB.XYZ item in part.EdgeLoop)
                {
                    if (shapeStartPoint)
                    {
                        start = item;
                        shapeStartPoint = false;
                    }
                    else
                    {
                        ModelLine.Create(Command, item, previous);
                    }
                    previous = item;
                }
                ModelLine.Create(Command, previous, start);
            }
        }
    }

    public static class ModelLine
    {
        public static void Create(ExternalCommandData command, Autodesk.Revit.DB.XYZ p, Autodesk.Revit.DB.XYZ q)
        {
            // Both creation objects come from the active UI document, so a document must be open.
            Autodesk.Revit.Creation.Document revit_doc = command.Application.ActiveUIDocument.Document.Create;
            Autodesk.Revit.Creation.Application revit_app = command.Application.Application.Create;

            if (p.IsAlmostEqualTo(q))
                throw new ArgumentException("Expected two different points.");
            Autodesk.Revit.DB.Line line = revit_app.NewLine(p, q, true);
            if (null == line)
                throw new Exception("Geometry line creation failed.");
            // Every call creates a new sketch plane, one per drawn line.
            revit_doc.NewModelCurve(line, CreateSketchPlane(revit_app, revit_doc, line));
        }

        // helper method to create a sketch plane in current document
        private static SketchPlane CreateSketchPlane(Autodesk.Revit.Creation.Application revit_app, Autodesk.Revit.Creation.Document revit_doc, Autodesk.Revit.DB.Line revit_line)
        {
            //need to create plane for line in the XY plane
            // try to be smart about it and only create horiz+vertical planes
            Autodesk.Revit.DB.XYZ zed = revit_line.get_EndPoint(0);
            Autodesk.Revit.DB.XYZ next = revit_line.get_EndPoint(1);
            Autodesk.Revit.DB.XYZ norm;
            // Chooses the normal. Equal X gives the plane x = const (BasisX); otherwise equal Y
            // gives BasisY; otherwise equal Z gives a horizontal plane (BasisZ). For example,
            // (0,0,0)-(5,0,0) gets BasisY, which is the plane y = 0.
            if (REXGeometry.IsEqual(zed.X, next.X))
            {
                norm = Autodesk.Revit.DB.XYZ.BasisX;
            }
            else if (REXGeometry.IsEqual(zed.Y, next.Y))
            {
                norm = Autodesk.Revit.DB.XYZ.BasisY;
            }
            else if (REXGeometry.IsEqual(zed.Z, next.Z))
            {
                norm = Autodesk.Revit.DB.XYZ.BasisZ;
            }
            else
            {
                // In the general case, the direction crossed with Z is horizontal and
                // perpendicular to the line, so the plane through zed contains the line. For
                // (0,0,0)-(3,4,5): (3,4,5)×(0,0,1) = (4,-3,0), which normalizes to (0.8,-0.6,0).
                norm = (next - zed).CrossProduct(Autodesk.Revit.DB.XYZ.BasisZ).Normalize();
            }
            Autodesk.Revit.DB.Plane plane = revit_app.NewPlane(norm, zed);
            return revit_doc.NewSketchPlane(plane);
        }
    }
}
