/*
 * Per-user settings kept in an XML document managed by DALROTIXParmBase, exposing the logging
 * level, look-and-feel style and skin name as typed properties. The constructor calls Init with
 * the local parameter path, then applies the stored appearance to the DevExpress default
 * look-and-feel and the stored level to the current logger. The LogLevel and Appearance setters
 * write their element through AddMainElement and re-apply the matching setting at once. Skin only
 * stores the name, which takes effect on the next Appearance assignment or construction.
 */
using System;
using System.Xml;
using DALROTIX;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace DALROTIX
{
	public enum enAppearance { XP, Flat, UltraFlat, Style3D, Office2003, Skin }

	public enum enErrorNotes { Nothing, DisplayOneLevel, HtmlFormat }

	/// <summary>
	/// Many names share one value: Success, OK and pass are all 1, and Error, Fatal and Exception
	/// are all 7. Statuses therefore compare equal by value, whichever alias was used.
	/// </summary>
	public enum enResultStatus { info = 0, Info = 0, Notice = 0, Information = 0, Success = 1, enSuccess = 1, pass = 1, Successful = 1, success = 1, OK = 1, Updated = 2, Completed = 2, Unchanged = 3, Skipped = 3, Deleted = 4, Warning = 5, Alert = 5, warning = 5, Failure = 6, Fail = 6, NotFound = 6, fail = 6, invalid = 6, Failed = 6, failure = 6, StartupError = 7, Fatal = 7, Error = 7, Exception = 7, enError = 7, error = 7 }

	public class DALROTIXParmUser : DALROTIXParmBase
	{
		public DALROTIXParmUser( string strAppName, string helpFileName )		
		{
			Init( DALROTIXInfo.LocalParmPath, strAppName, helpFileName );
			SetAppearance();
			SetLoggingLevel();			
		}

		public string ApplicationName { get { return this.fileName; } }		

		public ENLogLevel LogLevel
		{
			get
			{
				string strValue;
				XmlElement e = docData.DocumentElement;
				FindElement( e, "Logging", out strValue );
				// Upper-casing makes the match case-insensitive, so a stored "Verbose" matches
				// "VERBOSE". Any other text, including "Information", maps to Information.
				switch (strValue.ToUpper() )
				{
					case "ERROR": return ENLogLevel.Error;					
					case "VERBOSE": return ENLogLevel.Verbose;
					case "NONE": return ENLogLevel.None;
					default: return ENLogLevel.Information ;
				}
			}
			set
			{
				// Stores the enum name, then SetLoggingLevel reads it back through the getter and
				// pushes it to the logger.
				AddMainElement("Logging", value.ToString() );
				SetLoggingLevel();
			}
		}

		public enAppearance Appearance
		{
			get
			{
				string strValue;
				XmlElement e = docData.DocumentElement;
				FindElement( e, "Appearance", out strValue );
				// The match is case-sensitive against the exact names the setter writes. A missing
				// or unknown value falls back to XP.
				switch (strValue )
				{
					case "XP": return enAppearance.XP;
					case "Flat": return enAppearance.Flat;
					case "UltraFlat": return enAppearance.UltraFlat;
					case "Style3D": return enAppearance.Style3D;
					case "Office2003": return enAppearance.Office2003;
					case "Skin":return enAppearance.Skin ;
					default: return enAppearance.XP;
				}
			}
			set
			{
				AddMainElement( "Appearance", value.ToString() );
				SetAppearance();
			}
		}

		public string Skin
		{
			get
			{
				string strValue;
				XmlElement e = docData.DocumentElement;
				FindElement( e, "Skin", out strValue );
				return strValue;
			}
			set
			{
				AddMainElement("Skin", value);
			}
		}

		public override string ClassName() { return "DALROTIXParmUser"; }

		protected override void Create()
		{
			base.Create();

			// Assigning through the property writes the element and applies the XP look
			// immediately.
			Appearance = enAppearance.XP;
		}

		private void SetLoggingLevel()
		{
			// With no current logger, the stored level is only applied by a later LogLevel
			// assignment.
			if ( DALROTIXInfo.CurrentLogger == null ) return;

			// Any level other than these four leaves the logger's level unchanged.
			switch ( LogLevel )
			{
				case ENLogLevel.None :
					DALROTIXInfo.CurrentLogger.LogLevel = ENLogLevel.None;
					break;
				case ENLogLevel.Information :
					DALROTIXInfo.CurrentLogger.LogLevel = ENLogLevel.Information;
					break;
				case ENLogLevel.Error :
					DALROTIXInfo.CurrentLogger.LogLevel = ENLogLevel.Error;
					break;
				case ENLogLevel.Verbose :
					DALROTIXInfo.CurrentLogger.LogLevel = ENLogLevel.Verbose;
					break;					
			}
		}

		private void SetAppearance()
		{
			using (DefaultLookAndFeel lf = new DefaultLookAndFeel())
			{

				switch (Appearance)
				{
					case enAppearance.XP:
						lf.LookAndFeel.UseWindowsXPTheme = true;
						break;
					case enAppearance.Flat:
						lf.LookAndFeel.UseWindowsXPTheme = false;
						lf.LookAndFeel.Style = LookAndFeelStyle.Flat;
						break;
					case enAppearance.UltraFlat:
						lf.LookAndFeel.UseWindowsXPTheme = false;
						lf.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
						break;
					case enAppearance.Style3D:
						lf.LookAndFeel.UseWindowsXPTheme = false;
						lf.LookAndFeel.Style = LookAndFeelStyle.Style3D;
						break;
					case enAppearance.Office2003:
						lf.LookAndFeel.UseWindowsXPTheme = false;
						lf.LookAndFeel.Style = LookAndFeelStyle.Office2003;
						break;
					// Skin mode uses the stored Skin name and enables skins for ordinary and MDI
					// forms. It then forces the default look-and-feel change notification.
					case enAppearance.Skin:
						lf.LookAndFeel.UseWindowsXPTheme = false;
						lf.LookAndFeel.Style = LookAndFeelStyle.Skin;
						lf.LookAndFeel.SkinName = Skin;
						SkinManager.EnableFormSkins();
						SkinManager.EnableMdiFormSkins();
						LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
						break;	
				}			
			}
		}
				
	}
}
