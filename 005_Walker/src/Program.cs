/*
 * Starts the application. It first sets the feature mode from a license lookup, then allows only
 * one running instance through a named mutex. It then turns the command-line arguments into a
 * working path, an autofit flag and a base height, and runs the main form with them. The role is
 * set before the instance check, so RoleManager is configured even when the launch is refused. The
 * finally block releases the mutex only if this process acquired it, and closes it on every path.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.ServiceModel;
using Zenvatec.Walker.Role;
using OWLLicenseChecker;
using Owl.Walker;

internal static class Launcher
{
    /// <summary>
    /// Every process that opens a mutex with this name shares the same lock, which is how a second
    /// launch detects the first.
    /// </summary>
    public static readonly string MutexName = "WALKER_SINGLE_INSTANCE";

    [STAThread]
    private static void Main(string[] argv)
    {
        Mutex mutex = new Mutex(false, MutexName);
        bool hasHandle = false;

        try
        {
            string[] licenseKeys = new string[3];
            licenseKeys[0] = "LICENSE_KEY_1";
            licenseKeys[1] = "LICENSE_KEY_2";
            licenseKeys[2] = "LICENSE_KEY_3";

            int featureID = LicenseChecker.GetFeatureID(licenseKeys, false);
            // A -1 lookup result becomes 0, which SetFeature maps to demo mode.
            if (featureID == -1)
            {
                featureID = 0;
            }

            RoleManager roleManager = RoleManager.GetInstance();
            roleManager.SetFeature(featureID);

            try
            {
                // A zero timeout tests ownership without blocking; false means another process
                // holds the mutex.
                hasHandle = mutex.WaitOne(0, false);
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex means the previous owner exited without releasing it; the
                // wait still grants ownership to this thread, so it counts as acquired.
                hasHandle = true;
            }

            if (!hasHandle)
            {
                MessageBox.Show("The application is already running.", "Walker", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            int argIndex = 0;
            bool autofit = true;
            // Stays at this value unless a base-height option parses.
            float baseHeight = -999998.0f;
            string workingPath = "DEFAULT_PATH";

            // A non-empty first argument, stripped of surrounding quotes, is taken as the working
            // path, and options are then read from index 1. If the argument is empty, argIndex
            // stays 0 and it is scanned as an option.
            if (argv.Length > 0)
            {
                string firstArg = argv[0].Trim(new char[] { '"' });
                if (EmptyChecker.Check(firstArg))
                {
                    workingPath = firstArg;
                    argIndex += 1;
                }
            }

            if (argv.Length > argIndex)
            {
                float parsedHeight = 0.0f;
                for (int i = argIndex; i < argv.Length; i += 1)
                {
                    // Options match case-insensitively as substrings anywhere in an argument. The
                    // autofit check runs before the continue, so one argument can carry both
                    // options.
                    string arg = argv[i].ToLower();
                    if (arg.IndexOf("no_autofit_option") >= 0)
                    {
                        autofit = false;
                    }

                    string baseHeightOption = "base_height_option";
                    int position = arg.IndexOf(baseHeightOption);
                    if (position < 0)
                    {
                        continue;
                    }

                    // The value is the text right after the keyword: "BASE_HEIGHT_OPTION12.5"
                    // gives "12.5", which parses to 12.5 under the current culture.
                    // "base_height_option=12.5" gives "=12.5", which fails, so baseHeight is
                    // unchanged. When the option is repeated, the last value that parses wins.
                    string value = arg.Substring(position + baseHeightOption.Length);
                    if (float.TryParse(value, out parsedHeight))
                    {
                        baseHeight = parsedHeight;
                    }
                }
            }

            // These settings must come before any window is created, which is why they precede
            // CreateMainForm.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(StaticHolder002.CreateMainForm(workingPath, featureID, autofit, baseHeight));
        }
        finally
        {
            if (hasHandle)
            {
                // Release only when owned, because releasing a mutex this thread does not own
                // throws.
                mutex.ReleaseMutex();
            }
            mutex.Close();
        }
    }
}

internal static class EmptyChecker
{
    /// <summary>
    /// Returns true when value has at least one character, and false for null or "".
    /// </summary>
    public static bool Check(string value)
    {
        return !string.IsNullOrEmpty(value);
    }
}

internal static class StaticHolder002
{
    public static Form CreateMainForm(string workingPath, int featureID, bool autofit, float baseHeight)
    {
        // Passes every argument to FormMain unchanged.
        return new FormMain(workingPath, featureID, autofit, baseHeight);
    }
}
