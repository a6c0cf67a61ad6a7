/*
 * Exposes one shared LogInstance, held in a static field, through static methods. Each Write
 * overload passes its arguments unchanged to the matching LogInstance method, which builds a
 * LogMessage and hands it to the background writer. It also defines the level enum used across the
 * library.
 */
using System;
using LogLibrary;

public class Log
{
    private static LogInstance logInstance = new LogInstance();

    public enum LogLevels
    {
        Information,
        Debug,
        Success,
        Warning,
        Error,
        FatalError
    }

    /// <summary>
    /// Returns the same instance that the static Write methods use, so settings changed through it
    /// apply to them too.
    /// </summary>
    public static LogInstance GetInstance()
    {
        if (logInstance == null)
            logInstance = new LogLibrary.LogInstance();
        return logInstance;
    }

    public static void Write(Exception ex)
    {
        logInstance.Write(ex);
    }

    public static void Write(LogMessage msg)
    {
        logInstance.Write(msg);
    }

    public static void Write(string txt)
    {
        logInstance.Write(txt);
    }

    public static void Write(object oStruct)
    {
        logInstance.Write(oStruct);
    }

    public static void Write(Exception ex, LogLevels level)
    {
        logInstance.Write(ex, level);
    }

    public static void Write(string txt, LogLevels level)
    {
        logInstance.Write(txt, level);
    }

    public static void Write(string title, string txt)
    {
        logInstance.Write(title, txt);
    }

    public static void Write(string title, string txt, LogLevels level)
    {
        logInstance.Write(title, txt, level);
    }

    public static void Write(string title, string txt, string stackTrace, LogLevels level)
    {
        logInstance.Write(title, txt, stackTrace, level);
    }
}
