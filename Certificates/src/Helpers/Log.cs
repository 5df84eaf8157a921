/*
 * Debug text goes to the debugger output; errors go to standard error with their code and any
 * exception's message.
 */
using System;

namespace Certificates.Helpers
{
    public static class Log
    {
        public static void Debug(string msg)
        {
            System.Diagnostics.Debug.WriteLine($"Debug: {msg}");
        }

        public static void Error(string msg, Exception e, string code)
        {
            Console.Error.WriteLine($"Error {code}: {msg}{(e != null ? " " + e.Message : "")}");
        }
    }
}
