using Cyriren.Utils;
using Xunit;

namespace Cyriren.Tests;

public class PrioritySolverTests
{
    class Middle { }
    [RunsBeforeAll] class First { }
    [RunsAfterAll] class Last { }
    [RunsBeforeTypes(typeof(Middle))] class BeforeMiddle { }
    [RunsAfterTypes(typeof(Middle))] class AfterMiddle { }
    [RunsAfterTypes(typeof(First))] class AfterFirst { }
    class AfterLast : IPrioritizedObject
    {
        public IPriority Priority => new Priority(typeof(AfterLast)).After<Last>();
    }

    interface IStep { }
    class Alpha : IStep { }
    [RunsBeforeTypes(typeof(IStep))] class Zulu { }

    [RunsAfterTypes(typeof(CycleB))] class CycleA { }
    [RunsAfterTypes(typeof(CycleA))] class CycleB { }
    [RunsBeforeAll, RunsAfterAll] class Both { }

    static List<Type> Sort(params Type[] types)
        => new PrioritySolver().Sort(types.Select(Activator.CreateInstance)).Select(x => x!.GetType()).ToList();

    [Fact]
    public void ItemsAreOrderedByTheirPriorities()
    {
        Assert.Equal(
            [typeof(First), typeof(BeforeMiddle), typeof(Middle), typeof(AfterMiddle), typeof(Last), typeof(AfterLast)],
            Sort(typeof(AfterLast), typeof(Last), typeof(AfterMiddle), typeof(Middle), typeof(First), typeof(BeforeMiddle)));
    }

    [Fact]
    public void ATypeRunningAfterABeforeAllTypeIsKept()
    {
        Assert.Equal([typeof(First), typeof(AfterFirst), typeof(Middle)], Sort(typeof(Middle), typeof(AfterFirst), typeof(First)));
    }

    [Fact]
    public void APriorityOnAnInterfaceAppliesToItsImplementations()
    {
        Assert.Equal([typeof(Zulu), typeof(Alpha)], Sort(typeof(Alpha), typeof(Zulu)));
    }

    [Theory]
    [InlineData(typeof(CycleA), typeof(CycleB))]
    [InlineData(typeof(Both), typeof(Middle))]
    [InlineData(typeof(Middle), typeof(Middle))]
    public void ACycleAConflictOrATypeTwiceThrows(Type first, Type second)
    {
        Assert.ThrowsAny<Exception>(() => Sort(first, second));
    }
}
