using Cyriren.Messaging;
using Cyriren.Platform;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Cyriren.Tests;

public class MessageBusTests
{
    class Ping { }
    class SubPing : Ping { }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void APublishedMessageReachesItsSubscriberUntilItUnsubscribes(bool holdHandler)
    {
        // Wired as the host wires it: the bus is a service and the factory publishes the provider.
        new CyrirenServiceProviderFactory(false).CreateServiceProvider(
            new ServiceCollection().AddSingleton<IMessageBus>(x => new LocalInMemoryMessageBus()));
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
