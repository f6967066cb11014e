using System;
using System.Data.SqlTypes;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Pridavex.KID;
using Xunit;

namespace Pridavex.Tests.P029
{
    public class FunctionsTests
    {
        private static string Today()
        {
            return DateTime.Now.Year.ToString() + DateTime.Now.DayOfYear.ToString("000");
        }

        [Fact]
        public void SqlFunctionsGiveDigitIdsOfTheirLayout()
        {
            for (int i = 0; i < 20; i++)
            {
                Assert.Matches("^[1-9][0-9]{13}[1-9]$", Functions.GenerateKid());
                Assert.Matches("^[1-9][0-9]{2}[1-9]$", Functions.GenerateServerId());
                Assert.Matches("^[1-9][0-9]{11}[1-9][1-9][0-9]{11}[1-9]$", Functions.GenerateRandomNumber(26));
            }
            Assert.Matches("^" + Today() + "00512345678[0-9]{8}$", Functions.GenerateKTranid("5", "12345678"));
            Assert.Matches("^" + Today() + "042[0-9]{16}$", Functions.GenerateKTranid("1042", null));
            Assert.Equal(Today() + "86399999", Functions.GenerateKeffid());
        }
    }

    public class CustomFieldFilterTests
    {
        private const string Fields =
            "<k:CustomFields xmlns:k='http://www.pridavex.com/vsa/2007/12/ServiceDeskDefinition.xsd'>" +
            "<k:Field fieldName='Customer'>ACME Corp</k:Field><k:Field fieldName='Status'>Open</k:Field></k:CustomFields>";

        private static bool Evaluate(string filter, string xml = Fields)
        {
            SqlXml column = xml == null ? SqlXml.Null : new SqlXml(XmlReader.Create(new StringReader(xml)));
            return CustomFieldFilter.Parse(filter == null ? SqlString.Null : new SqlString(filter)).Evaluate(column).Value;
        }

        [Theory]
        [InlineData("matches(k:CustomFields/k:Field[@fieldName='Customer'], 'acme%')", true)]
        [InlineData("matches(k:CustomFields/k:Field[@fieldName='Customer'], 'globex')", false)]
        [InlineData("k:CustomFields/k:Field[@fieldName='Status'] = 'Open'", true)]
        public void XPathFilterIsEvaluatedOnTheCustomFields(string filter, bool expected)
        {
            Assert.Equal(expected, Evaluate(filter));
        }

        [Theory]
        [InlineData("Customer = \"ACME Corp\" and Status = \"Open\"", true)]
        [InlineData("Customer = \"ACME Corp\" xor Status = \"Open\"", false)]
        [InlineData("Status = \"Closed\" xor Customer = \"ACME Corp\"", true)]
        public void LegacyFieldFilterComparesTheNamedFields(string filter, bool expected)
        {
            Assert.Equal(expected, Evaluate(filter));
        }

        [Fact]
        public void NullFilterPassesEveryRowAndNullColumnMatchesNothing()
        {
            Assert.True(Evaluate(null, null));
            Assert.False(Evaluate("Customer = \"ACME Corp\" xor Status = \"x\"", null));
        }

        [Fact]
        public void LegacyGrammarChainsToTheRightAndHonoursParentheses()
        {
            var fields = new FieldDictionary { { "Customer", "ACME" }, { "Status", "New" } };
            Assert.False(Expression.Parse("Customer = \"Other\" and Status = \"x\" or Status = \"New\"").Evaluate(fields));
            Assert.True(Expression.Parse("(Customer = \"Other\" or Customer = \"ACME\") and Status <= \"New\"").Evaluate(fields));
            Assert.False(Expression.Parse("Missing != \"x\"").Evaluate(fields));
        }

        [Fact]
        public void GroupIsFollowedByTheRestAndEmptyValueParses()
        {
            var fields = new FieldDictionary { { "Customer", "ACME" }, { "Status", "" } };
            Assert.False(Expression.Parse("(Customer = \"ACME\") and Status = \"x\"").Evaluate(fields));
            Assert.True(Expression.Parse("Status = \"\" and Customer = \"ACME\"").Evaluate(fields));
            Assert.Throws<ParseException>(() => Expression.Parse("Customer !< \"x\""));
        }

        [Theory]
        [InlineData("Customer ~ \"x\"")]
        [InlineData("Customer = x")]
        [InlineData("Customer = \"open")]
        [InlineData("(Customer = \"x\"")]
        [InlineData("Customer = \"x\" nand Status = \"y\"")]
        [InlineData("1Customer = \"x\"")]
        public void MalformedLegacyTextIsAParseError(string text)
        {
            Assert.Throws<ParseException>(() => Expression.Parse(text));
        }
    }

    public class PridavexIDTests
    {
        [Fact]
        public void FifteenDigitIdIsAnEffectiveIdEndingTheDay()
        {
            var id = new PridavexID("202404512345678");

            Assert.Equal(PridavexID.IdTypes.Effective, id.eType);
            Assert.Equal(202404512345678m, id.Temporal);
            Assert.Equal("202404586399999", id.Format());
            Assert.Equal("Effective=2024-045-86399999", id.ToString());
        }

        [Fact]
        public void TwentySixDigitIdSplitsIntoServerSessionAndMsec()
        {
            var id = new KTransactionID("20240450071234567887654321");

            Assert.Equal(new[] { "2024", "045", "007", "12345678", "87654321" }, new[] { id.Year, id.Days, id.Server, id.Session, id.MSec });
            Assert.Equal("20240450071234567887654321", id.Format());
            Assert.Equal("Transaction=2024-045-007-12345678-87654321", id.ToString());
            Assert.Equal(202404586399999m, id.EffectiveId);
            Assert.Equal("20240450071234567887654321", new PridavexID("20240450071234567887654321").Format());
            Assert.Equal("202404586399999", new KEffectiveID("202404512345678").Format());
        }

        [Fact]
        public void GeneratedIdsCarryTodayAndTheGivenServer()
        {
            string today = DateTime.Now.Year.ToString() + DateTime.Now.DayOfYear.ToString("000");
            Assert.StartsWith(today + "00912345678", new KPartitionID("9", "12345678").Format());
            Assert.Equal(today + "86399999", new KEffectiveID().Format());
        }

        [Fact]
        public void GeneratedRandomIdIsNotZero()
        {
            Assert.NotEqual(0m, new KRandomID().ToDecimal());
        }

        [Fact]
        public void IdOfAnotherLengthIsIgnoredAndNonDigitsThrow()
        {
            Assert.Equal(0m, new PridavexID("123").Temporal);
            Assert.Throws<FormatException>(() => new PridavexID("2024O4512345678"));
        }
    }
}
