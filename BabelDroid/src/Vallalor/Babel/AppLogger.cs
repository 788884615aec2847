using System;
using System.Runtime.CompilerServices;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel
{
    /// <summary>
    /// Thin static front over LogManager; CreateLogger must run before any Debug or Error call,
    /// since each call fetches the logger from LogManager.
    /// </summary>
    class AppLogger
    {
        // central Log object for Android App
        //
        public static void CreateLogger(string fileInfo, LogMode mode, long logFileSize, int logFileCount)
        {
            LogManager.CreateLogger(fileInfo, mode, logFileSize, logFileCount);
        }

        public static Interface.ILogger GetLogger()
        {
            return LogManager.GetLogger();
        }

        // LOG  Debug with Exception
        //
        // @param callerInstance      Object of the caller
        // @param message             Message string to log
        // @param exception           Exception to write with stack trace 
        // @param memberName          Name of the caller member (automatically assigned by compiler)                   
        // @param line                Line number in the form (automatically assigned by compiler)
        //
        public static void Debug(Object callerInstance, string message, Exception exception,
            [CallerMemberName] string memberName = "",
            [CallerLineNumber] int line = 0)
        {
            // A null caller gives an empty class name, so static callers can pass null and still
            // log.
            string strClass = callerInstance?.GetType()?.Name;
            // With caller "LoginView", member "OnCreate", line 42 and message "started" this
            // writes "LoginView, OnCreate, line [42] : started.".
            LogManager.GetLogger().Debug(string.Format("{0}, {1}, line [{2}] : {3}.",
                strClass, memberName, line, message), exception);
        }       

        // LOG  Error with Exception
        //
        // @param callerInstance Object of the caller
        // @param message       Message string to log
        // @param exception     Exception to write with stack trace 
        // @param memberName    Name of the caller member (automatically assigned by compiler)
        // @param line          Line number in the form (automatically assigned by compiler)
        //
        public static void Error(Object callerInstance, string message, Exception exception,
            [CallerMemberName] string memberName = "",
            [CallerLineNumber] int line = 0)
        {
            // Same null-tolerant class lookup as Debug; the output format matches so both levels
            // can be read the same way.
            string strClass = callerInstance?.GetType()?.Name;
            LogManager.GetLogger().Error(string.Format("{0}, {1}, line [{2}] : {3}.",
                strClass, memberName, line, message), exception);
        }        

        // LOG  Debug (no exception)
        //
        // @param callerInstance Object of the caller
        // @param message       Message string to log
        // @param memberName    Name of the caller member (automatically assigned by compiler)
        // @param line          Line number in the form (automatically assigned by compiler)
        //
        public static void Debug(Object callerInstance, string message,
            [CallerMemberName] string memberName = "",
            [CallerLineNumber] int line = 0)
        {
            // Overload without an exception; it keeps the same message layout as the two other
            // methods.
            string strClass = callerInstance?.GetType()?.Name;
            LogManager.GetLogger().Debug(string.Format("{0}, {1}, line [{2}] : {3}.",
                strClass, memberName, line, message));
        }

        // Shut down LogManager
        //
        public static void Shutdown()
        {
            LogManager.Shutdown();
        }
    }
}
