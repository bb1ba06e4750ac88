// Stand-in for UnityScript's runtime library: the one built-in the scripts call.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>
		/// Truncates toward zero.
		/// </summary>
		public static int parseInt (float value)
		{
			return (int) value;
		}
	}
}
