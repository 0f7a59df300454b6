/*
 * Helpers that turn result error objects and exception chains into display text, and that queue
 * work on the thread pool under a dispatcher thread's UI culture.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services
{
	public static class Extensions
	{
		public static string GetErrorMessage<T>(this IResult<T> result)
		{
			// A null result or null error object yields an empty string, never null.
			if (result is null || result.ErrorObject is null)
				return "";

			switch (result.ErrorObject)
			{
				case Exception e:
					return GetFullExceptionText(e);
				case string s:
					return s;
				default:
					return result.ErrorObject.ToString();
			}
		}

		public static string GetErrorMessage(this IControllerStateResult result)
		{
			if (result is null || result.ErrorInstance is null)
				return "";

			switch (result.ErrorInstance)
			{
				case Exception e:
					return GetFullExceptionText(e);
				case string s:
					return s;
				default:
					return result.ErrorInstance.ToString();
			}
		}

		public static string GetFullExceptionText(this Exception error)
		{
			StringBuilder sb = new StringBuilder();
			// Walks the InnerException chain outermost first, one message per line; an outer "A"
			// wrapping "B" gives "A" then "B", and Trim drops the last line break.
			for (Exception e = error; e != null; e = e.InnerException)
				sb.AppendLine(e.Message);

			return sb.ToString().Trim();
		}

		public static void RunInThread(this Dispatcher dispatcher, Action callback)
		{
			// With no dispatcher, uiCulture is null and the callback keeps the pool thread's
			// default culture.
			CultureInfo uiCulture = dispatcher?.Thread.CurrentUICulture;

			if (uiCulture is null)
				ThreadPool.QueueUserWorkItem(_ => callback());
			else
				ThreadPool.QueueUserWorkItem(_ =>
				{
					Thread.CurrentThread.CurrentUICulture = uiCulture;
					// Formatting culture is set to the UI culture too, so numbers and dates follow
					// the same language as the text.
					Thread.CurrentThread.CurrentCulture = uiCulture;

					callback();
				});
		}
	}
}
