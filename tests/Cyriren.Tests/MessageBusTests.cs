using Cyriren.Messaging;
using Xunit;

namespace Cyriren.Tests;

[Collection("Platform")]
public class MessageBusTests(PlatformFixture fixture)
{
    class Ping { }
    class SubPing : Ping { }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void APublishedMessageReachesItsSubscriberUntilItUnsubscribes(bool holdHandler)
    {
        // The bus of the started platform, as the application's code reaches it.
        Assert.NotNull(fixture.Platform);
        var got = new List<Ping>();
        var token = MessageBus.SubscribeOn<Ping>(got.Add, holdHandler, SubscribtionCallingThread.Unspecified);

        var ping = new Ping();
        MessageBus.Publish(ping);
        MessageBus.Unsubscribe(token);
        MessageBus.Publish(new Ping());

        Assert.Equal(new[] { ping }, got);
    }

    [Fact]
    public void ASubscriberGetsOnlyMessagesOfItsExactType()
    {
        var bus = new LocalInMemoryMessageBus();
        var got = 0;
        bus.SubscribeOn<Ping>(_ => got++, true, SubscribtionCallingThread.Unspecified);

        bus.Publish(new SubPing());
        bus.Publish("ping");

        Assert.Equal(0, got);
    }
}
