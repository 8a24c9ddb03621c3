// --------------------------------------------------
// FieldMap.cs
// --------------------------------------------------
using System;
using System.Windows.Forms;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Extensions for the QuickBooks SDK data Objects.
	/// </summary>
	public class QuickFieldMap : FieldMap
	{
		/// <summary>
		/// Default Constructor, the public default needed for XML serialization.
		/// </summary>
		public QuickFieldMap()
		{
			// Each new map gets its own custom guid, and the field type defaults to String until
			// it is set.
			this.Guid= new DALROTIXGuidCustom();
			this.FieldType= enFieldType.String;
		}

		/// <summary>
		/// The full constructor, assigns the external name to the QuickBooks name and Internal (QuickBooks is the machine) with inBase the BaseObject to which the class/field/type applies
		/// </summary>
		public QuickFieldMap(string inExternal, string inInternal)
			: base(inExternal, inInternal)
		{
			this.Guid= new DALROTIXGuidCustom();
			this.FieldType= enFieldType.String;
		}

		/// <summary>
		/// Sets ther class, field and type fro a Quickbooks FieldDef object.
		/// </summary>
		public QuickFieldMap(QuickField inField)
			: base(inField.FullName, inField.FullName)
		{
			this.Guid= inField.Guid;
			this.FieldType= inField.ExtType;
		}

		//
		// methods

		/// <summary>
		/// Returns "QuickFieldMap"
		/// </summary>
		public override string ClassName()
		{
			return "QuickFieldMap";
		}
		//
		// properties

		/// <summary>
		/// Optional, a Guid of the FieldDef object.
		/// </summary>
		public DALROTIXGuid Guid { get; set; }

		/// <summary>
		/// Sets the type of the field in QuickBooks, recommended for use with a DALROTIXImport.
		/// </summary>
		public enFieldType FieldType { get; set; }

	}
}
