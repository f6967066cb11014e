using System;
using Pridavex.Reporting.Common;
using Pridavex.Model.Interaction;
using Pridavex.AppFoundation.Common;
using Pridavex.Reporting.Common.StandardReports;

namespace Pridavex.Reporting.VSA
{
    /// <summary>
    /// Parameter dialog for the configuration report. Its section flags are switched on while the
    /// dialog is open and off just before the report runs.
    /// </summary>
    public class AddEditConfiguration : AddEditDialog
    {
        public AddEditConfiguration()
            : base()
        {
        }



        /// <summary>
        /// This is for extensions to dialogs that need to process something in dialog start - override this
        /// </summary>
        protected override void Dialog_Start()
        {
            //The base class will automatically call the Dialog_Start message on the report family member that supports the Dialog_Start Method; Base Class also sets up Dialog parms
            base.Dialog_Start();
            // Switches every section flag on ("1") after the base has set up the dialog
            // parameters.
            SetInactiveCheckBoxes(true);
        }
        /// <summary>
        /// This method is called when the sub report is going to execute - Standard validation logic
        /// is done before calling - return false if the validation fails (and set validation message fields)
        /// return true if can continue
        /// </summary>
        /// <returns>True if validation succeeds - false to stop</returns>
        protected override bool ValidateReportParameters()
        {
            // Switches the flags off ("0") before the base validation runs. This dialog has no
            // checks of its own, so it does this on every run attempt.
            SetInactiveCheckBoxes(false);
            return base.ValidateReportParameters();
        }

        private void SetInactiveCheckBoxes(bool setToValue)
        {
            // Convert.ToInt32 maps true to 1 and false to 0, so each flag is stored as the text
            // "1" or "0".
            string setTo = Convert.ToInt32(setToValue).ToString();
            this.RootDataRecord.Add("InstallTime", setTo);
            this.RootDataRecord.Add("Installer", setTo);
            this.RootDataRecord.Add("Version", setTo);
            this.RootDataRecord.Add("LicenseExpiration",setTo);
            this.RootDataRecord.Add("AssignedProfile",setTo);
            this.RootDataRecord.Add("ProfileDetails", setTo);
            this.RootDataRecord.Add("AlarmSettings", setTo);
        }
    }
}
