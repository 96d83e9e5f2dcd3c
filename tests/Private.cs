[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	using System.Reflection;

	/// <summary>
	/// Reaches the forms' private fields and handlers, as the designer code wires them.
	/// </summary>
	internal static class Private
	{
		private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, Flags).GetValue(target);
		}

		public static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, Flags).Invoke(target, args);
		}
	}
}
