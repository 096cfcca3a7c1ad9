using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.Json;

namespace Cyriren.Presentation.Services;

/// <summary>
/// Reads a License.xml resource from the given assembly and validates it with a loader type taken
/// from this assembly's embedded component, yielding the allowed domains.
/// </summary>
internal sealed class Checker
{
    private static readonly string Key = "LICENSE_KEY_PLACEHOLDER";

    private readonly Lazy<Func<string, int>> _check;
    private readonly string? _content;

    private Func<string, object> _loadProfile;

    public static string[] GetDomains(Assembly assembly)
    {
        var checker = new Checker(assembly);

        checker.Check(out var profile);

        return profile.Domains;
    }

    private Checker(Assembly assembly)
    {
        // Only the first resource whose name ends in "License.xml" is used; with none, _content
        // stays null and Check falls back to the local domains.
        var name =
            assembly.GetManifestResourceNames()
                .FirstOrDefault(x => x.EndsWith("License.xml"));
        if (name != null)
        {
            var stream = assembly.GetManifestResourceStream(name);
            _content = new StreamReader(stream!).ReadToEnd();

            stream!.Dispose();
        }

        // The component is loaded lazily, on the first Check, and only when license content
        // exists.
        _check = new Lazy<Func<string, int>>(StartCore);
        // Stays in place unless StartCore finds a usable Loader instance and replaces it.
        _loadProfile = DefaultLoad;
    }

    private static int DefaultCheck(string value)
    {
        return 0;
    }

    private static object DefaultLoad(string value)
    {
        return new object();
    }

    /// <summary>
    /// Every missing piece (resource, stream, type, instance) yields DefaultCheck, whose result of
    /// 0 makes Check return the local-only profile.
    /// </summary>
    private Func<string, int> StartCore()
    {
        var name =
            typeof(Checker).Assembly.GetManifestResourceNames()
                .FirstOrDefault(x => x.EndsWith("Resources.component"));
        if (name == null)
        {
            return DefaultCheck;
        }

        var stream = typeof(Checker).Assembly.GetManifestResourceStream(name);
        if (stream == null)
        {
            return DefaultCheck;
        }

        // A resolver returning null leaves dependency resolution to the default context.
        var context = new ResourceContext();

        var type = context.LoadFromStream(stream).ExportedTypes.FirstOrDefault(x => x.Name == "Loader");
        if (type == null)
        {
            return DefaultCheck;
        }

        // The Loader type must have a constructor taking one string argument.
        var instance = Activator.CreateInstance(type, Key);

        if (instance == null)
        {
            return DefaultCheck;
        }

        // Must run before the delegate is returned: Check calls _loadProfile only after
        // _check.Value, so it sees the loaded version.
        _loadProfile = BuildLoad(instance);

        return BuildCheck(instance);
    }

    /// <summary>
    /// Compiles a typed delegate around the instance's public "Check" method so later calls skip
    /// reflection; it throws here if the method is absent.
    /// </summary>
    private Func<string, int> BuildCheck(object instance)
    {
        var value = Expression.Parameter(typeof(string), "value");

        var call = Expression.Call(
            Expression.Constant(instance), instance.GetType().GetMethod("Check")!, value);

        return Expression.Lambda<Func<string, int>>(Expression.Convert(call, typeof(int)), value).Compile();
    }

    private Func<string, object> BuildLoad(object instance)
    {
        var value = Expression.Parameter(typeof(string), "value");
        var call = Expression.Call(
            Expression.Constant(instance), instance.GetType().GetMethod("Load")!, value);

        return Expression.Lambda<Func<string, object>>(
            Expression.Convert(call, typeof(object)), value).Compile();
    }

    /// <summary>
    /// A result of 0 means invalid; any other value loads the profile, but only 1 makes the method
    /// return true.
    /// </summary>
    private bool Check(out ProfileConfiguration profile)
    {
        profile = new ProfileConfiguration
        {
            Domains = new[]
            {
                "localhost", "127.0.0.1"
            }
        };

        if (_content == null)
        {
            return false;
        }

        var result = _check.Value(_content);

        if (result == 0)
        {
            return false;
        }

        // The loaded object has an unknown type, so it is round-tripped through JSON to map
        // matching properties onto Data.
        var jsonValue = JsonSerializer.Serialize(_loadProfile(_content));
        var data = JsonSerializer.Deserialize<Data>(jsonValue)!;

        profile = new ProfileConfiguration
        {
            Id = data.Id,
            Domains = (data.Domains ?? []).Append("localhost").Append("127.0.0.1").ToArray(),
            Organization = data.Organization
        };
		
        return result == 1;
    }

    private class ResourceContext : AssemblyLoadContext
    {
        protected override Assembly? Load(AssemblyName assemblyName)
        {
            return null;
        }
    }

    private class Data
    {
        public Guid Id { get; init; }
        public string? Organization { get; init; }
        public IReadOnlyDictionary<string, string>? Properties { get; init; }
        public DateOnly? ExpirationDate { get; init; }
        public string[]? Domains { get; init; }
    }

    internal class ProfileConfiguration
    {
        public Guid Id { get; init; }
        public string? Organization { get; init; }
        public string[] Domains { get; init; } = Array.Empty<string>();
    }
}
