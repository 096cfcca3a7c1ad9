/*
 * Describes the built-in administrator role. Its name is fixed to "admin" and only the display
 * name can change. The internal constructor keeps creation inside this assembly, where
 * SecurityDomain performs it.
 */
namespace Cyriren.Security.Models
{
	/// <summary>
	/// ������� ����� ��������������
	/// </summary>
	public sealed class AdminRole
	{
		internal AdminRole()
		{
			Name = "admin";
			DisplayName = "Администратор";
		}

		/// <summary>
		/// ��� ���� ��� ��������������� ������������
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// ����������� ���
		/// </summary>
		public string DisplayName { get; set;}

		public override string ToString()
		{
			return @"Роль '" + Name + @"'";
		}
	}
}
