/*
 * Holds a regular expression pattern that accepts zero or more digits.
 */
namespace Cyriren.Presentation.Elements
{
    public class TestRegexpProfiles
    {
        public TestRegexpProfiles() { }

        public static readonly string Digits          = @"^\d*$";
    }
}
