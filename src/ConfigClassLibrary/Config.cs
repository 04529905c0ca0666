/*
 * Settings holder with public fields: initial folders for the open/save dialogs, toolbar and
 * status bar visibility, guide-line toggles, selection indexes, time base, middle C and two flags.
 * The constructor fills defaults. Equality is by value over all sixteen fields: == compares them
 * one by one, Equals checks the type and defers to ==, and GetHashCode XORs the hash of each
 * field.
 */
namespace ConfigClassLibrary
{
	#region Using Directives

	using System;

	using DeltaTimeComboBoxClassLibrary;
	using MiddleCComboBoxClassLibrary;

	#endregion

	/// <summary>
	/// 各種設定値クラスです
	/// </summary>
	public class Config
	{
		#region Public Variables

		public string InitialDirectoryOfOpenTextFileDialog;
		public string InitialDirectoryOfSaveTextFileDialog;
		public string InitialDirectoryOfSaveSmfDialog;
		public bool StandardToolStrip;
		public bool FormatToolStrip;
		public bool StatusStrip;
		public bool LineOfLeftMargin;
		public bool LineOfRightMargin;
		public bool CenterLine;
		public bool LineOfPaperWidth;
		public int MusicalTimeIndex;
		public int ArrangeStyleIndex;
		public TimeBase TimeBase;
		public MiddleC MiddleC;
		public bool ShowFormErrorMsgOfUpdate;
		public bool UserRegistration;

		#endregion

		#region Public Constructors

		/// <summary>
		/// Defaults: empty folders, every toolbar, status bar and guide-line flag on, both indexes
		/// 1, Tick480, C4, update error message shown, registration off.
		/// </summary>
		public Config()
		{
			this.InitialDirectoryOfOpenTextFileDialog = String.Empty;
			this.InitialDirectoryOfSaveTextFileDialog = String.Empty;
			this.InitialDirectoryOfSaveSmfDialog = String.Empty;
			this.StandardToolStrip = true;
			this.FormatToolStrip = true;
			this.StatusStrip = true;
			this.LineOfLeftMargin = true;
			this.LineOfRightMargin = true;
			this.CenterLine = true;
			this.LineOfPaperWidth = true;
			this.MusicalTimeIndex = 1;
			this.ArrangeStyleIndex = 1;
			this.TimeBase = TimeBase.Tick480;
			this.MiddleC = MiddleC.C4;
			this.ShowFormErrorMsgOfUpdate = true;
			this.UserRegistration = false;
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Requires the exact same runtime type, then defers to the field-by-field comparison in
		/// ==.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (this.GetType() != obj.GetType())
				return false;

			// The cast makes the compiler choose Config's operator, so this compares field values
			// rather than references.
			if (this != (Config)obj)
				return false;

			return true;
		}

		/// <summary>
		/// Configs equal under == give equal hashes, since each field is included. With XOR,
		/// matching contributions cancel, e.g. two flags that are both true add 1 ^ 1 = 0. A folder
		/// field set to null makes this throw NullReferenceException.
		/// </summary>
		public override int GetHashCode()
		{
			return (this.InitialDirectoryOfOpenTextFileDialog.GetHashCode()
				^ this.InitialDirectoryOfSaveTextFileDialog.GetHashCode()
				^ this.InitialDirectoryOfSaveSmfDialog.GetHashCode()
				^ this.StandardToolStrip.GetHashCode()
				^ this.FormatToolStrip.GetHashCode()
				^ this.StatusStrip.GetHashCode()
				^ this.LineOfLeftMargin.GetHashCode()
				^ this.LineOfRightMargin.GetHashCode()
				^ this.CenterLine.GetHashCode()
				^ this.LineOfPaperWidth.GetHashCode()
				^ this.MusicalTimeIndex.GetHashCode()
				^ this.ArrangeStyleIndex.GetHashCode()
				^ this.TimeBase.GetHashCode()
				^ this.MiddleC.GetHashCode()
				^ this.ShowFormErrorMsgOfUpdate.GetHashCode()
				^ this.UserRegistration.GetHashCode());
		}

		/// <summary>
		/// The object casts compare references without recursing into this operator: the same
		/// instance or both null gives true, exactly one null gives false, and otherwise the first
		/// differing field returns false.
		/// </summary>
		public static bool operator ==(Config config1, Config config2)
		{
			if ((object)config1 == (object)config2)
                return true;

			if (((object)config1 == null) || ((object)config2 == null))
				return false;

			// String != compares content, so a null folder and an empty one count as different.
			if (config1.InitialDirectoryOfOpenTextFileDialog != config2.InitialDirectoryOfOpenTextFileDialog)
				return false;

			if (config1.InitialDirectoryOfSaveTextFileDialog != config2.InitialDirectoryOfSaveTextFileDialog)
				return false;

			if (config1.InitialDirectoryOfSaveSmfDialog != config2.InitialDirectoryOfSaveSmfDialog)
				return false;

			if (config1.StandardToolStrip != config2.StandardToolStrip)
				return false;

			if (config1.FormatToolStrip != config2.FormatToolStrip)
				return false;

			if (config1.StatusStrip != config2.StatusStrip)
				return false;

			if (config1.LineOfLeftMargin != config2.LineOfLeftMargin)
				return false;

			if (config1.LineOfRightMargin != config2.LineOfRightMargin)
				return false;

			if (config1.CenterLine != config2.CenterLine)
				return false;

			if (config1.LineOfPaperWidth != config2.LineOfPaperWidth)
				return false;

			if (config1.MusicalTimeIndex != config2.MusicalTimeIndex)
				return false;

			if (config1.ArrangeStyleIndex != config2.ArrangeStyleIndex)
				return false;

			if (config1.TimeBase != config2.TimeBase)
				return false;

			if (config1.MiddleC != config2.MiddleC)
				return false;

			if (config1.ShowFormErrorMsgOfUpdate != config2.ShowFormErrorMsgOfUpdate)
				return false;

			if (config1.UserRegistration != config2.UserRegistration)
				return false;

			return true;
		}

		/// <summary>
		/// Defined as the negation of == so the two always agree.
		/// </summary>
		public static bool operator !=(Config config1, Config config2)
		{
			if (config1 == config2)
				return false;

			return true;
		}

		#endregion
	}
}
