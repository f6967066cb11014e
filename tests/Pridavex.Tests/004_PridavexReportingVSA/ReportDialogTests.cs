using System;
using Pridavex.AppFoundation;
using Pridavex.AppFoundation.Presentation;
using Pridavex.Model.Interaction;
using Pridavex.Reporting.Common;
using Pridavex.Reporting.Common.StandardReports;
using Pridavex.Reporting.VSA;
using Xunit;

namespace Pridavex.Tests.P004
{
    public class ReportDialogTests
    {
        private static T Open<T>(AddEditModeType mode, string timeRangeType) where T : AddEditDialog, new()
        {
            T dialog = new T();
            dialog.Mode = mode;
            dialog.Controls.Add(new ViewIntegerField("NumberOfDays"));
            dialog.Controls.Add(new ViewDateTimeField("StartDateTime"));
            dialog.Controls.Add(new ViewDateTimeField("EndDateTime"));
            dialog.RootDataRecord.Add(TimeRangeHelper.TimeRangeTypeField, timeRangeType);
            dialog.Start();
            return dialog;
        }

        [Fact]
        public void EachDialogStarts_NewReportsGetTodaysDates()
        {
            AddEditConfiguration configuration = Open<AddEditConfiguration>(AddEditModeType.NEW, TimeRangeHelper.LastDays);
            Assert.Equal("1", configuration.RootDataRecord.GetDataField("ProfileDetails").FieldValue[0].value);
            Assert.True(configuration.Run());
            Assert.Equal("0", configuration.RootDataRecord.GetDataField("ProfileDetails").FieldValue[0].value);

            AddEditDialog current = Open<AddEditCurrentThreats>(AddEditModeType.NEW, TimeRangeHelper.Custom);
            AddEditDialog historical = Open<AddEditHistoricalThreats>(AddEditModeType.NEW, TimeRangeHelper.Custom);
            foreach (AddEditDialog dialog in new[] { current, historical })
            {
                Assert.Equal(DateTime.Today, dialog.RootDataRecord.GetDateTimeField("StartDateTime").Date);
                Assert.Equal(DateTime.Today, dialog.RootDataRecord.GetDateTimeField("EndDateTime").Date);
                Assert.True(dialog.Controls.Find<ViewIntegerField>("NumberOfDays").disabled);
                Assert.False(dialog.Controls.Find<ViewDateTimeField>("StartDateTime").disabled);
            }
            AddEditDialog edited = Open<AddEditCurrentThreats>(AddEditModeType.EDIT, TimeRangeHelper.Custom);
            Assert.Equal(DateTime.MinValue, edited.RootDataRecord.GetDateTimeField("StartDateTime"));
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(365, true)]
        [InlineData(0, false)]
        [InlineData(366, false)]
        public void ValidationAcceptsOneTo365Days(int days, bool accepted)
        {
            foreach (AddEditDialog dialog in new AddEditDialog[] {
                Open<AddEditCurrentThreats>(AddEditModeType.NEW, TimeRangeHelper.LastDays),
                Open<AddEditHistoricalThreats>(AddEditModeType.NEW, TimeRangeHelper.LastDays) })
            {
                dialog.RootDataRecord.Add("NumberOfDays", days.ToString());
                Assert.Equal(accepted, dialog.Run());
                Assert.Equal(accepted ? null : "Number of Days needs to be between 1 and 365",
                    dialog.RootDataRecord.GetDataField("NumberOfDays").validationMessage);
                Assert.Equal(accepted ? "0" : "1", dialog.RootDataRecord.GetDataField("Summary").FieldValue[0].value);
            }
        }

        [Fact]
        public void CustomRangeOfTheSameDayIsRefused()
        {
            AddEditDialog dialog = Open<AddEditCurrentThreats>(AddEditModeType.NEW, TimeRangeHelper.Custom);
            Assert.False(dialog.Run());
            Assert.Equal("The Start and End Dates range needs between 1 and 365 days.", dialog.RootDataRecord.GetDataField("StartDateTime").validationMessage);
            Assert.Equal(KS_RESPONSE_CODES.VALIDATION_FAILED, dialog.InteractionResponse);
            Assert.Equal("0", dialog.RootDataRecord.GetDataField("NumberOfDays").FieldValue[0].value);
        }
    }
}
