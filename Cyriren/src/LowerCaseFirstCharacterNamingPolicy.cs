/*
 * A naming policy that lowers only an uppercase first character, so URL becomes uRL and name stays
 * name.
 */
using System.Text.Json;

namespace Cyriren
{
	internal class LowerCaseFirstCharacterNamingPolicy : JsonNamingPolicy
	{
		public override string ConvertName(string name)
		{
			var c = name[0];
			if (char.IsUpper(c))
			{
				return name.Length switch
				{
					1 => char.ToLower(c).ToString(),
					_ => $"{char.ToLower(c)}{name[1..]}"
				};
			}
			else
			{
				return name;
			}
		}
	}
}
