/*
 * Three search reduction strategies; NotUse is zero and is the unset default.
 */
namespace Cyriren.Presentation.Elements;

public enum ReductionSearchStrategy
{
    NotUse,
    OnlySuggests,
    SuggestsAndTokensSearch
}
