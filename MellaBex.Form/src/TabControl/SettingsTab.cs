/*
 * Runs the settings tab: it shows the installation paths and lets the user change them, edit the
 * product's license text and log path, and request an evaluation license. OnIndexChanged loads the
 * product's license files into the text boxes and enables the main box only when a file is found.
 * Apply writes the license back only while that box is enabled, so it depends on OnIndexChanged
 * having run for the same product. Both license lookups go through FindLicenseFile, which scans
 * the product's home folder with two file-name patterns.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using MellaBex.Form.Products;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using Tordavex.ExecutableActivation;

namespace MellaBex.Form.TabControl
{
    public class SettingsTab
    {
        private readonly MellaBexForm _form;
        private readonly Regex _regex;
        private readonly Regex _SecondRegex;
        
        public SettingsTab(MellaBexForm form)
        {
            _form = form;
            _form.InstallationPathTextBox.Text = _form.Configuration.HomeDir;
            _form.InstallationPath2TextBox.Text = _form.Configuration.QuavaNia_HomeDir;
            // Both patterns are matched against lowercased file names with no spaces.
            // "quavania_tenantlicense.dat" matches both patterns, which is why the main lookup
            // excludes second-pattern matches.
            _regex = new Regex(@"^quavania((?! ).)*license((?! ).)*\.dat$");
            _SecondRegex = new Regex(@"^((?! ).)*tenantlicense((?! ).)*\.dat$");
            // Stays disabled until ReadLicense finds a license file, and that enabled state is
            // what lets Apply write the license.
            _form.LicenseTextBox.Enabled = false;
        }

        public void Apply(Product p)
        {
            var settingsChanged = false;
            //Check if anything change
            //the parent directory of the automation executable's folder
            string currentHome = _form.Configuration.QuavaNia_HomeDir;
            var assemblyDir =
                Path.GetDirectoryName(
                    Path.GetDirectoryName(_form.Configuration.PrtgAutomationExe));

            //if the assembly folder is not equals to the homeDir that is being 
            //pointed at, reinitialize
            if (assemblyDir != currentHome
                && string.Compare(assemblyDir, _form.InstallationPathTextBox.Text, StringComparison.Ordinal) != 0)
            {
                // Taken only when assemblyDir differs from both the current home and the
                // installation path box. Both comparisons are ordinal, so a change in letter case
                // alone counts. The old path is replaced in the file at ConfPath before
                // InitiateGui is called.
                FileHelpMethods.ReplaceInFile(assemblyDir, _form.InstallationPathTextBox.Text, _form.ConfPath);
                _form.InitiateGui();
                settingsChanged = true;
            }
            else //Only change the homedir in homedir textbox has been changed
            if (string.Compare(currentHome, _form.InstallationPath2TextBox.Text, StringComparison.Ordinal) != 0)
            {
                // Here the current home path is replaced in the same configuration file with the
                // text of the second installation path box.
                FileHelpMethods.ReplaceInFile(currentHome, _form.InstallationPath2TextBox.Text, _form.ConfPath);
                _form.InitiateGui();
                settingsChanged = true;
            }
            // An empty log path box is ignored even when it is enabled.
            if (_form.LogPathTextBox.Enabled && _form.LogPathTextBox.Text.Length > 0)
            {
                p.SetLogPath(_form.LogPathTextBox.Text);
                settingsChanged = true;
            }
            if (_form.LicenseTextBox.Enabled)
            {
                try
                {
                    string path = FindLicenseFile(p, false);
                    if (string.IsNullOrEmpty(path))
                    {
                        AlertsAbstraction.ShowErrorMessage(
                            "No license file found, please contact our support team", "No License File");
                    }

                    // The whole text of the box replaces the file's content.
                    File.WriteAllText(path, _form.LicenseTextBox.Text);
                    settingsChanged = true;
                    // The tenant license is written from its own box only for products with
                    // SecondLicense, using the second-pattern lookup.
                    if (p.SecondLicense)
                    {
                        var path2 = FindLicenseFile(p, true);
                        if (string.IsNullOrEmpty(path2))
                        {
                            AlertsAbstraction.ShowErrorMessage(
                                "No license file found, please contact our support team", "No License File");
                        }
                        File.WriteAllText(path2, _form.TenantLicenseTextBox.Text);
                        settingsChanged = true;
                    }
                }
                catch (Exception)
                {
                }


            }
            // One confirmation covers any mix of path, log and license changes.
            if (settingsChanged)
            {
                AlertsAbstraction.ShowInfoMessage("Settings successfully updated", "Updated Settings");
            }

        }

        public void OnIndexChanged(Product p)
        {
            string filePath = FindLicenseFile(p, false);
            ReadLicense(_form.LicenseTextBox, p, filePath);
            if (p.SecondLicense)
            {
                _form.TenantLicenseLabel.Show();
                _form.TenantLicenseTextBox.Show();
                filePath = FindLicenseFile(p, true);
                ReadLicense(_form.TenantLicenseTextBox, p, filePath);
            }
            else
            {
                _form.TenantLicenseLabel.Hide();
                _form.TenantLicenseTextBox.Hide();
            }
            // A null log path clears and disables the box; any non-null value, even an empty one,
            // enables it.
            var log = p.GetLogPath();
            var isLog = log != null;
            _form.LogPathTextBox.Enabled = isLog;
            _form.LogPathTextBox.Text = isLog ? log : "";
        }
        public void RequestButtonClicked() {
            // The activation output, with a request instruction appended, is shown in a
            // ConfigurationCheck window opened with Show, so it does not block the form.
            string response = ExecutableActivation.Activate(_form.Configuration.LicenseLocate, "", true);
            response += "\nPlease send the information above to sales@vendor.example in order to obtain an evaluation license.";

            ConfigurationCheck frm = new ConfigurationCheck(response,"License results");
            frm.Show();

        }

        private void ReadLicense(System.Windows.Forms.TextBox licenseTextBox, Product p, string file)
        {
            // An empty path means FindLicenseFile matched nothing, so the box is cleared and
            // disabled; for LicenseTextBox this also stops Apply from writing.
            if (string.IsNullOrEmpty(file))
            {
                licenseTextBox.Enabled = false;
                licenseTextBox.Text = string.Empty;
                AlertsAbstraction.ShowErrorMessage(
                    "No license file found, please contact our support team", "No License File");
            }
            else
            {
                licenseTextBox.Text = File.ReadAllText(file);
                licenseTextBox.Enabled = true;
            }
        }



        private string FindLicenseFile(Product p, bool secondOption)
        {
            // Only the top level of the product's home folder is scanned, and the first match in
            // enumeration order wins. Names are lowercased first: "QuavaNia_License.dat" becomes
            // "quavania_license.dat" and passes only the main test, while
            // "QuavaNia_TenantLicense.dat" passes only the second-option test. A name containing a
            // space matches neither.
            foreach (var file in Directory.EnumerateFiles(p.BasicConfiguration.Home))
            {
                string fileName = Path.GetFileName(file).ToLower();
                if (secondOption)
                {
                    if (_SecondRegex.IsMatch(fileName))
                    {
                        return file;
                    }
                }
                else
                {
                    if (_regex.IsMatch(fileName) && !_SecondRegex.IsMatch(fileName))
                    {
                        return file;
                    }
                }

            }

            // Returns an empty string rather than null when nothing matches; callers test the
            // result with IsNullOrEmpty.
            return string.Empty;
        }
    }
}
