/*
 * Wraps LicenseKey activation in two static entry points that return whether the key ended up
 * activated. The first activates silently and reports through an out flag whether the free version
 * applies. The second shows a modal FormLicenseActivation, owned by the given window, only when
 * activation fails or the key is not a product version.
 */
using System;
using System.Windows.Forms;


namespace LicenseActivationClassLibrary
{
    public class LicenseActivation
    {
        public static bool Activate(out bool fFreeVersion)
        {
            bool fRet = false;
            // The out flag is set to free before anything runs, so it has a value even when the
            // constructor or Activate throws.
            fFreeVersion = true;

            try
            {
                LicenseKeyClassLibrary.LicenseKey licenseKey = new LicenseKeyClassLibrary.LicenseKey();

                // The bool returned by Activate is ignored here; the result is read from
                // IsActivated and IsFreeVersion afterwards.
                licenseKey.Activate();

                fRet         = licenseKey.IsActivated;
                fFreeVersion = licenseKey.IsFreeVersion;
            }
            catch (Exception)
            {
                // Any exception resets both results to their starting values: not activated, free
                // version.
                fRet         = false;
                fFreeVersion = true;
            }

            return fRet;
        }

        public static bool Activate(IWin32Window owner)
        {
            bool fRet = false;
            FormLicenseActivatioClassLibrary.FormLicenseActivation formLicense = null;

            try
            {
                LicenseKeyClassLibrary.LicenseKey licenseKey = new LicenseKeyClassLibrary.LicenseKey();

                // Short-circuit evaluation means IsProductVersion is read only after Activate has
                // returned true.
                if (licenseKey.Activate() == false || licenseKey.IsProductVersion == false)
                {
                    formLicense = new FormLicenseActivatioClassLibrary.FormLicenseActivation();

                    // The dialog gets the same LicenseKey instance, so IsActivated below reflects
                    // whatever the dialog did to it.
                    formLicense.LicenseKey     = licenseKey;
                    formLicense.ShowInTaskbar  = false;
                    formLicense.StartPosition  = FormStartPosition.CenterParent;

                    if (formLicense.ShowDialog(owner) == DialogResult.Cancel)
                    {
                        // Cancel becomes a UserException so control jumps to the catch and returns
                        // false; other exception types are not caught and propagate after the
                        // finally block.
                        throw new UserExceptionClassLibrary.UserException(-1);
                    }

                    fRet = licenseKey.IsActivated;
                }
            }
            catch (UserExceptionClassLibrary.UserException)
            {
                fRet = false;
            }
            finally
            {
                // The form exists only on the dialog path, and disposing it here releases it
                // whether ShowDialog returned or an exception left the try.
                if (formLicense != null)
                {
                    formLicense.Dispose();
                    formLicense = null;
                }
            }

            return fRet;
        }
    }
}
