/*
 * Builds the stud members of one wall of a WallAssembly and draws the wall as a box. Each layout
 * method first computes the clear stud height from the owner's wall height minus the top and
 * bottom plate sections and offsets. It then reads the owner's connection data, looks up how many
 * studs of each kind to place, and places each one through _addStandardStud, which creates the
 * stud through Owner.AddStud and fills in its data. Owner must be set before any layout method or
 * configuration-index property is used, or they throw NullReferenceException.
 */
using System;
using System.Collections.Generic;
using REX.Common.Geometry;

namespace REX.ATimberFraming.Model
{
    /// <summary>
    /// Represents a single Wall of a complete assembly.
    /// </summary>
    public class Wall : Frame
    {
        /// <summary>
        /// The color with which the Wall is drawn inside the control.
        /// </summary>
        protected System.Drawing.Color _WallColor = System.Drawing.Color.FromArgb(128, 0, 0, 255);
        //
        // The ones used by the viewer to draw the object.
        //
        protected Point _ViewerPos = new Point();
        /// <summary>
        /// Draw overwrites this and _ViewerPos on every call from Position and Dimension, then
        /// forces Y into a thin fixed slab (from -0.05, depth 0.10).
        /// </summary>
        protected Point _ViewerDim = new Point();

        /// <summary>
        /// Creates a Wall object given its orientation.
        /// </summary>
        /// <param name="orientation">Position + transformation for local to global coords.</param>
        public Wall(Matrix4 orientation)
        {
            // The orientation goes into the inherited _Orientation field. Both end studs are on by
            // default, so LayoutLeftStuds and LayoutRightStuds place studs unless a caller turns
            // them off.
            _Orientation = orientation;
            //
            IsLeftStud = true;
            IsRightStud = true;
        }

        #region Private data members

        /// <summary>
        /// This is the offset from the left or right stud. It is used
        /// to avoid roundoffs.
        /// </summary>
        private static  double     _Eps    = 10.0 * REXGeometry.EpsilonLength;
        //
        private         bool       _isLeftStud;
        private         bool       _isRightStud;
        //
        private         WallAssembly _owner;

        #endregion 

        #region Properties

        /// <summary>
        /// Property for determining whether to add a Left Stud or not.
        /// </summary>
        public bool IsLeftStud
        {
            get { return _isLeftStud;  }
            set { _isLeftStud = value; }
        }

        /// <summary>
        /// Property for determining whether to add a Right Stud or not.
        /// </summary>
        public bool IsRightStud
        {
            get { return _isRightStud;  }
            set { _isRightStud = value; }
        }

        /// <summary>
        /// Gets or sets the owner of the current wall.
        /// </summary>
        public WallAssembly Owner
        {
            get { return _owner;  }
            set { _owner = value; }
        }

        /// <summary>
        /// Gets the index of the configuration at the left of the wall.
        /// </summary>
        public int LeftConfigurationIdx
        {
            get
            {
                // Owner.LRConnections holds the left connection at index 0 and the right one at
                // index 1. This Index selects the entry in the count tables of LayoutLeftStuds, so
                // it must be 0..8 for LShort, LLong or V connections and 0..6 otherwise, or the
                // lookup throws IndexOutOfRangeException.
                return Owner.LRConnections[0].Index;
            }
        }

        /// <summary>
        /// Gets the index of the configuration at the right of the wall.
        /// </summary>
        public int RightConfigurationIdx
        {
            get
            {
                return Owner.LRConnections[1].Index;
            }
        }

        /// <summary>
        /// Gets or sets whether the wall is expressed in global coordinates.
        /// </summary>
        public override bool GlobalCoords
        {
            get
            {
                return _GlobalCoords;
            }
            set
            {
                // Only the field changes; setting the property has no other effect.
                if (_GlobalCoords != value)
                {
                    _GlobalCoords = value;
                }
            }
        }

        #endregion 

        #region Private methods

        /// <summary>
        /// Zero-offset overload, used for intermediate studs, which take no side offset.
        /// </summary>
        private Stud _addStandardStud(Point p, double h, Section sec, Material mat, StudType type)
        {
            return _addStandardStud(p, h, sec, mat, type, 0.0);
        }

