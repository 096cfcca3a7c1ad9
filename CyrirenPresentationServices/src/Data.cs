/*
 * Immutable record grouping an identifier with optional organization, domains, string options and
 * expiration date, each set only during initialization.
 */
using System;
using System.Collections.Generic;

namespace Cyriren.Presentation.Services
{
    internal record Data
    {
        public Guid Id { get; init; }
        public string? Organization { get; init; }
        /// <summary>
        /// Record equality compares this array by reference, so two instances with separate arrays
        /// of identical domains are unequal.
        /// </summary>
        public string[]? Domains { get; init; }
        public IReadOnlyDictionary<string, string>? Options { get; init; }
        public DateOnly? ExpirationDate { get; init; }
    }
}
