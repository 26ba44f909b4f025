/*
 * Declares an ApplicationTracer whose constructor takes a log path and ignores it.
 */
namespace Shuriken.Core
{
		public class ApplicationTracer
		{
			public ApplicationTracer(string logPath)
			{
			}
		}
}