        /// <summary>
        /// The stud comes from Owner.AddStud, so Owner must be set. Only X is shifted, by offset
        /// plus _Eps; Y and Z are used as given. For example, p.X = 100 and offset 5 give X = 105 +
        /// _Eps. Right studs pass a negated offset, so they move left. The stud's length along Z is
        /// h, and its cross-section is sec.Width by sec.Height. Export data is attached last, after
        /// all fields are set.
        /// </summary>
        private Stud _addStandardStud(Point p, double h, Section sec, Material mat, StudType type, double offset)
        {
            var stud = Owner.AddStud();
            //
            stud.Position.Set(p.X + (offset + _Eps), p.Y, p.Z);
            stud.Dimension.Set(sec.Width, sec.Height, h);
            stud.From  = StudFrom.FromWall;
            stud.Type  = type;
            stud.Section  = new Section(sec);
            stud.Material = mat;
            Owner._addExportInformation(ref stud);
            //
            return stud;
        }

        #endregion 

        #region Public methods

        /// <summary>
        /// Builds the left stud configurations. Remember
        ///      configuration = {NONE, T, CORNER, DOUBLE-T, X}
        /// and for each T, we either have a full plate or a double L
        /// in the direction cut 1/2 height, therefore
        ///      configuration = {NONE, T_LShort, T_LLong, CORNER, DOUBLE-T, X}
        /// </summary>
        internal void LayoutLeftStuds()
        {
            // When the left stud is turned off, nothing is added to the owner.
            if (!IsLeftStud)
            {
                return;
            }
                //
                double H = Owner.Height - (Owner.TopSection.Height    + Owner.BottomSection.Height +
                                           Owner.TopOffset + Owner.BottomOffset);
                // H above is the clear height between the plates. For example, Height 2500 with
                // 45-high top and bottom sections and zero offsets gives 2410. tmp is a copy of
                // the left section with IsRotated flipped, and it is used for the L-shape studs.
                Section tmp = new Section(Owner.LeftSection);
                    tmp.IsRotated = !tmp.IsRotated;
                    // If twice the height exceeds the width, halfDiff is half the height.
                    // Otherwise it is half the difference. For example, Height 45 and Width 145
                    // give 90 > 145 false, so halfDiff = 0.5 * 100 = 50.
                    double halfDiff = (2.0 * tmp.Height > tmp.Width ? 0.5 * tmp.Height : 
                                       0.5 * System.Math.Abs(tmp.Height - tmp.Width));
                // To go from the object I and J vertices, to the K.
                Point stuK = new Point(+1.0, 0.0, 0.0); 
                    stuK.Mul(Owner.LeftSection.Width);
                    // The start point is the wall position, raised by the bottom plate height and
                    // offset so studs stand on the bottom plate.
                    Point p = new Point(Position);
                    p.Z += Owner.BottomSection.Height + Owner.BottomOffset;
                //
                // NONE, LShort, LLong and CORNER are covered.
                //
                int[] plateCounts;
                int[] cornerCounts;
                int[] leftLCounts;
                int[] rightLCounts;
                // The four tables share one index, LeftConfigurationIdx. LShort, LLong and V use
                // nine entries, where entries 6 to 8 add one corner stud. Every other type uses
                // seven entries, with no corner studs. For example, index 3 gives one plate stud
                // and one right L under an L type, but one plate and both Ls under None.
                ConnectionType ctype = Owner.LRConnections[0].Type;
                switch (ctype)
                {
                    case ConnectionType.LShort:
                    case ConnectionType.LLong:
                    case ConnectionType.V:
                    {
                        plateCounts = new int[]{1,2,3,1,1,1,0,0,0};
                        leftLCounts = new int[]{0,0,0,0,1,1,0,1,1};
                        rightLCounts = new int[]{0,0,0,1,0,1,1,0,1};
                        cornerCounts = new int[]{0,0,0,0,0,0,1,1,1};
                        break;
                    }
                    case ConnectionType.None:
                    default:
                    {
                        plateCounts = new int[]{1,2,3,1,1,1,0};
                        leftLCounts = new int[]{0,0,0,1,1,0,1};
                        rightLCounts = new int[]{0,0,0,1,0,1,1};
                        cornerCounts = new int[7];
                        break;
                    }
                }                
                //
                if (leftLCounts[LeftConfigurationIdx] + rightLCounts[LeftConfigurationIdx] < 2)
                {
                    halfDiff = 0.5 * System.Math.Abs(tmp.Height - tmp.Width);
                }
                //
                // Adds the full Plates Ts first.
                // Builds the left configuration.
                for(int i = 0; i < plateCounts[LeftConfigurationIdx]; i++)
                {
                    _addStandardStud(p, H, Owner.LeftSection, Owner.LeftMaterial, StudType.Left, Owner.LeftOffset);
                    p.X += Owner.LeftSection.Width;
                }
                //
                // Adds the L shapes.
                p.Y = -halfDiff;
                // The L loops never move p, and every L count in the tables is 0 or 1, so at most
                // one stud sits on each side of Y = 0.
                for(int i = 0; i < leftLCounts[LeftConfigurationIdx]; i++)
                {
                    _addStandardStud(p, H, tmp, Owner.LeftMaterial, StudType.Left, Owner.LeftOffset);
                }
                p.Y = halfDiff;
                for(int i = 0; i < rightLCounts[LeftConfigurationIdx]; i++)
                {
                    _addStandardStud(p, H, tmp, Owner.LeftMaterial, StudType.Left, Owner.LeftOffset);
                }
                //
                // Adds the corners.
                p.X += Owner.LeftSection.Height;
                // Corner studs start one section height past the L position, on the wall axis, and
                // are placed side by side.
                p.Y = 0.00;
                for(int i = 0; i < cornerCounts[LeftConfigurationIdx]; i++)
                {
                    _addStandardStud(p, H, Owner.LeftSection, Owner.LeftMaterial, StudType.Left, Owner.LeftOffset);
                    p.X += Owner.LeftSection.Width;
                }
            }

