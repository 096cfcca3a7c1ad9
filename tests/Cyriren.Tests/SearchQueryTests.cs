using Cyriren.Search;
using Cyriren.Search.Queries;
using Xunit;

namespace Cyriren.Tests;

// Checks the stand-in search library's queries against documents made here.
public class SearchQueryTests
{
    sealed record Token(string Name, long Id, object? Value, string? StringValue) : ISearchToken;

    sealed class Document(params Token[] tokens) : IDocument
    {
        public IEnumerable<ISearchToken> GetTokens(string tokenName) => tokens.Where(x => x.Name == tokenName);
    }

    static readonly Document Red = new(new Token("colour", 1, "red", "Красный"), new Token("size", 7, 42L, "42"));
    static readonly Document Blue = new(new Token("colour", 2, "blue", "Синий"));

    [Fact]
    public void FieldEqualityMatchesTokenValues()
    {
        var query = Query.Build(doc => doc["colour"] == "red");

        Assert.True(query.Matches(Red));
        Assert.False(query.Matches(Blue));
    }

    [Fact]
    public void NumbersCompareByValueWhateverTheirType()
    {
        Assert.True(Query.Build(doc => doc["size"] == 42).Matches(Red));
        Assert.True(Query.Build(doc => doc["size"] == 42m).Matches(Red));
        Assert.False(Query.Build(doc => doc["size"] == 41L).Matches(Red));
    }

    [Fact]
    public void OperatorsCombineAndSkipNullOperands()
    {
        var red = Query.Build(doc => doc["colour"] == "red");
        var blue = Query.Build(doc => doc["colour"] == "blue");
        Query? none = null;

        Assert.True((red | blue)!.Matches(Blue));
        Assert.False((red & blue)!.Matches(Red));
        Assert.True((!red)!.Matches(Blue));
        Assert.Same(red, none & red);
        Assert.Same(red, red | none);
        Assert.Null(!none);
    }

    [Fact]
    public void HasTokenAndValueIsNullLookAtTheDocumentTokens()
    {
        Assert.True(new HasTokenQuery("colour", 2).Matches(Blue));
        Assert.False(new HasTokenQuery("colour", 2).Matches(Red));
        Assert.True(Query.Build(doc => doc["size"].ValueIsNull()).Matches(Blue));
        Assert.False(Query.Build(doc => doc["size"].ValueIsNull()).Matches(Red));
        Assert.True(Query.AllwaysQuery.Matches(Blue));
    }

    [Fact]
    public void QueriesBuiltAlikeAreEqual()
    {
        Assert.Equal(new HasTokenQuery("colour", 1), new HasTokenQuery("colour", 1));
        Assert.NotEqual(new HasTokenQuery("colour", 1), new HasTokenQuery("colour", 2));
        Assert.Equal(Query.Build(doc => doc["size"] == 42), Query.Build(doc => doc["size"] == 42L));
        Assert.Equal(
            Query.Build(doc => doc["size"] == 42).GetHashCode(),
            Query.Build(doc => doc["size"] == 42L).GetHashCode());
        Assert.Equal(
            Query.Build(doc => doc["colour"] == "red") | new HasTokenQuery("size", 7),
            Query.Build(doc => doc["colour"] == "red") | new HasTokenQuery("size", 7));
    }
}
