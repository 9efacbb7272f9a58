/*
 * Displays summary figures for the extension's floor in one group box: the number of wall
 * assemblies, the total number of openings, and base and top offsets. The extension constructor
 * registers the two offset boxes with the extension's DFM as lengths and seeds them with the core
 * engine's minimum and maximum offsets. It writes the assembly count directly. The opening count
 * is filled only when UpdateOpeningCount is called, and the parameterless constructor builds the
 * layout with no extension attached.
 */
using System;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Common;
using REX.ATimberFraming.Model;
using HostApi;

namespace WallOpeningInfo
{
	internal class SubInfoControl: REXExtensionControl
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Keys under which the offset boxes are registered with DFM; the constructor makes them
		/// per instance.
		/// </summary>
		private string m_BaseOffset = "BaseOffset";
		private string m_TopOffset = "TopOffset";

		private System.Windows.Forms.GroupBox groupBoxInformation;
		private REX.Controls.Forms.REXEditBox rexEditBoxTopOffset;
		private System.Windows.Forms.Label labelTopOffset;
		private System.Windows.Forms.Label labelBaseOffset;
		private REX.Controls.Forms.REXEditBox rexEditBoxBaseOffset;
		private System.Windows.Forms.Label labelNumberOfWallAssemblies;
		private REX.Controls.Forms.REXEditBox rexEditBoxNumberOfOpenings;
		private System.Windows.Forms.Label labelNumberOfOpenings;
		private REX.Controls.Forms.REXEditBox rexEditBoxNumberOfWallAssemblies;
		
		//-----------------------------------------------
		#endregion
		
		//-----------------------------------------------
		#region Constructors
		//-----------------------------------------------
		public SubInfoControl()
		{
			InitializeComponent();
		}	
		public SubInfoControl( REXExtension Ext ) : base( Ext )
		{
			// Appending the hash code before registration makes the keys differ between instances;
			// hash 1234 gives "BaseOffset1234".
			m_BaseOffset += this.GetHashCode().ToString();
			m_TopOffset += this.GetHashCode().ToString();

			InitializeComponent();
			this.Dock = DockStyle.Fill;
			
			//Set the extensions defined unit controls
			GetExtension().DFM.AddUnitObject( rexEditBoxBaseOffset, m_BaseOffset, EUnitType.Length, (int)Length.ESubType.GeneralFeet );
			GetExtension().DFM.AddUnitObject( rexEditBoxTopOffset, m_TopOffset, EUnitType.Length, (int)Length.ESubType.GeneralFeet );
			
			rexEditBoxNumberOfWallAssemblies.SetValue( GetExtension().GetCoreEngine().GetFloor().WallAssemblies.Count );
			
			// These keys must match the ones passed to AddUnitObject above so the values reach the
			// right boxes.
			GetExtension().DFM.SetDataInterface( m_BaseOffset, GetExtension().GetCoreEngine().GetMinOffset() );
			GetExtension().DFM.SetDataInterface( m_TopOffset, GetExtension().GetCoreEngine().GetMaxOffset() );
		}
		//-----------------------------------------------
		#endregion
		
		//-----------------------------------------------
		#region Public
		//-----------------------------------------------
		internal StudFramingExtension GetExtension()
		{
			return (StudFramingExtension)base.ThisExtension;
		}

		internal void UpdateOpeningCount()
		{
			int total_openings = 0;
			// Sums Openings.Count over every wall assembly; assemblies with 2, 0 and 3 openings
			// show 5, and a floor with no assemblies shows 0.
			foreach( WallAssembly wa in GetExtension().GetCoreEngine().GetFloor().WallAssemblies )
			{
				total_openings += wa.Openings.Count;
			}
			rexEditBoxNumberOfOpenings.SetValue( total_openings );
		}
				
		//-----------------------------------------------
		#endregion
		