        /// <summary>
        /// Builds the right stud configurations.
        /// </summary>
        internal void LayoutRightStuds()
        {
            // When the right stud is turned off, nothing is added to the owner.
            if (!IsRightStud)
            {
                return;
            }
                //
                double H = Owner.Height - (Owner.TopSection.Height    + Owner.BottomSection.Height +
                                           Owner.TopOffset + Owner.BottomOffset);
                Section tmp = new Section(Owner.RightSection);
                    tmp.IsRotated = !tmp.IsRotated;
                    double halfDiff = (2.0 * tmp.Height > tmp.Width ? 0.5 * tmp.Height : 
                                       0.5 * System.Math.Abs(tmp.Height - tmp.Width));
                // To go from the object I and J vertices, to the K.
                Point stuK = new Point(-1.0, 0.0, 0.0); 
                    stuK.Mul(Owner.RightSection.Width);
                    // The right side starts at the far end of the wall (Position.X + Dimension.X)
                    // and places studs toward the left.
                    Point p = new Point(Position);
                        p.X += Dimension.X;
                        p.Z += Owner.BottomSection.Height + Owner.BottomOffset;
                //
                // NONE, LShort, LLong and CORNER are covered.
                //
                int[] plateCounts;
                int[] cornerCounts;
                int[] leftLCounts;
                int[] rightLCounts;
                // Mirrors the left tables: under LShort, LLong and V, the left-L and right-L rows
                // are swapped relative to LayoutLeftStuds, while the None/default rows match.
                // Index is RightConfigurationIdx, with the same range limits.
                ConnectionType ctype = Owner.LRConnections[1].Type;
                switch (ctype)
                {
                    case ConnectionType.LShort:
                    case ConnectionType.LLong:
                    case ConnectionType.V:
                    {
                        plateCounts = new int[]{1,2,3,1,1,1,0,0,0};
                        leftLCounts = new int[]{0,0,0,1,0,1,1,0,1};
                        rightLCounts = new int[]{0,0,0,0,1,1,0,1,1};
                        cornerCounts = new int[]{0,0,0,0,0,0,1,1,1};
                        break;
                    }
                    case ConnectionType.None:
                    default:
                    {
                        plateCounts = new int[]{1,2,3,1,1,1,0};
                        leftLCounts = new int[]{0,0,0,1,1,0,1};
                        rightLCounts = new int[]{0,0,0,1,0,1,1};
                        cornerCounts = new int[7];
                        break;
                    }
                }                
                //
                if (leftLCounts[RightConfigurationIdx] + rightLCounts[RightConfigurationIdx] < 2)
                {
                    halfDiff = 0.5 * System.Math.Abs(tmp.Height - tmp.Width);
                }
                //
                // Adds the full plates first.
                // Builds the right configuration.
                for(int i = 0; i < plateCounts[RightConfigurationIdx]; i++)
                {
                    // X is decreased before each stud, so each plate stud ends at the previous X.
                    // For example, from 3000 with width 45, the studs start at 2955 and then 2910.
                    // The side offset is negated so it moves studs inward.
                    p.X -= Owner.RightSection.Width;
                    _addStandardStud(p, H, Owner.RightSection, Owner.RightMaterial, StudType.Right, -Owner.RightOffset);
                }
                //
                // Adds the L Shapes.
                p.X -= Owner.RightSection.Height;
                // X has already stepped left by one section height. The L studs share that X and
                // sit at -halfDiff and +halfDiff.
                p.Y = -halfDiff;
                for(int i = 0; i < leftLCounts[RightConfigurationIdx]; i++)
                {
                    _addStandardStud(p, H, tmp, Owner.RightMaterial, StudType.Right, -Owner.RightOffset);
                }
                p.Y = halfDiff;
                for(int i = 0; i < rightLCounts[RightConfigurationIdx]; i++)
                {
                    _addStandardStud(p, H, tmp, Owner.RightMaterial, StudType.Right, -Owner.RightOffset);
                }
                //
                // Adds the corners.
                p.Y = 0.00;
                // Corner studs continue leftward from the L position, stepping one section width
                // before each stud.
                for(int i = 0; i < cornerCounts[RightConfigurationIdx]; i++)
                {
                    p.X -= Owner.RightSection.Width;
                    _addStandardStud(p, H, Owner.RightSection, Owner.RightMaterial, StudType.Right, -Owner.RightOffset);
                }
        }

