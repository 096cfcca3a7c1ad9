/*
 * Carries the inputs of a token search to the search delegate; the setters are internal, so only
 * this assembly fills in a request and receivers only read it.
 */
using System.Collections.Generic;
using System.Threading;

namespace Cyriren.Presentation.Elements
{
    public class SearchTokensRequest
    {
        public string SearchPattern { get; internal set; }
        public IReadOnlyCollection<Token> UsedTokens { get; internal set; }
        public int CountPerTokenType { get; internal set; }
        public CancellationToken CancellationToken { get; internal set; }
    }
}
