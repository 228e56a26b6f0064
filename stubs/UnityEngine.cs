// Stand-in for Unity's Android bridge (Unity is not on this machine). A Java class name stands for
// the C# type of the same full name in this assembly; a name with no such type throws.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {
		public void Dispose(){
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		private readonly Type type;

		public AndroidJavaClass(string className){
			type = typeof(AndroidJavaClass).Assembly.GetType(className, true);
		}

		/// <summary>Invokes the public static method of that name taking that many arguments.</summary>
		public void CallStatic(string methodName, params object[] args){
			type.GetMethods(BindingFlags.Public | BindingFlags.Static)
				.First(m => m.Name == methodName && m.GetParameters().Length == args.Length)
				.Invoke(null, args);
		}

		public T GetStatic<T>(string fieldName){
			return (T)type.GetField(fieldName).GetValue(null);
		}
	}

	public static class Debug {
		public static void LogError(object message){
			Console.Error.WriteLine(message);
		}
	}
}
