// --------------------------------------------------
// FieldMap.cs
// --------------------------------------------------
using System;

namespace DALROTIX
{
	/// <summary>
	/// Maps a field name outside the application (ExternalName, for a custom field the name in
	/// QuickBooks) to the application's own name (InternalName). A map that is not Enabled reads
	/// as empty.
	/// </summary>
	public class FieldMap : ICCRBaseObject
	{
		/// <summary>
		/// Default Constructor: empty names, enabled.
		/// </summary>
		public FieldMap()
			: this("", "")
		{
		}

		/// <summary>
		/// A map from the external name to the internal one, enabled.
		/// </summary>
		public FieldMap(string inExternal, string inInternal)
		{
			this.ExternalName= inExternal;
			this.InternalName= inInternal;
			this.Enabled= true;
		}

		/// <summary>
		/// Returns "FieldMap"
		/// </summary>
		public virtual string ClassName()
		{
			return "FieldMap";
		}

		/// <summary>
		/// The name outside the application.
		/// </summary>
		public string ExternalName { get; set; }

		/// <summary>
		/// The application's own name.
		/// </summary>
		public string InternalName { get; set; }

		/// <summary>
		/// False makes the map read as empty.
		/// </summary>
		public bool Enabled { get; set; }
	}
}
