/*
 * Tests the auto progress of ProgressBarControlCustom and the logging of a failure. The first test
 * shows the bar, pumps messages until values arrive, and checks three things: a second start does
 * not reset it, values stay below 100, and a start after a stop begins at 0. The second adds a log
 * provider to the shared AppLogger factory and waits for a failing step to be logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.Library.ControlLibrary.Tests {
	public class ProgressBarTests {
		[Fact]
		public void AutoProgress_rises_below_100_ignores_a_second_start_and_restarts_from_0_after_a_stop() {
			ProgressBarControlCustom bar = new ProgressBarControlCustom { AutoProgressExpectedSeconds = 5 };
			List<int> values = new List<int>();
			bar.EditValueChanged += (sender, e) => values.Add((int)bar.EditValue);
			using(Host.Show(bar)) {
				bar.AutoProgressStart();
				// On a shown form the steps reach the value through the message loop, so the test
				// must pump until one arrives.
				Host.PumpUntil(() => values.Any(value => value > 0));
				Assert.Equal(100, bar.Properties.Maximum);

				int reached = values.Last();
				values.Clear();
				bar.AutoProgressStart();
				Host.PumpUntil(() => values.Count >= 3);
				// Because the second start was ignored, values keep rising from where they were
				// and never reach 100.
				Assert.All(values, value => Assert.InRange(value, reached, 99));

				bar.AutoProgressStop();
				// Lets steps queued before the stop run now, so they do not land in the cleared
				// list.
				Application.DoEvents();
				values.Clear();
				bar.AutoProgressStart();
				Host.PumpUntil(() => values.Count >= 2);
				Assert.Equal(0, values[0]);
				// Stops the worker so it does not outlive the test.
				bar.AutoProgressStop();
			}
		}

		[Fact]
		public void A_failing_step_is_logged_through_AppLogger() {
			LogSink sink = new LogSink();
			// The provider is never removed, so later tests in the process also write to it.
			AppLogger.LoggerFactory.AddProvider(sink);
			// Not on a form, so the steps set the value on the worker thread, where this handler fails.
			ProgressBarControlCustom bar = new ProgressBarControlCustom { AutoProgressExpectedSeconds = 5 };
			bar.EditValueChanging += (sender, e) => {
				if((int)e.NewValue > 0)
					throw new InvalidOperationException("step");
			};
			bar.AutoProgressStart();
			// The exact text of the logged message must match.
			Host.PumpUntil(() => sink.Messages.Contains("Auto progressing failed"));
			bar.Dispose();
		}

		class LogSink: ILoggerProvider, ILogger {
			public readonly List<string> Messages = new List<string>();

			public ILogger CreateLogger(string categoryName) { return this; }
			public IDisposable BeginScope<TState>(TState state) { return null; }
			public bool IsEnabled(LogLevel logLevel) { return true; }
			public void Dispose() { }

			public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) {
				// Log can run on the worker thread while the test thread reads the list.
				lock(Messages)
					Messages.Add(formatter(state, exception));
			}
		}
	}
}
