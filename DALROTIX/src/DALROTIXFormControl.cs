/*
 * Holds process-wide static slots for a shared icon and an MDI parent form, which can be set once
 * and read anywhere. Enabled(false) makes GetMDIForm return null without clearing the stored form,
 * so re-enabling returns it again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DALROTIX
{
	public class DALROTIXFormControl
	{
		static private Icon baseIcon = null;
		static private Form baseMDIForm = null;
		static private bool enabled = true;
		public DALROTIXFormControl()
		{			
		}

		public static Icon GetIcon()
		{
			return baseIcon;
		}

		public static void SetIcon( Icon inIcon )
		{
			baseIcon = inIcon;
		}

		public static void Enabled( bool action )
		{
			enabled = action;
		}

		public static Form GetMDIForm()
		{
			if ( !enabled ) return null;
			return baseMDIForm;
		}

		public static void SetMDIForm(Form inForm)
		{
			baseMDIForm = inForm;
		}

	}
}
