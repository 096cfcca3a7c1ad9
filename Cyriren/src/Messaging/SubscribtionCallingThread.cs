/*
 * Which thread a subscription asks to receive its messages on.
 */
namespace Cyriren.Messaging;

public enum SubscribtionCallingThread
{
    Unspecified,
    MainThread
}
