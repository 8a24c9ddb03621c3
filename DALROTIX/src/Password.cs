/*
 * Shows a password dialog only when the authorization settings are enabled and allows the action
 * unless the dialog closes without OK. Maintenance opens the password change dialog.
 */
using System.Windows.Forms;
namespace DALROTIX {
	public class Password {
		public static bool Authorize( ParmletAuthorize passauth ) {
			bool retval = true;
			if( passauth.Enabled ) {
				using( PasswordAuthorize frm = new PasswordAuthorize(passauth) ) {
					if( frm.ShowDialog() != DialogResult.OK ) {
						retval = false;
					}
				}
			}
			return retval;
		}
		public static void Maintenance( ParmletAuthorize passauth ) {
			using( PasswordChange frmPass = new PasswordChange(passauth) ) {
				frmPass.ShowDialog();
			}
		}
	}
}
