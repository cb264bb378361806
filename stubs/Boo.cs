// Stand-in for the Boo runtime, which no registry serves: the one member that Level8 calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
