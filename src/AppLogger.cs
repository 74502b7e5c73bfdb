using System;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Common {
	/// <summary>
	/// Keeps the one logger factory of the program; a program adds its providers to LoggerFactory,
	/// and every logger made here writes to them.
	/// </summary>
	public static class AppLogger {
		public static readonly ILoggerFactory LoggerFactory = new LoggerFactory();

		public static ILogger CreateLogger(Type type) {
			return LoggerFactory.CreateLogger(type);
		}
	}
}
