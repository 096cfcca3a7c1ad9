namespace Cyriren.Security.Models
{
	/// <summary>
	/// �������� �������������
	/// </summary>
	public sealed class Action
	{
		/// <summary>
		/// ���
		/// </summary>
		public Action(string name)
		{
			// DefaultRights keeps its default enum value when this constructor is used.
			Name = name;
		}

		/// <summary>
		/// ���� �� ���������, ������������ ��� <paramref name="defaultRights" />
		/// </summary>
		public Action(string name, AccessRights defaultRights)
		{
			Name = name;
			DefaultRights = defaultRights;
		}

		/// <summary>
		/// ���
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Lower-cased key used by SecurityDomain.GetAction for case-insensitive lookup; null when
		/// Name is null.
		/// </summary>
		internal string Key => Name?.ToLower();

		/// <summary>
		/// ���������
		/// </summary>
		public string Category { get; set;}
		
		/// <summary>
		/// ����������� ���
		/// </summary>
		public string DisplayName { get; set;}

		/// <summary>
		/// ��������
		/// </summary>
		public string Description{get;set;}
		
		/// <summary>
		/// ���� �� ���������
		/// </summary>
		public AccessRights DefaultRights { get; set;}
	}
}