        /// <summary>
        /// Adds center studs.
        /// </summary>
        internal void LayoutIntermediateStuds()
        {
            // Same clear height as the end studs.
            double H = Owner.Height - (Owner.TopSection.Height    + Owner.BottomSection.Height +
                                       Owner.TopOffset + Owner.BottomOffset);
                //
                Section tmp;
                double halfDiff;
                // Used also to go from/to Intermediate.
                Point p;
                Point halfDiffYAxis;
                foreach(var q in Owner.TXConnections)
                {
                    // Connections whose SlaveId equals this assembly's Id add no studs here.
                    if (q.SlaveId != Owner.Id)
                    {
                        tmp = new Section(q.Section);
                            tmp.IsRotated = !tmp.IsRotated;
                            // This comparison is >=, so twice the height equal to the width still
                            // gives half the height.
                            halfDiff = (2.0 * tmp.Height >= tmp.Width ? 0.5 * tmp.Height : 
                                        0.5 * System.Math.Abs(tmp.Height - tmp.Width));
                        // The connection point's Y scales the side offset. For example, XPoint.Y =
                        // 1 and halfDiff = 50 give (0, 50, 0). p itself is then moved onto the
                        // wall axis and up onto the bottom plate.
                        p = new Point(q.XPoint);
                        halfDiffYAxis = new Point(0.0, p.Y, 0.0);
                        halfDiffYAxis.Mul(halfDiff);
                        //
                        p.Y = 0.00;
                        p.Z += Owner.BottomSection.Height + Owner.BottomOffset;
                        //
                        // The 4 possible configurations for the center.
                        switch (q.Index)
                        {
                            // Two studs centred on the connection X: the first starts one width
                            // before it, so together they span X - w to X + w.
                            case 1:
                            {
                                p.X -= q.Section.Width;
                                for(int i = 0; i < 2; i++)
                                {
                                    _addStandardStud(p, H, q.Section, q.Material, StudType.Intermediate);
                                    p.X += q.Section.Width;
                                }
                                break;
                            }
                            // Three studs centred on the connection X, starting one and a half
                            // widths before it.
                            case 2:
                            {
                                p.X -= 1.5 * q.Section.Width;
                                for(int i = 0; i < 3; i++)
                                {
                                    _addStandardStud(p, H, q.Section, q.Material, StudType.Intermediate);
                                    p.X += q.Section.Width;
                                }
                                break;
                            }
                            case 3:
                            {
                                // One standard stud, then the rotated stud shifted to
                                // -halfDiffYAxis, plus a mirrored one for X connections, then a
                                // closing standard stud. For example, X = 1000, tmp.Width 145 and
                                // width 45 place the studs at 882.5, 927.5 and 1072.5.
                                p.X -= 0.50 * tmp.Width + q.Section.Width;
                                _addStandardStud(p, H, q.Section, q.Material, StudType.Intermediate);
                                p.X += q.Section.Width;
                                p.Sub(halfDiffYAxis);
                                _addStandardStud(p, H, tmp, q.Material, StudType.Intermediate);
                                p.Add(halfDiffYAxis);
                                if (q.Type == ConnectionType.X)
                                {
                                    p.Add(halfDiffYAxis);
                                    _addStandardStud(p, H, tmp, q.Material, StudType.Intermediate);
                                    p.Sub(halfDiffYAxis);
                                }
                                p.X += tmp.Width;
                                _addStandardStud(p, H, q.Section, q.Material, StudType.Intermediate);
                                break;
                            }
                            case 0:
                            default:
                            {
                                // Two rotated studs half a rotated width before the connection X:
                                // one at +halfDiffYAxis and one at -halfDiffYAxis.
                                p.X -= 0.50 * tmp.Width;
                                p.Add(halfDiffYAxis);
                                _addStandardStud(p, H, tmp, q.Material, StudType.Intermediate);
                                p.Sub(halfDiffYAxis);
                                p.Sub(halfDiffYAxis);
                                _addStandardStud(p, H, tmp, q.Material, StudType.Intermediate);
                                break;            
                            }
                        }
                    }
                }
        }

