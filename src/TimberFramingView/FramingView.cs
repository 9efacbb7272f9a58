/*
 * Hosts a timber-framing 3D view in a two-tab control, drawing either the whole floor of wall
 * assemblies or one wall through a single shared renderer and a single panel that moves between
 * the tabs. Mouse events on the panel drive a chain: a view ray is cast, HitTest finds the nearest
 * wall and stud, the hovered opening is found, UpdateHighlights recolors elements, and Redraw
 * repaints. The camera is held as orbit angles, a zoom factor and a projection. FitFloor or
 * FitWall place the target, position and base orbit vector, and UpdateCamera must follow to rotate
 * that vector and apply zoom. Switching tabs saves the leaving tab's camera state and restores the
 * other's, and a non-null floor always takes precedence over currentWall in drawing, hit testing
 * and highlighting.
 */
namespace TimberFramingView
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using REX.Controls;
	using REX.Common;
	using REX.ATimberFraming.Model;
	using REX.ATimberFraming.View;
	using Panel = System.Windows.Forms.Panel;

	/// <summary>
	/// User control for this extension
	/// </summary>
	/// <remarks>
	/// WARNING:
	/// The designer of Visual Studio cannot handle event subscription with "+=" operator made automatically vs.code used.
	/// When a new event gets handled, use "+=" operator manually in the "InitializeComponent" function
	/// </remarks>
	internal class FramingView : REX.Common.REXExtensionControl
	{

	#region Enumerators -------------------------------------------------------------------------

	/// <summary>
	/// Values 0 and 1 are used as tab page indices: TabControl.SelectedIndex is cast to this enum
	/// and back to a byte to index TabPages.
	/// </summary>
	public enum ViewTab : byte
	{
		Walls, CurrentWall
	}
	public enum ViewTool : int
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 of an uninitialized ViewTool matches no
		/// named tool.
		/// </summary>
		Select = 1, PickPoint, Rectangle, Move, Rotate, SelectOpening, AddOpening, DeleteOpening, AddStud, DeleteStud, Split, Join, Measure
	}

	#endregion

	#region Fields -------------------------------------------------------------------------

		/// <summary>
		/// One renderer serves both tabs; tab switches and the Fit methods reposition its camera
		/// rather than creating a new one.
		/// </summary>
		protected REX.ATimberFraming.View.Renderer renderer;
		/// <summary>
		/// Projection saved for the Walls tab while the CurrentWall tab is shown, and restored when
		/// switching back.
		/// </summary>
		protected REX.ATimberFraming.View.Renderer.ProjectionType FloorProjection;
		private REX.ATimberFraming.Model.Floor floor;
		private REX.ATimberFraming.Model.WallAssembly currentWall;
		private REX.ATimberFraming.Model.WallAssembly hoveredWall;
		private REX.ATimberFraming.Model.Opening hoveredOpening;
		private REX.ATimberFraming.Model.Stud hoveredStud;
		/// <summary>
		/// Tracked from the panel's KeyDown and KeyUp, so it is only current while the panel holds
		/// focus; Shift turns a middle-button drag from pan into rotate.
		/// </summary>
		private bool shiftPressed;
		private int mouseX;
		private int mouseY;
		/// <summary>
		/// Button state of the last MouseMove, read by Redraw to hide the pick cursor during middle
		/// or right drags.
		/// </summary>
		private MouseButtons mouseButtons;
		private System.ComponentModel.IContainer components;
		private ToolStripContainer toolStripContainer;
		private TabControl tabControl;
		private TabPage tabWalls;
		private TabPage tabPageCurrentWall;
		private Panel viewPanel;
		/// <summary>
		/// Shared collections returned by the getters; clicks mutate them in place rather than
		/// replacing them.
		/// </summary>
		private REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.WallAssembly> selectedWalls;
		private REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.Opening> selectedOpenings;
		/// <summary>
		/// Added to renderer.Helpers elsewhere; SetActiveTool detaches and removes it when leaving
		/// the Rectangle tool.
		/// </summary>
		private REX.ATimberFraming.View.HlpRectangle helperRectangle = new REX.ATimberFraming.View.HlpRectangle();
		/// <summary>
		/// Live zoom applied by UpdateCamera; FloorZoom and WallZoom hold each tab's value while
		/// that tab is not shown.
		/// </summary>
		protected double zoomFactor = 1;
		protected double FloorZoom = 1;
		protected double WallZoom = 1;
		protected REX.ATimberFraming.View.Renderer.ProjectionType WallProjection = REX.ATimberFraming.View.Renderer.ProjectionType.Parallel;
		protected REX.ATimberFraming.Model.Point floorCameraPosition = new REX.ATimberFraming.Model.Point();
		protected REX.ATimberFraming.Model.Point floorCameraTarget = new REX.ATimberFraming.Model.Point();
		protected REX.ATimberFraming.Model.Point wallCameraPosition = new REX.ATimberFraming.Model.Point();
		protected REX.ATimberFraming.Model.Point wallCameraTarget = new REX.ATimberFraming.Model.Point();
		protected FramingView.ViewTool activeTool = FramingView.ViewTool.Select;
		protected FramingView.ViewTool previousTool = FramingView.ViewTool.Select;
		protected REX.ATimberFraming.Model.Point leftPressPoint = new REX.ATimberFraming.Model.Point();
		protected REX.ATimberFraming.Model.Point panStartPoint = new REX.ATimberFraming.Model.Point();
		protected REX.ATimberFraming.Model.Point rotateStartPoint = new REX.ATimberFraming.Model.Point();
		protected REX.ATimberFraming.Model.Point floorOrbitAngles = new REX.ATimberFraming.Model.Point();
		protected REX.ATimberFraming.Model.Point wallOrbitAngles = new REX.ATimberFraming.Model.Point();
		/// <summary>
		/// Live camera angles in degrees, where X rotates about the Y axis and Y about the X axis;
		/// floorOrbitAngles and wallOrbitAngles are per-tab copies swapped in on tab changes.
		/// </summary>
		protected REX.ATimberFraming.Model.Point orbitAngles = new REX.ATimberFraming.Model.Point();
		/// <summary>
		/// Redraw returns at once while this is false.
		/// </summary>
		private bool drawingEnabled = true;
		private REX.ATimberFraming.Model.Matrix4 cursorMatrix = new REX.ATimberFraming.Model.Matrix4();
		private REX.ATimberFraming.Model.Matrix4 rotationMatrix = new REX.ATimberFraming.Model.Matrix4();
		/// <summary>
		/// This field and the points and matrices around it are scratch values reused by each mouse
		/// move and redraw.
		/// </summary>
		private REX.ATimberFraming.Model.Point orbitVector = new REX.ATimberFraming.Model.Point();
		private REX.ATimberFraming.Model.Point axisStart = new REX.ATimberFraming.Model.Point();
		private REX.ATimberFraming.Model.Point axisEnd = new REX.ATimberFraming.Model.Point();
		private REX.ATimberFraming.Model.Point hoverPoint = new REX.ATimberFraming.Model.Point();
		private REX.ATimberFraming.Model.Point rayOrigin = new REX.ATimberFraming.Model.Point();
		private REX.ATimberFraming.Model.Point rayDirection = new REX.ATimberFraming.Model.Point();
		private REX.ATimberFraming.Model.Point hitPoint = new REX.ATimberFraming.Model.Point();

	#endregion

	#region Constructor, Destructor -------------------------------------------------------------------------

	/// <summary>
	/// InitializeComponent has to run first so viewPanel exists before the renderer is attached to
	/// it and sized from it. The boundary starts as a single zero point until FitFloor or FitWall
	/// sets a real one, and UpdateCamera at the end runs with zero orbit angles and zoom 1.
	/// </summary>
	public FramingView(REX.Common.REXExtension Ext)
			: base(Ext)
		{
		this.InitializeComponent();
		this.SetSelectedWalls(new REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.WallAssembly>());
		this.SetSelectedOpenings(new REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.Opening>());
		this.renderer = new REX.ATimberFraming.View.RendererGDI();
		this.renderer.SetParentControl(this.viewPanel);
		this.renderer.SetBoundary(new REX.ATimberFraming.Model.Point(0, 0, 0), new REX.ATimberFraming.Model.Point(0, 0, 0));
		this.renderer.SetViewport(0, 0, this.viewPanel.Width, this.viewPanel.Height);
		this.renderer.Projection = REX.ATimberFraming.View.Renderer.ProjectionType.Perspective;
		// Key handlers are attached here by hand rather than in InitializeComponent.
		this.viewPanel.KeyUp += new KeyEventHandler(this.ViewPanel_KeyUp);
		this.viewPanel.KeyDown += new KeyEventHandler(this.ViewPanel_KeyDown);
		this.UpdateCamera();

		}
		
		private void ViewPanel_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
			{
				this.shiftPressed = true;
			}
		}
		
		private void ViewPanel_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
			{
				this.shiftPressed = false;
			}
		}
		
		/// <summary>
		/// Casts the host extension to reach its core engine, which owns the floor and the current
		/// wall and opening.
		/// </summary>
		internal HostApi.StudFramingExtension GetExtension() { return (HostApi.StudFramingExtension)this.ThisExtension; }
		
	#endregion
		
	#region Public Functions --------------------------------------------------------------------

	
		public REX.ATimberFraming.Model.Floor GetFloor() { return this.floor; }
		/// <summary>
		/// Passing null only clears the field with no redraw; the CurrentWall tab relies on this to
		/// switch Redraw and HitTest into single-wall mode.
		/// </summary>
		public void SetFloor(REX.ATimberFraming.Model.Floor floor)
		{
			this.floor = floor;
			if (this.floor != null)
			{
				this.FitFloor();
				this.UpdateCamera();
				this.Redraw();
			}
		}
		
		public REX.ATimberFraming.Model.WallAssembly GetCurrentWall() { return this.currentWall; }
		/// <summary>
		/// Assigning the wall already current does nothing, so re-entering the CurrentWall tab with
		/// the same wall keeps the restored camera instead of refitting. Null clears the wall
		/// without a redraw.
		/// </summary>
		public void SetCurrentWall(REX.ATimberFraming.Model.WallAssembly wall)
		{
			if (this.currentWall != wall)
			{
				this.currentWall = wall;
				if (this.currentWall != null)
				{
					this.FitWall();
					this.UpdateCamera();
					this.Redraw();
				}
			}
		}

		public FramingView.ViewTool GetActiveTool() { return this.activeTool; }
		public void SetActiveTool(FramingView.ViewTool tool)
		{
			// Leaving the Rectangle tool attaches the helper rectangle to a point at -1e+10 on
			// every axis and then removes it from the renderer's helpers; the tool left behind is
			// kept in previousTool.
			if (this.activeTool != tool)
			{
				if (tool != FramingView.ViewTool.Rectangle && this.renderer.Helpers.Contains(this.helperRectangle))
				{
					this.helperRectangle.AttachElement(new REX.ATimberFraming.Model.Point(-1e+10, -1e+10, -1e+10));
					this.renderer.Helpers.Remove(this.helperRectangle);
				}
				this.previousTool = this.activeTool;
				this.activeTool = tool;
				this.Redraw();
			}
		}

		public REX.ATimberFraming.View.Renderer.ProjectionType GetProjection() { return this.renderer.Projection; }
		/// <summary>
		/// UpdateCamera recomputes the camera for the new projection before the redraw.
		/// </summary>
		public void SetProjection(REX.ATimberFraming.View.Renderer.ProjectionType projection)
		{
			this.renderer.Projection = projection;
			this.UpdateCamera();
			this.Redraw();
		}

		public REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.WallAssembly> GetSelectedWalls() { return this.selectedWalls; }
		private void SetSelectedWalls(REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.WallAssembly> walls) { this.selectedWalls = walls; }
		public REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.Opening> GetSelectedOpenings() { return this.selectedOpenings; }
		private void SetSelectedOpenings(REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.Opening> openings) { this.selectedOpenings = openings; }

		public Panel GetViewPanel() { return this.viewPanel; }
		public TabControl GetTabControl() { return this.tabControl; }

	#endregion
		
	#region Public Functions with public or inner scoope --------------------------------------------------------------------

		/// <summary>
		/// Recomputes tint and hover strength on every element from the selection collections and
		/// hovered fields. In floor mode each wall gets alpha 0.9, a pinkish tint when selected and
		/// white otherwise, plus Modulate 0.15 when hovered. Openings get a half-transparent red
		/// when selected. In wall mode only the current wall's openings are handled, and the wall
		/// itself is reset to white with no modulation.
		/// </summary>
		public void UpdateHighlights()
		{
			if (this.floor != null)
			{
				REX.ATimberFraming.Model.Collection<REX.ATimberFraming.Model.WallAssembly> walls = this.floor.WallAssemblies;
				foreach (REX.ATimberFraming.Model.WallAssembly wall in walls)
				{
					wall.AlphaCoeff = 0.9;
					bool isSelected = this.GetSelectedWalls().Contains(wall);
					if (isSelected)
					{
						wall.ModulateColor = Color.FromArgb(0xFF, 0x80, 0x80);
					}
					else
					{
						wall.ModulateColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
					}
					
					bool isHovered = wall.Equals(this.hoveredWall);
					if (isHovered)
					{
						wall.Modulate = 0.15;
					}
					else
					{
						wall.Modulate = 0.0;
					}
					
					foreach (REX.ATimberFraming.Model.Opening opening in wall.Openings)
					{
						opening.AlphaCoeff = 0.9;
						bool isOpeningSelected = this.GetSelectedOpenings().Contains(opening);
						if (isOpeningSelected)
						{
							opening.ModulateColor = Color.FromArgb(0x80, 0xFF, 0x00, 0x00);
						}
						else
						{
							opening.ModulateColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
						}
						
						bool isOpeningHovered = opening.Equals(this.hoveredOpening);
						if (isOpeningHovered)
						{
							opening.Modulate = 0.15;
						}
						else
						{
							opening.Modulate = 0.0;
						}

					}
				}
			}
			else if (this.currentWall != null)
			{
				this.currentWall.Modulate = 0.0;
				this.currentWall.ModulateColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
				foreach (REX.ATimberFraming.Model.Opening opening in this.currentWall.Openings)
				{
					bool isSelected = this.GetSelectedOpenings().Contains(opening);
					bool isOpeningHovered = opening.Equals(this.hoveredOpening);
					opening.AlphaCoeff = 0.9;
					if (isSelected)
					{
						opening.ModulateColor = Color.FromArgb(0x80, 0xFF, 0x00, 0x00);
					}
					else
					{
						opening.ModulateColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
					}
					
					if (isOpeningHovered)
					{
						opening.Modulate = 0.15;
					}
					else
					{
						opening.Modulate = 0.0;
					}
					
				}
			}
		}

		/// <summary>
		/// Starts from the renderer's unrotated CameraOrbit vector (set by FitFloor or FitWall),
		/// rotates it about Y by orbitAngles.X degrees and then about X by orbitAngles.Y degrees,
		/// and places the camera at target plus that vector. For example, orbitAngles (90, 0) turns
		/// the orbit vector a quarter turn about Y, moving the camera to the side of the target.
		/// </summary>
		public void UpdateCamera()
		{
			if (this.renderer != null)
			{
				this.orbitVector.Set(this.renderer.CameraOrbit);
				this.rotationMatrix.Identity();
				this.rotationMatrix.RotateY(Math.PI * this.orbitAngles.X / 180.0);
				this.rotationMatrix.RotateX(Math.PI * this.orbitAngles.Y / 180.0);
				this.rotationMatrix.Transform(this.orbitVector);
				this.renderer.SetZoom(zoomFactor);
				this.renderer.CameraPosition.Set(this.renderer.CameraTarget.X + this.orbitVector.X, this.renderer.CameraTarget.Y + this.orbitVector.Y, this.renderer.CameraTarget.Z + this.orbitVector.Z);
				this.renderer.Update();
			}
		}

		public void Redraw()
		{
			// Skips painting while drawing is disabled or the panel is hidden, such as when it
			// sits on a tab that is not shown.
			if (!this.drawingEnabled || !this.viewPanel.Visible)
			{
				return;
			}
			if (this.renderer != null)
			{
				// The renderer is initialized lazily on the first redraw that gets this far.
				if (!this.renderer.IsInitialized)
				{
					this.renderer.Initialize();
				}
				this.renderer.Begin();
				if (this.floor != null)
				{
					this.floor.Draw(this.renderer);
				}
				else if (this.currentWall != null)
				{
					// Wall mode draws the wall in its local coordinates, a gray vector from (0,
					// -0.7, 0) to the origin, and the hover point's X and Y as unit-formatted text
					// right-aligned at the top edge.
					this.currentWall.GlobalCoords = false;
					this.currentWall.Draw(this.renderer);
					this.axisStart.Set(0, -0.7, 0);
					this.axisEnd.Set(0, 0, 0);
					this.renderer.DrawVector(Pens.DarkGray, this.axisStart, this.axisEnd, 0.25);
					string text = string.Format(" X = {0}; Y = {1}", this.ThisExtension.Units.DisplayTextFromBase(this.hoverPoint.X, Autodesk.REX.Framework.EUnitType.UT_MetricMillimetre, true), this.ThisExtension.Units.DisplayTextFromBase(this.hoverPoint.Y, Autodesk.REX.Framework.EUnitType.UT_MetricMillimetre, true));
					SizeF textSize = this.renderer.StringSize(text, false);
					this.renderer.DrawString(text.ToString(), (int)(this.viewPanel.Width - textSize.Width - 1), 0);
				}
				// The pick cursor appears only with the PickPoint tool, a hovered wall, and no
				// middle or right drag under way.
				if (this.activeTool == FramingView.ViewTool.PickPoint && this.hoveredWall != null && this.mouseButtons != MouseButtons.Middle && this.mouseButtons != MouseButtons.Right)
				{
					this.renderer.DrawCursor(this.hoverPoint, this.cursorMatrix);
				}
				this.renderer.End();
			}
			
		}

		public void SelectTab(int index) {  this.tabControl.SelectedIndex = index; }
		/// <summary>
		/// Always reapplies the default projection, unlike ApplyDefaultView called with false.
		/// </summary>
		public void ResetView(int index)
		{
			this.ApplyDefaultView(index, true);
		}
		
		/// <summary>
		/// Index 0 resets the floor camera and 1 resets the wall camera, and any other index does
		/// nothing. The floor branch resets FloorZoom to 1; the wall branch sets the live zoom to 1
		/// and leaves FitWall to compute and store WallZoom.
		/// </summary>
		public void ApplyDefaultView(int index, bool applyProjection)
		{
			if (index == 0)
			{
				this.floorOrbitAngles.Set(0, 0, 0);
				this.FloorProjection = REX.ATimberFraming.View.Renderer.ProjectionType.Perspective;
				this.FloorZoom = 1.0;
				this.orbitAngles.Set(this.floorOrbitAngles);
				this.zoomFactor = this.FloorZoom;
				if (applyProjection)
				{
					this.renderer.Projection = this.FloorProjection;
				}
				this.FitFloor();
			}
			else if (index == 1)
			{
				this.wallOrbitAngles.Set(0, 0, 0);
				this.WallProjection = REX.ATimberFraming.View.Renderer.ProjectionType.Parallel;
				this.orbitAngles.Set(this.wallOrbitAngles);
				zoomFactor = 1.0 ;
				if (applyProjection)
				{
					this.renderer.Projection = this.WallProjection;
				}
				this.FitWall();
			}
		}
		
	#endregion
		
	#region Control Events --------------------------------------------------------------------

		/// <summary>
		/// Only records start points; MouseMove applies the drag as deltas from them. A middle
		/// press with Shift starts a rotate, and without Shift a pan.
		/// </summary>
		private void ViewPanel_MouseDown(object sender, MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Left:
				{
					this.leftPressPoint.Set(e.X, e.Y, 0);
					break;
				}
				case MouseButtons.Middle:  //Camera rotate or pan
				{
					if (this.shiftPressed)
					{
						this.rotateStartPoint.Set(e.X, e.Y, 0);
					}
					else
					{
						this.panStartPoint.Set(e.X, e.Y, 0);
					}
					break;
				}
				case MouseButtons.Right:  //Camera rotate
				{
					this.rotateStartPoint.Set(e.X, e.Y, 0);
					break;
				}
			}
		}

		/// <summary>
		/// Order matters: the ray is cast and hit-tested before the camera moves, and highlights
		/// are recomputed in HitTest only when no button is held. A rotate drag adds 0.25 degrees
		/// per pixel, so 40 pixels to the right adds 10 degrees to orbitAngles.X. A pan moves 0.01
		/// per pixel, negated on X.
		/// </summary>
		private void ViewPanel_MouseMove(object sender, MouseEventArgs e)
		{
			this.mouseButtons = e.Button;
			this.mouseX = e.X;
			this.mouseY = e.Y;
			this.renderer.SetMousePosition(e.X, e.Y);
			this.renderer.ViewRay(e.X, e.Y, this.rayOrigin, this.rayDirection);
			this.HitTest(this.rayOrigin, this.rayDirection, e.Button == MouseButtons.None);
			if (e.Button == MouseButtons.Right || (this.shiftPressed && e.Button == MouseButtons.Middle))
			{
				this.orbitAngles.X += (e.X - this.rotateStartPoint.X) * 0.25;
				this.orbitAngles.Y += (e.Y - this.rotateStartPoint.Y) * 0.25;
				this.rotateStartPoint.X = e.X;
				this.rotateStartPoint.Y = e.Y;
				this.UpdateCamera();
			}
			else if (e.Button == MouseButtons.Middle)
			{
				double dx = e.X - this.panStartPoint.X;
				double dy = e.Y - this.panStartPoint.Y;
				this.panStartPoint.X = e.X;
				this.panStartPoint.Y = e.Y;
				this.renderer.TranslateCamera(-dx * 0.01, dy * 0.01);
			}
			// The hovered opening is cleared on every move and looked up again only when no button
			// is held, so dragging never hovers an opening.
			this.hoveredOpening=null;
			if (this.hoveredWall != null && e.Button==MouseButtons.None)
				this.hoveredOpening = this.hoveredWall.TestRayOnOpenings(this.rayOrigin, this.rayDirection);
			this.UpdateHighlights();
			this.Redraw();
		}
		
		private void ViewPanel_Paint(object sender, PaintEventArgs e)
		{
			this.Redraw();
		}

		/// <summary>
		/// Acts only for a left click with the Select or SelectOpening tool and either no modifier
		/// or exactly Ctrl. A plain click clears the selection first, so the Contains test that
		/// follows is false and the click can only select; toggling off needs Ctrl.
		/// </summary>
		private void ViewPanel_MouseClick(object sender, MouseEventArgs e)
		{
			if (FramingView.ViewTool.Select == this.activeTool || FramingView.ViewTool.SelectOpening == this.activeTool)
			{
				if (Control.ModifierKeys == Keys.None || Keys.Control == Control.ModifierKeys)
				{
					if (e.Button == MouseButtons.Left)
					{
						//SELECT ON UNDERLAY
						if ((FramingView.ViewTab)(byte)this.tabControl.SelectedIndex == FramingView.ViewTab.Walls)
						{
							// On the Walls tab the clicked wall is toggled, but a selected wall is
							// kept when the click lands on one of its openings; afterwards
							// hoveredWall names the wall sent to the core engine as current.
							if (Control.ModifierKeys == Keys.None)
							{
								this.GetSelectedWalls().Clear();
							}
							//add or remove
							if(this.GetSelectedWalls().Contains(this.hoveredWall))
							{
								if(this.hoveredOpening==null)
								{
									this.GetSelectedWalls().Remove(this.hoveredWall);
									this.hoveredWall=this.GetSelectedWalls().LastItem;
								}
							}
							else if (this.hoveredWall!=null)
								this.GetSelectedWalls().Add(this.hoveredWall);
							else
								this.hoveredWall=this.GetSelectedWalls().LastItem;
							
							this.GetExtension().GetCoreEngine().SetCurrentWallAssembly(this.hoveredWall);
						}						
						//SELECT ON MAIN VIEW
						if (Control.ModifierKeys == Keys.None)
						{
							// Openings follow the same toggle pattern on either tab. Before the
							// engine's current opening is replaced, its hover flag is cleared
							// unless it is the opening under the cursor.
							this.GetSelectedOpenings().Clear();
						}
						if (this.GetExtension().GetCoreEngine().GetCurrentOpening()!=null && !this.GetExtension().GetCoreEngine().GetCurrentOpening().Equals(hoveredOpening))
								this.GetExtension().GetCoreEngine().GetCurrentOpening().IsHovered = false;
						
						if ((this.GetSelectedOpenings().Contains(this.hoveredOpening)))
						{
							this.GetSelectedOpenings().Remove(this.hoveredOpening);
							this.hoveredOpening=this.GetSelectedOpenings().LastItem;
						}
						else if(this.hoveredOpening!=null)
							this.GetSelectedOpenings().Add(this.hoveredOpening);
						else
							this.hoveredOpening=this.GetSelectedOpenings().LastItem;
						
						
						this.GetExtension().GetCoreEngine().SetCurrentOpening(this.hoveredOpening);
						
					}
				}
			}
		}
		
		/// <summary>
		/// Focus lets the panel receive the KeyDown and KeyUp events that track Shift.
		/// </summary>
		private void ViewPanel_MouseHover(object sender, EventArgs e)
		{
			this.viewPanel.Focus();
		}
		
		private void ViewPanel_MouseWheel(object sender, MouseEventArgs e)
		{
			// A standard wheel notch of 120 lowers zoomFactor by 0.024, and the value is never
			// allowed below 0.7; there is no upper limit here.
			zoomFactor -= e.Delta / 5000.0;
			if (zoomFactor < 0.7)
			{
				zoomFactor = 0.7;
			}
			this.renderer.SetZoom(zoomFactor);
			this.UpdateCamera();
			this.Redraw();
		}

		/// <summary>
		/// When the view becomes visible, the viewport is resized to the panel and the scene
		/// redrawn; any exception raised while doing so is discarded.
		/// </summary>
		private void View_VisibleChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.viewPanel.Visible)
				{
					this.renderer.SetViewport(0, 0, this.viewPanel.Width, this.viewPanel.Height);
					this.UpdateCamera();
					this.Redraw();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The one view panel is moved into the newly selected tab page and filled in. The leaving
		/// tab's camera position, target, projection, angles and zoom are saved, then the other
		/// tab's angles, zoom and projection are restored. In both cases SetFloor runs before the
		/// restore, so the restored values win over what SetFloor fitted.
		/// </summary>
		private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			FramingView.ViewTab tab = ((FramingView.ViewTab)(byte)this.tabControl.SelectedIndex);
			if (!this.tabControl.TabPages[(byte)tab].Controls.Contains(this.viewPanel))
			{
				this.tabControl.TabPages[(byte)tab].Controls.Add(this.viewPanel);
			}
			this.viewPanel.BringToFront();
			this.viewPanel.Visible = true;
			this.viewPanel.Dock = DockStyle.Fill;
			switch (tab)
			{
				case FramingView.ViewTab.Walls:
				{
					this.wallCameraPosition.Set(this.renderer.CameraPosition);
					this.wallCameraTarget.Set(this.renderer.CameraTarget);
					this.WallProjection = this.renderer.Projection;
					this.wallOrbitAngles.Set(this.orbitAngles);
					this.WallZoom = this.zoomFactor;
					// currentWall is cleared so that floor mode takes over in Redraw and HitTest.
					this.currentWall = null;
					this.SetFloor(this.GetExtension().GetCoreEngine().GetFloor());
					this.orbitAngles.Set(this.floorOrbitAngles);
					this.zoomFactor = this.FloorZoom;
					this.renderer.Projection = this.FloorProjection;
					this.UpdateHighlights();
					break;
				}
				case FramingView.ViewTab.CurrentWall:
				{
					this.floorCameraPosition.Set(this.renderer.CameraPosition);
					this.floorCameraTarget.Set(this.renderer.CameraTarget);
					this.FloorProjection = this.renderer.Projection;
					this.FloorZoom = this.zoomFactor;
					this.floorOrbitAngles.Set(this.orbitAngles);
					this.SetFloor(null);
					this.orbitAngles.Set(this.wallOrbitAngles);
					this.zoomFactor = this.WallZoom;
					this.renderer.Projection = this.WallProjection;
					// The engine's current wall is used when set; otherwise the floor's first wall
					// is shown and made current in the engine too. With no walls at all the break
					// leaves the switch, skipping the coloring below, but the camera update and
					// redraw after the switch still run.
					if (this.GetExtension().GetCoreEngine().GetCurrentWallAssembly() != null)
					{
						this.SetCurrentWall(this.GetExtension().GetCoreEngine().GetCurrentWallAssembly());
					}
					else
					{
						var coreEngine = this.GetExtension().GetCoreEngine();
						REX.ATimberFraming.Model.WallAssembly firstWall = this.GetExtension().GetCoreEngine().GetFloor().WallAssemblies.FirstItem;
						if (firstWall == null) break;
						this.SetCurrentWall(firstWall);
						coreEngine.SetCurrentWallAssembly(firstWall);
					}
					this.GetCurrentWall().ModulateColor = Color.FromArgb(0xFF, 0xFF, 0xFF);
					this.GetCurrentWall().GlobalCoords = false;
					break;
				}
			}
			this.drawingEnabled = true;
			this.UpdateCamera();
			this.Redraw();
		}
		
	#endregion

	#region Private Functions --------------------------------------------------------------------

		/// <summary>
		/// Targets the midpoint of the wall's local start and end points with Y and Z swapped,
		/// places the camera 10 units back along Z from that midpoint, then adds the point built
		/// from target and position, and stores the resulting CameraOrbit for UpdateCamera. The
		/// zoom search then raises zoomFactor from 1 in steps of 0.01 until the projected wall
		/// position lies at least 20 pixels from the left and 40 above the bottom, or zoom reaches
		/// 11.
		/// </summary>
		private void FitWall()
		{
			REX.ATimberFraming.Model.Point point = this.currentWall.GetLocalStartPoint();
			REX.ATimberFraming.Model.Point endPoint = this.currentWall.GetLocalEndPoint();
			this.renderer.SetBoundary(point, endPoint);
			this.renderer.CameraTarget.Set(point);
			this.renderer.CameraTarget.Add(endPoint);
			this.renderer.CameraTarget.Mul(0.5);
			this.renderer.CameraTarget.SwapYZ();
			this.renderer.CameraPosition.Set(endPoint);
			this.renderer.CameraPosition.Add(point);
			this.renderer.CameraPosition.Mul(0.5);
			this.renderer.CameraPosition.SwapYZ();
			this.renderer.CameraPosition.Z -= 10;
			point = new REX.ATimberFraming.Model.Point(this.renderer.CameraTarget, this.renderer.CameraPosition);
			this.renderer.CameraPosition.Add(point);
			this.renderer.CameraOrbit.Set(this.renderer.CameraTarget, this.renderer.CameraPosition);

			zoomFactor = 1.0;
			point = new REX.ATimberFraming.Model.Point();
			// Starting at X = 0 guarantees the loop condition holds on the first check, so at
			// least one projection is made.
			point.X = 0;
			point.Y = this.viewPanel.Height;
			while ((point.X < 20 || point.Y > this.viewPanel.Height - 40) && zoomFactor < 11) // at most 1000 steps
			{
				point.Set(this.currentWall.Position);
				point.SwapYZ();
				this.UpdateCamera();
				zoomFactor += 0.01;
				this.renderer.Project(ref point);
			}
			WallZoom = zoomFactor;
		}
		
		/// <summary>
		/// Centers the camera target on the floor's bounding box midpoint with Y and Z swapped,
		/// sets the position back along Z by a quarter of the box diagonal, and then adds three
		/// times the point built from target and position. This pulls the camera further out on
		/// larger floors. The resulting CameraOrbit is what UpdateCamera later rotates.
		/// </summary>
		private void FitFloor()
		{
			this.floor.CalculateBoundaryBox();
			this.renderer.SetBoundary(this.floor.FloorBoundaryMin, this.floor.FloorBoundaryMax);
			this.renderer.CameraTarget.Set(this.floor.FloorBoundaryMin);
			this.renderer.CameraTarget.Add(this.floor.FloorBoundaryMax);
			this.renderer.CameraTarget.Mul(0.5);
			this.renderer.CameraTarget.SwapYZ();
			this.renderer.CameraPosition.Set(this.floor.FloorBoundaryMax);
			this.renderer.CameraPosition.Add(this.floor.FloorBoundaryMin);
			this.renderer.CameraPosition.Mul(0.5);
			this.renderer.CameraPosition.SwapYZ();
			this.renderer.CameraPosition.Z -= 0.25 * REX.ATimberFraming.Model.Point.Dist(this.floor.FloorBoundaryMin, this.floor.FloorBoundaryMax);
			REX.ATimberFraming.Model.Point offset = new REX.ATimberFraming.Model.Point(this.renderer.CameraTarget, this.renderer.CameraPosition);
			offset.Mul(3);
			this.renderer.CameraPosition.Add(offset);
			this.renderer.CameraOrbit.Set(this.renderer.CameraTarget, this.renderer.CameraPosition);
			this.renderer.Update();
		}

		/// <summary>
		/// Clears the previous hovered wall and stud flags before searching so that at most one of
		/// each stays flagged. In floor mode the wall with the smallest TestRay distance below
		/// 1e+10 wins, and its hit point becomes hoverPoint. In wall mode only the current wall is
		/// tested against the same limit. The stud test reads the rayOrigin and rayDirection
		/// fields, which the mouse-move caller fills and passes as the arguments.
		/// </summary>
		private bool HitTest(REX.ATimberFraming.Model.Point origin, REX.ATimberFraming.Model.Point direction, bool updateHighlights)
		{
			if (this.hoveredWall != null)
			{
                this.hoveredWall.IsHovered = false;
				this.hoveredWall = null;
			}
			if (this.floor != null)
			{
				double minDistance = 1e+10;
				foreach (REX.ATimberFraming.Model.WallAssembly wall in this.floor.WallAssemblies)
				{
					double distance = wall.TestRay(origin, direction, this.hitPoint);
					if (distance < minDistance)
					{
						minDistance = distance;
						this.hoveredWall = wall;
						this.hoverPoint.Set(this.hitPoint);
					}
				}
			}
			else if (this.currentWall != null)
			{
				double minDistance = 1e+10;
				double distance = this.currentWall.TestRay(origin, direction, this.hitPoint);
				if (distance < minDistance)
				{
					minDistance = distance;
					this.hoveredWall = this.currentWall;
					this.hoverPoint.Set(hitPoint);
				}
			}
			if (this.hoveredStud != null)
			{
				this.hoveredStud.IsHighlighted = false;
				this.hoveredStud = null;
			}
			if (this.hoveredWall != null)
			{
				this.hoveredWall.IsHovered = true;
				this.hoveredStud = this.hoveredWall.TestRayOnStuds(this.rayOrigin, this.rayDirection);
				if (this.hoveredStud != null)
				{
					this.hoveredStud.IsHighlighted = true;
				}
			}
			if (updateHighlights)
			{
				this.UpdateHighlights();
			}
			return this.hoveredWall != null;
		}
		
	#endregion

		#region Overridable Functions --------------------------------------------------------------------

		/// <summary>
		/// Releases the renderer and, when disposing, the components.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c>, managed resources are released.</param>
		protected override void Dispose(bool disposing)
		{
			// The renderer is released whatever the disposing flag; nulling it makes the null
			// checks in UpdateCamera and Redraw skip further work.
			if (this.renderer != null)
			{
				this.renderer.Dispose();
				this.renderer = null;
			}
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Form Designer --------------------------------------------------------------------

		/// <summary>
		/// Builds the tab control with viewPanel placed first on the Walls tab and wires the
		/// panel's mouse and paint handlers; tab switches later move viewPanel between pages.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FramingView));
			this.toolStripContainer = new ToolStripContainer();
			this.tabControl = new TabControl();
			this.tabWalls = new TabPage();
			this.viewPanel = new Panel();
			this.tabPageCurrentWall = new TabPage();
			this.toolStripContainer.ContentPanel.SuspendLayout();
			this.toolStripContainer.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabWalls.SuspendLayout();
			this.SuspendLayout();
			//
			// toolStripContainer
			//
			this.toolStripContainer.ContentPanel.Controls.Add(this.tabControl);
			resources.ApplyResources(toolStripContainer.ContentPanel, "toolStripContainer.ContentPanel");
			resources.ApplyResources(toolStripContainer, "toolStripContainer");
			toolStripContainer.Name = "toolStripContainer";
			toolStripContainer.TopToolStripPanel.RenderMode = ToolStripRenderMode.Professional;
			//
			// tabControl
			//
			resources.ApplyResources(tabControl, "tabControl");
			tabControl.Controls.Add(this.tabWalls);
			tabControl.Controls.Add(this.tabPageCurrentWall);
			tabControl.HotTrack = true;
			tabControl.Multiline = true;
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
			//
			// tabWalls
			//
			this.tabWalls.Controls.Add(this.viewPanel);
			resources.ApplyResources(tabWalls, "tabWalls");
			this.tabWalls.Name = "tabWalls";
			this.tabWalls.UseVisualStyleBackColor = true;
			//
			// viewPanel
			//
			resources.ApplyResources(viewPanel, "viewPanel");
			viewPanel.Name = "viewPanel";
			viewPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.ViewPanel_MouseWheel);
			viewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ViewPanel_Paint);
			viewPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ViewPanel_MouseMove);
			viewPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ViewPanel_MouseClick);
			viewPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewPanel_MouseDown);
			viewPanel.MouseHover += new System.EventHandler(this.ViewPanel_MouseHover);
			//
			// tabPageCurrentWall
			//
			resources.ApplyResources(tabPageCurrentWall, "tabPageCurrentWall");
			tabPageCurrentWall.Name = "tabPageCurrentWall";
			tabPageCurrentWall.UseVisualStyleBackColor = true;
			//
			// View
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.BackColor = SystemColors.Control;
			this.Controls.Add(toolStripContainer);
			this.DoubleBuffered = true;
			this.Name = "View";
			this.VisibleChanged += new System.EventHandler(View_VisibleChanged);
			this.toolStripContainer.ContentPanel.ResumeLayout(false);
			this.toolStripContainer.ResumeLayout(false);
			this.toolStripContainer.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.tabWalls.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
