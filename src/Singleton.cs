/*
 * Builds the single instance of T the first time Singleton<T> is used, calling its constructor
 * through reflection so that non-public constructors work too.
 */
using System.Reflection;
using System.Reflection.Emit;

public class Singleton< T > where T : class
{
	public static readonly T Instance;

	static Singleton()
	{
		Instance = typeof(T).InvokeMember(typeof(T).Name,
			BindingFlags.CreateInstance | BindingFlags.Instance |
			BindingFlags.Public | BindingFlags.NonPublic, null, null,
			null) as T;
	}
}
