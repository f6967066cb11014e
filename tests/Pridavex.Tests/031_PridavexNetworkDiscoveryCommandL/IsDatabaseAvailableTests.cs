using Xunit;

namespace Pridavex.Tests.P031
{
    public class IsDatabaseAvailableTests : IClassFixture<KndUtilDomain>
    {
        private readonly KndUtilDomain knd;

        public IsDatabaseAvailableTests(KndUtilDomain knd)
        {
            this.knd = knd;
        }

        // asks 10 times, 6 s apart (a minute), then answers; the exit code stays 0
        [Fact]
        public void IsDatabaseAvailable_answers_not_available_when_no_server_answers()
        {
            string output;
            Assert.Equal(0, knd.Run(out output, "IsDatabaseAvailable"));
            Assert.Contains("Database is not available", output);
        }
    }
}
