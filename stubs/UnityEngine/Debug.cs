// Part of the stand-in for the Unity engine: Debug (messages to standard output) and its logger switch.
using System;

namespace UnityEngine
{
	public interface ILogger
	{
		bool logEnabled { get; set; }
	}

	public partial class Logger : ILogger
	{
		public bool logEnabled { get; set; }

		internal Logger()
		{
			logEnabled = true;
		}
	}

	public static partial class Debug
	{
		static readonly Logger defaultLogger = new Logger();

		public static ILogger logger
		{
			get { return defaultLogger; }
		}

		static void Write(string prefix, object message)
		{
			if (!defaultLogger.logEnabled)
				return;
			// Unity logs these to its console with a stack trace; here each becomes one printed
			// line.
			Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
		}

		public static void Log(object message)
		{
			Write("", message);
		}

		public static void LogWarning(object message)
		{
			Write("Warning: ", message);
		}

		public static void LogError(object message)
		{
			Write("Error: ", message);
		}
	}
}
