namespace Cyriren.Security.Models
{
	/// <summary>
	/// �������� �������������
	/// </summary>
	public class SecurityContext
	{
		/// <summary>
		/// �����
		/// </summary>
		public SecurityDomain Domain { get; set;}

		/// <summary>
		/// ��� ����������� ������������,  ������������� ��������� �������
		/// </summary>
		public string OwnerUserLogin { get; set; }

		/// <summary>
		/// ID �������, ������� �������� ���������� 
		/// </summary>
		public object ProfileId { get; set;}
	}
}
