using System;
using Pridavex.AppFoundation;
using Pridavex.AppFoundation.Common;
using Pridavex.AppFoundation.Presentation;
using Pridavex.Model.CoreModels;
using Pridavex.Model.Interaction;
using Pridavex.Reporting.Common;
using Pridavex.Reporting.Common.StandardReports;
using WpfControlLib.Extensions;

namespace Pridavex.Reporting.VSA
{
    /// <summary>
    /// Parameter dialog for the current threats report. New reports default the date range to
    /// today, and either the day count or the date span must be 1 to 365 days.
    /// </summary>
    public class AddEditCurrentThreats : AddEditDialog
    {
        public AddEditCurrentThreats()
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

            if (this.Mode == AddEditModeType.NEW)
            {
                // Start and end both get the current time. A new custom range therefore spans 0
                // days and fails validation until one of the dates is changed.
                this.RootDataRecord.Add("StartDateTime", DateTime.Now.ToPridavexStringValue());
                this.RootDataRecord.Add("EndDateTime", DateTime.Now.ToPridavexStringValue());
            }


            // Runs after the dates are set so the time range helper sees them. It sets which of
            // NumberOfDays and the date fields are enabled, and validation reads those flags.
            this.ProcessTimeRangeTypeChange();

            // Switches the section flags on for editing; ValidateReportParameters switches them
            // off again once its own checks pass.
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
            //When the time range dropdown is set to custom, validation is required on the number of days because that is what actually gets referenced by the datasource
            ViewIntegerField intField = this.Controls.Find<ViewIntegerField>("NumberOfDays");
            ViewDateTimeField dateField = this.Controls.Find<ViewDateTimeField>("StartDateTime");
            int numberOfDays = 0;
            // An enabled day count must not be blank. This is checked before the integer is read,
            // and the error text is the same as for the range check below.
            if (!intField.disabled)
            {
                DataField nullField = RootDataRecord.GetDataField("NumberOfDays");
               
                if (String.IsNullOrEmpty(nullField.FieldValue[0].value))
                {
                    DataField errField = this.RootDataRecord.Find<DataField>("NumberOfDays");
                    errField.validationMessage = "Number of Days needs to be between 1 and 365";
                    base.SetInteractionResponse(KS_RESPONSE_CODES.VALIDATION_FAILED, true, true);
                    return false;
                }
                numberOfDays = RootDataRecord.GetIntField("NumberOfDays");
            }
            else
            {
                DataField dataField = RootDataRecord.GetDataField("NumberOfDays");
                if (String.IsNullOrEmpty(dataField.FieldValue[0].value))
                {
                    // A disabled day count that is blank gets "0", so the record holds a number
                    // rather than empty text.
                    dataField.FieldValue[0].value = "0";
                }

            }

            DateTime startDateTime = this.RootDataRecord.GetDateTimeField("StartDateTime");
            DateTime endDateTime = this.RootDataRecord.GetDateTimeField("EndDateTime");


            if (!intField.disabled)
            {
                // The range is inclusive, so 1 and 365 pass while 0 and 366 fail.
                if (1 > numberOfDays || 365 < numberOfDays)
                {
                    DataField errField = this.RootDataRecord.Find<DataField>("NumberOfDays");
                    errField.validationMessage = "Number of Days needs to be between 1 and 365";
                    base.SetInteractionResponse(KS_RESPONSE_CODES.VALIDATION_FAILED, true, true);
                    return false;
                }
            }
            if (!dateField.disabled)
            {
                
                
                // TimeSpan.Days is truncated to whole days. A 23-hour span gives 0 and fails, 24
                // hours gives 1 and passes, and an end before the start gives a negative value and
                // fails.
                if (1 > endDateTime.Subtract(startDateTime).Days || 365 < endDateTime.Subtract(startDateTime).Days)
                {
                    DataField errField = this.RootDataRecord.Find<DataField>("StartDateTime");
                    errField.validationMessage = "The Start and End Dates range needs between 1 and 365 days.";
                    base.SetInteractionResponse(KS_RESPONSE_CODES.VALIDATION_FAILED, true, true);
                    return false;
                }
            }
            // Reached only when every check has passed. A failed check returns earlier and leaves
            // the flags as they were.
            SetInactiveCheckBoxes(false);
            return base.ValidateReportParameters();
        }
        /// <summary>
        /// Writes "1" or "0" to the three report section flags.
        /// </summary>
        private void SetInactiveCheckBoxes(bool setToValue)
        {
            string setTo = Convert.ToInt32(setToValue).ToString();
            this.RootDataRecord.Add("Summary", setTo);
            this.RootDataRecord.Add("ThreatCategorySummary", setTo);
            this.RootDataRecord.Add("CurrentThreats", setTo);

        }

        /// <summary>
        /// Runs when the time range type is changed and also directly from Dialog_Start.
        /// </summary>
        [InteractionControllerHandler("TimeRangeTypeChanged")]
        private void ProcessTimeRangeTypeChange()
        {
            TimeRangeHelper timeRangeHelper = new TimeRangeHelper();
            timeRangeHelper.HandleTimeRangeTypeChange(this.Controls, this.RootDataRecord, true);

            base.SetInteractionResponse(KS_RESPONSE_CODES.VALIDATION_FAILED, true, true);
        }
    }
}
