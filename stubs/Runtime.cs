// Stand-in for the UnityScript and Boo script runtime: the helpers that compiled UnityScript calls,
// and a placeholder type in each namespace that Defines.cs names, so its using lines resolve.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			return toType == typeof(string) ? value?.ToString() : Convert.ChangeType(value, toType);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}

		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}

namespace Boo.Lang.Builtins { class Placeholder { } }
namespace UnityScript.Steps { class Placeholder { } }
namespace UnityScript.Expressions { class Placeholder { } }
namespace UnityEngine.UI { class Placeholder { } }
