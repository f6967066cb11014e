using Pridavex.AppFoundation;
using Pridavex.AppFoundation.Common;
using Pridavex.Model.CoreModels;
using Pridavex.Model.Interaction;

namespace Pridavex.Reporting.Common
{
    /// <summary>
    /// Base of the report parameter dialogs: Start opens the dialog on its record, Run checks the
    /// parameters before the report runs (false stops it, with the message left on the field).
    /// </summary>
    public class AddEditDialog
    {
        private readonly ViewControlCollection controls = new ViewControlCollection();
        private DataRecord rootDataRecord = new DataRecord();
        private KS_RESPONSE_CODES? interactionResponse;

        public AddEditModeType Mode { get; set; }

        public DataRecord RootDataRecord
        {
            get { return rootDataRecord; }
            set { rootDataRecord = value; }
        }

        public ViewControlCollection Controls
        {
            get { return controls; }
        }

        /// <summary>
        /// The last response the dialog gave to its interaction, if any.
        /// </summary>
        public KS_RESPONSE_CODES? InteractionResponse
        {
            get { return interactionResponse; }
        }

        public void Start()
        {
            Dialog_Start();
        }

        public bool Run()
        {
            return ValidateReportParameters();
        }

        protected virtual void Dialog_Start()
        {
        }

        protected virtual bool ValidateReportParameters()
        {
            return true;
        }

        /// <summary>
        /// Answers the interaction; the flags ask the view to show the field messages and to
        /// refresh the controls.
        /// </summary>
        protected void SetInteractionResponse(KS_RESPONSE_CODES responseCode, bool showMessages, bool refreshControls)
        {
            interactionResponse = responseCode;
        }
    }
}
