using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace Cyriren.Presentation.Services;

public class Loader
{
	private readonly string _certificate;
	static readonly Guid _salt = new("{42eba598-b9a1-45bf-b159-9ddd80e132af}");
	static readonly HashSet<string> _systemFields = ["Id", "Organization", "Domains", "ExpirationDate"];

	/// <summary>
	/// The same string both selects the embedded resource by name suffix and serves as the
	/// decryption password.
	/// </summary>
	public Loader(string key) : this(LoadKey(key), key) { }

	private static byte[] LoadKey(string key)
	{
		var name = typeof(Loader).Assembly.GetManifestResourceNames().FirstOrDefault(x => x.EndsWith(key));
		if (name == default)
			return [];

		using var ms = typeof(Loader).Assembly.GetManifestResourceStream(name)!;
		var cert = new byte[ms.Length];
		ms.ReadExactly(cert);
		return cert;
	}

	internal Loader(byte[] encryptedCertificate, string password)
	{
		_certificate = DecryptCertificate(encryptedCertificate, password);
	}

	/// <summary>
	/// XORs the Base64-decoded bytes with the key repeated cyclically, so with a 3-byte key byte 4
	/// uses key[1], and reads the result as UTF-8; an empty key with non-empty text throws
	/// DivideByZeroException.
	/// </summary>
	public static string Unwrap(string text, byte[] key)
	{
		var bytes = Convert.FromBase64String(text);
		var acc = key;
		for (var i = 0; i < bytes.Length; i++)
			bytes[i] = (byte)(bytes[i] ^ acc[i % acc.Length]);
		return Encoding.UTF8.GetString(bytes);
	}

	private static string DecryptCertificate(byte[] encryptedCertificate, string password)
	{
		var salt = new UTF8Encoding(false).GetBytes(password);
		// The key is the SHA-256 of the UTF-8 password, so it is always 32 bytes, and the resource
		// bytes are read as UTF-8 Base64 text.
		var base64 = Unwrap(new UTF8Encoding(false).GetString(encryptedCertificate), SHA256.HashData(salt));
		return base64;
	}

	public string Load(string value)
	{
		var xRoot = XDocument.Parse(value);

		if (xRoot.FirstNode is not XElement xContent)
			throw new ArgumentException(nameof(value));

		if (xContent.LastNode is not XElement xSignature || xSignature.Name != "Signature" || string.IsNullOrEmpty(xSignature.Value))
			throw new ArgumentException(nameof(value));

		var signatureBase64 = xSignature.Value;
		var signature = new UTF8Encoding(false).GetBytes(signatureBase64);

		// Removal must precede serialization so the verified body excludes the Signature, which
		// also keeps it out of the properties read below.
		xSignature.Remove();
		var bodyXml = xRoot.ToString(SaveOptions.DisableFormatting);
		var bodyData = new UTF8Encoding(false).GetBytes(bodyXml);
		if (!VerifyData(bodyData, signature))
			throw new ArgumentException(nameof(value));

		var properties = LoadProperties(xContent);
		var domains = LoadDomains(xContent);
		// A missing Id or Organization throws NullReferenceException, and a malformed Id or
		// ExpirationDate throws from Parse, whereas Check returns Invalid.
		var requestData = new Data
		{
			Id = Guid.Parse(xContent.Element("Id")!.Value),
			Organization = xContent.Element("Organization")!.Value,
			Domains = domains,
			Options = properties,

			ExpirationDate = xContent.Element("ExpirationDate") != null
				? DateOnly.Parse(xContent.Element("ExpirationDate")!.Value)
				: null,
		};

		return JsonSerializer.Serialize(requestData);
	}

	private bool VerifyData(byte[] content, byte[] signatureData)
	{
		var contentString = new UTF8Encoding(false).GetString(content);
		var signatureString = new UTF8Encoding(false).GetString(signatureData);

		// The certificate is XML whose root element holds a Base64 Modulus, used here as the XOR
		// key for the signature.
		var modulusString = (XDocument.Parse(_certificate).FirstNode as XElement)!.Element("Modulus")!.Value;
		var modulus = Convert.FromBase64String(modulusString);
		var dec = Unwrap(signatureString, modulus);

		// The decoded signature must begin with the exact body text and be at least 256 characters
		// long.
		if (!dec.StartsWith(contentString) || dec.Length < 256)
			return false;

		var subs = dec[contentString.Length..];
		if (!subs.StartsWith("<H \""))
			return false;

		var fst = subs.IndexOf("\"/>");
		if (fst < 0) return false;

		var hash = subs[4..fst];
		// Seven is the four-character marker opening plus the three-character closing, so with an
		// 88-character hash the remainder starts at index 95 of subs; the marker is cut out before
		// hashing.
		dec = contentString + subs[(7 + hash.Length)..];

		hash = Unwrap(hash, _salt.ToByteArray());
		var hash2 = SHA256.HashData(new UTF8Encoding(false).GetBytes(dec));
		var hash3 = string.Join("", hash2.Select(x => x.ToString("X2")));

		// The embedded hash, once unwrapped with the salt, must equal the uppercase hex SHA-256 of
		// the body plus remainder, 64 characters.
		return hash == hash3;
	}

	Dictionary<string, string> LoadProperties(XElement xRoot)
	{
		var properties = new Dictionary<string, string>();
		foreach (var xField in xRoot.Elements())
		{
			if (!_systemFields.Contains(xField.Name.LocalName))
				properties[xField.Name.LocalName] = xField.Value;
		}

		return properties;
	}

	string[]? LoadDomains(XElement xRoot)
	{
		var xDomains = xRoot.Element("Domains");
		if (xDomains == null)
			return default;

		// Empty segments are kept, so "a;;b" gives three entries and an empty element gives one
		// empty string.
		return xDomains.Value.Split(';');
	}

	/// <summary>
	/// Runs the same verification as Load and returns a CheckResult as int instead of throwing or
	/// building JSON.
	/// </summary>
	public int Check(string value)
	{
		var xRoot = XDocument.Parse(value);

		if (xRoot.FirstNode is not XElement xContent)
			return (int)CheckResult.Invalid;

		if (xContent.LastNode is not XElement xSignature || xSignature.Name != "Signature" || string.IsNullOrEmpty(xSignature.Value))
			return (int)CheckResult.Invalid;

		var signatureBase64 = xSignature.Value;
		var signature = new UTF8Encoding(false).GetBytes(signatureBase64);

		xSignature.Remove();
		var bodyXml = xRoot.ToString(SaveOptions.DisableFormatting);
		var bodyData = new UTF8Encoding(false).GetBytes(bodyXml);
		if (!VerifyData(bodyData, signature))
			return (int)CheckResult.Invalid;

		if (xContent.Element("ExpirationDate") != null)
		{
			if (!DateOnly.TryParse(xContent.Element("ExpirationDate")!.Value, out var ExpirationDate))
				return (int)CheckResult.Invalid;

			// Compared with today's UTC date, so a license expiring today still succeeds.
			if (ExpirationDate < DateOnly.FromDateTime(DateTime.UtcNow))
				return (int)CheckResult.Expired;
		}

		return (int)CheckResult.Success;
	}
}

internal enum CheckResult { Invalid = 0, Success = 1, Expired = 2 }
