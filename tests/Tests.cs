namespace Tests
{
    using ReportingTools.SubscriptionManager;
    using Xunit;

    public class Tests
    {
        [Fact]
        public void UnsetJobStateReadsNone()
        {
            Assert.Equal(SubscriptionJobState.None, default(SubscriptionJobState));
        }
    }
}