		//-----------------------------------------------
		#region Protected
		//-----------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubInfoControl));
			this.groupBoxInformation = new System.Windows.Forms.GroupBox();
			this.rexEditBoxNumberOfWallAssemblies = new REX.Controls.Forms.REXEditBox();
			this.rexEditBoxTopOffset = new REX.Controls.Forms.REXEditBox();
			this.labelTopOffset = new System.Windows.Forms.Label();
			this.labelBaseOffset = new System.Windows.Forms.Label();
			this.rexEditBoxBaseOffset = new REX.Controls.Forms.REXEditBox();
			this.labelNumberOfWallAssemblies = new System.Windows.Forms.Label();
			this.rexEditBoxNumberOfOpenings = new REX.Controls.Forms.REXEditBox();
			this.labelNumberOfOpenings = new System.Windows.Forms.Label();
			this.groupBoxInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxInformation
			// 
			this.groupBoxInformation.BackColor = System.Drawing.SystemColors.Control;
			this.groupBoxInformation.Controls.Add(this.rexEditBoxNumberOfWallAssemblies);
			this.groupBoxInformation.Controls.Add(this.rexEditBoxTopOffset);
			this.groupBoxInformation.Controls.Add(this.labelTopOffset);
			this.groupBoxInformation.Controls.Add(this.labelBaseOffset);
			this.groupBoxInformation.Controls.Add(this.rexEditBoxBaseOffset);
			this.groupBoxInformation.Controls.Add(this.labelNumberOfWallAssemblies);
			this.groupBoxInformation.Controls.Add(this.rexEditBoxNumberOfOpenings);
			this.groupBoxInformation.Controls.Add(this.labelNumberOfOpenings);
			resources.ApplyResources(this.groupBoxInformation, "groupBoxInformation");
			this.groupBoxInformation.Name = "groupBoxInformation";
			this.groupBoxInformation.TabStop = false;
			// 
			// rexEditBoxNumberOfWallAssemblies
			// 
			this.rexEditBoxNumberOfWallAssemblies.BackColor = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfWallAssemblies.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBoxNumberOfWallAssemblies.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfWallAssemblies.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfWallAssemblies.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfWallAssemblies.Complex = false;
			this.rexEditBoxNumberOfWallAssemblies.ComplexSpaceSeparator = false;
			this.rexEditBoxNumberOfWallAssemblies.ComplexUnitOnEnd = false;
			this.rexEditBoxNumberOfWallAssemblies.CorrectValue = String.Empty;
			this.rexEditBoxNumberOfWallAssemblies.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this.rexEditBoxNumberOfWallAssemblies, "rexEditBoxNumberOfWallAssemblies");
			this.rexEditBoxNumberOfWallAssemblies.EngineeringFormat = true;
			this.rexEditBoxNumberOfWallAssemblies.Epsilon = 0D;
			this.rexEditBoxNumberOfWallAssemblies.InvalidCharacters = String.Empty;
			this.rexEditBoxNumberOfWallAssemblies.MaxTokens = 0;
			this.rexEditBoxNumberOfWallAssemblies.MinTokens = 0;
			this.rexEditBoxNumberOfWallAssemblies.Name = "rexEditBoxNumberOfWallAssemblies";
			this.rexEditBoxNumberOfWallAssemblies.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this.rexEditBoxNumberOfWallAssemblies.OriginalTextOnEnter = false;
			this.rexEditBoxNumberOfWallAssemblies.RangeMax = 0D;
			this.rexEditBoxNumberOfWallAssemblies.RangeMin = 0D;
			this.rexEditBoxNumberOfWallAssemblies.RememberCorrect = false;
			this.rexEditBoxNumberOfWallAssemblies.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this.rexEditBoxNumberOfWallAssemblies.RoundingIncrement = 1E-08D;
			this.rexEditBoxNumberOfWallAssemblies.Separator = ".";
			// 
			// rexEditBoxTopOffset
			// 
			this.rexEditBoxTopOffset.BackColor = System.Drawing.SystemColors.Control;
			this.rexEditBoxTopOffset.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBoxTopOffset.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this.rexEditBoxTopOffset.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this.rexEditBoxTopOffset.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this.rexEditBoxTopOffset.Complex = false;
			this.rexEditBoxTopOffset.ComplexSpaceSeparator = false;
			this.rexEditBoxTopOffset.ComplexUnitOnEnd = false;
			this.rexEditBoxTopOffset.CorrectValue = String.Empty;
			this.rexEditBoxTopOffset.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this.rexEditBoxTopOffset, "rexEditBoxTopOffset");
			this.rexEditBoxTopOffset.Epsilon = 0D;
			this.rexEditBoxTopOffset.InvalidCharacters = String.Empty;
			this.rexEditBoxTopOffset.MaxTokens = 0;
			this.rexEditBoxTopOffset.MinTokens = 0;
			this.rexEditBoxTopOffset.Name = "rexEditBoxTopOffset";
			this.rexEditBoxTopOffset.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this.rexEditBoxTopOffset.OriginalTextOnEnter = false;
			this.rexEditBoxTopOffset.RangeMax = 0D;
			this.rexEditBoxTopOffset.RangeMin = 0D;
			this.rexEditBoxTopOffset.RememberCorrect = false;
			this.rexEditBoxTopOffset.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this.rexEditBoxTopOffset.RoundingIncrement = 1E-08D;
			this.rexEditBoxTopOffset.Separator = ".";
			// 
			// labelTopOffset
			// 
			resources.ApplyResources(this.labelTopOffset, "labelTopOffset");
			this.labelTopOffset.Name = "labelTopOffset";
			// 
			// labelBaseOffset
			// 
			resources.ApplyResources(this.labelBaseOffset, "labelBaseOffset");
			this.labelBaseOffset.Name = "labelBaseOffset";
			// 
			// rexEditBoxBaseOffset
			// 
			this.rexEditBoxBaseOffset.BackColor = System.Drawing.SystemColors.Control;
			this.rexEditBoxBaseOffset.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBoxBaseOffset.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this.rexEditBoxBaseOffset.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this.rexEditBoxBaseOffset.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this.rexEditBoxBaseOffset.Complex = false;
			this.rexEditBoxBaseOffset.ComplexSpaceSeparator = false;
			this.rexEditBoxBaseOffset.ComplexUnitOnEnd = false;
			this.rexEditBoxBaseOffset.CorrectValue = String.Empty;
			this.rexEditBoxBaseOffset.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this.rexEditBoxBaseOffset, "rexEditBoxBaseOffset");
			this.rexEditBoxBaseOffset.EngineeringFormat = true;
			this.rexEditBoxBaseOffset.Epsilon = 0D;
			this.rexEditBoxBaseOffset.InvalidCharacters = String.Empty;
			this.rexEditBoxBaseOffset.MaxTokens = 0;
			this.rexEditBoxBaseOffset.MinTokens = 0;
			this.rexEditBoxBaseOffset.Name = "rexEditBoxBaseOffset";
			this.rexEditBoxBaseOffset.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this.rexEditBoxBaseOffset.OriginalTextOnEnter = false;
			this.rexEditBoxBaseOffset.RangeMax = 0D;
			this.rexEditBoxBaseOffset.RangeMin = 0D;
			this.rexEditBoxBaseOffset.RememberCorrect = false;
			this.rexEditBoxBaseOffset.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this.rexEditBoxBaseOffset.RoundingIncrement = 1E-08D;
			this.rexEditBoxBaseOffset.Separator = ".";
			// 
			// labelNumberOfWallAssemblies
			// 
			resources.ApplyResources(this.labelNumberOfWallAssemblies, "labelNumberOfWallAssemblies");
			this.labelNumberOfWallAssemblies.Name = "labelNumberOfWallAssemblies";
			// 
			// rexEditBoxNumberOfOpenings
			// 
			this.rexEditBoxNumberOfOpenings.BackColor = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfOpenings.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBoxNumberOfOpenings.ColorBackgroundError = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfOpenings.ColorBackgroundNeutral = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfOpenings.ColorBackgroundStandard = System.Drawing.SystemColors.Control;
			this.rexEditBoxNumberOfOpenings.Complex = false;
			this.rexEditBoxNumberOfOpenings.ComplexSpaceSeparator = false;
			this.rexEditBoxNumberOfOpenings.ComplexUnitOnEnd = false;
			this.rexEditBoxNumberOfOpenings.CorrectValue = String.Empty;
			this.rexEditBoxNumberOfOpenings.DataType = REX.Controls.Common.EControlType.Double;
			resources.ApplyResources(this.rexEditBoxNumberOfOpenings, "rexEditBoxNumberOfOpenings");
			this.rexEditBoxNumberOfOpenings.EngineeringFormat = true;
			this.rexEditBoxNumberOfOpenings.Epsilon = 0D;
			this.rexEditBoxNumberOfOpenings.InvalidCharacters = String.Empty;
			this.rexEditBoxNumberOfOpenings.MaxTokens = 0;
			this.rexEditBoxNumberOfOpenings.MinTokens = 0;
			this.rexEditBoxNumberOfOpenings.Name = "rexEditBoxNumberOfOpenings";
			this.rexEditBoxNumberOfOpenings.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
			this.rexEditBoxNumberOfOpenings.OriginalTextOnEnter = false;
			this.rexEditBoxNumberOfOpenings.RangeMax = 0D;
			this.rexEditBoxNumberOfOpenings.RangeMin = 0D;
			this.rexEditBoxNumberOfOpenings.RememberCorrect = false;
			this.rexEditBoxNumberOfOpenings.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
			this.rexEditBoxNumberOfOpenings.RoundingIncrement = 1E-08D;
			this.rexEditBoxNumberOfOpenings.Separator = ".";
			// 
			// labelNumberOfOpenings
			// 
			resources.ApplyResources(this.labelNumberOfOpenings, "labelNumberOfOpenings");
			this.labelNumberOfOpenings.Name = "labelNumberOfOpenings";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxInformation);
			this.Name = "SubInfoControl";
			this.groupBoxInformation.ResumeLayout(false);
			this.groupBoxInformation.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		//-----------------------------------------------
		#endregion
	}
}
