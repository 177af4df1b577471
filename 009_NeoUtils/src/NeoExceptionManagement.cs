/*
 * Writes an exception's message to the error log, prefixed by the caller's message when one is
 * given.
 */
using integradbaccess.util;

namespace NeoUtils
{
	public class NeoExceptionManagement
	{
		public static void ManageException( System.Exception ex )
		{
			ManageException( ex, null );
		}

		public static void ManageException( System.Exception ex, string message )
		{
			if (message == null || message == "")
				Log.Write("Excepción: " + ex.Message, Log.ERROR );
			else
				Log.Write(message + ". Excepción: " + ex.Message, Log.ERROR );
		}
	}
}