        #region IDrawable Members
        
        public override bool Draw(REX.ATimberFraming.View.Renderer vwr)
        {
            // The colour is modulated by _ModulateColor and then shifted by _Modulate before
            // drawing.
            _ViewerPos.Set(this.Position);
            _ViewerDim.Set(this.Dimension);
            _ViewerPos.Y = -0.05;
            _ViewerDim.Y = +0.10;
            //
            System.Drawing.Color finalColor = _WallColor;
            View.Renderer.Modulate(finalColor, _ModulateColor, ref finalColor);
            View.Renderer.Add(finalColor, _Modulate, ref finalColor);
            //
            int count = FaceRef.Count;
            List<Point> facePoints = null;
            // In global coordinates, the face points are copied as they are. In local coordinates,
            // Y and Z are swapped on each point. Draw always returns true.
            if (_GlobalCoords)
            {
                facePoints = new List<Point>(FaceRef);
            }
            else
            {
                facePoints = new List<Point>(count);
                for(int i = 0; i < count; i++)
                {
                    facePoints.Add(new Point(FaceRef[i].X, FaceRef[i].Z, FaceRef[i].Y));
                }
            }
            //
            vwr.DrawBox(System.Drawing.Pens.Blue, finalColor, _GlobalCoords, facePoints);
            return true;
        }

        /// <summary>
        /// The setter passes the value to the base class only when it differs from _AlphaCoeff, so
        /// repeated equal values have no effect.
        /// </summary>
        public override double AlphaCoeff
        {
            get
            {
                return base.AlphaCoeff;
            }
            set
            {
                if (value != _AlphaCoeff)
                {
                    base.AlphaCoeff = value;
                }
            }
        }

        /// <summary>
        /// The setter writes _Modulate directly, bypassing the base setter, while the getter reads
        /// through the base. Draw uses _Modulate. ModulateColor below follows the same pattern with
        /// _ModulateColor.
        /// </summary>
        public override double Modulate
        {
            get { return base.Modulate; }
            set { _Modulate = value; }
        }

        public override System.Drawing.Color ModulateColor
        {
            get { return base.ModulateColor; }
            set { _ModulateColor = value; }
        }

        #endregion

        #endregion 
    }
}
