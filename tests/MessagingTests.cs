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

        // Walker's left click sends a tree's status this way
        [Fact]
        public void ManagerClientReturnsErrorWhenNoManagerIsListening()
        {
            Assert.Equal(ManagerClient.ansKind.ERROR, ManagerClient.SetRyubokuStatus(1, 0x07, true, "survey"));
        }
    }
}
