using OwlMessaging;
using Xunit;

namespace OWL.Tests
{
    public class MessagingTests
    {
        [Fact]
        public void WalkerClientReturnsErrorWhenNoWalkerIsListening()
        {
            Assert.Equal(WalkerClient.ansKind.ERROR, WalkerClient.SetRyubokuId(1));
        }
    }
}
