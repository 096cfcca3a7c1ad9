namespace Cyriren.Presentation.Elements
{
	/// <summary>
	/// Группа списка; её уровень группировки задаётся при группировке.
	/// </summary>
	public class Group : Node
	{
		internal Group(object model) : base(model)
		{
		}
	}

	public class Group<T> : Group
	{
		public Group(T model) : base(model)
		{
		}

		public new T Model => (T)base.Model;
	}
}
